/*
 * Contract for a media writer, plus the internal Operations enum. A writer takes archival sets
 * through AddLocation and a destination and file system through Initialize, and it raises start,
 * progress, per-file, error, state and cancel events.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
    public interface IMediaWriter : IDisposable
    {
        event EventHandler OnWritingStared;

        event FileWriteErrorHandler OnFileWriteError;

        event ProgressDelegate OnWritingProgress;

        event EventHandler OnWritingCancelled;

        event FileWrittenDelegate OnFileWritten;

        event ProcessStateChangedHandler OnWritingStateChanged;

        void AddLocation ( ArchivalSet archivalFiles );

        void BeginWrite ( Object State );

        Boolean Initialize ( String strDestLocation , String strFileSystem );

        void EndWrite ( );
    }

    internal enum Operations
    {
        /// <summary>
        /// The values are Invalid -1, CreateImage 1, BurnImage 2 and BurnOnTheFly 3, so zero
        /// matches no member.
        /// </summary>
        Invalid = -1,
        CreateImage = 1,
        BurnImage,
        BurnOnTheFly
    };
    
}
