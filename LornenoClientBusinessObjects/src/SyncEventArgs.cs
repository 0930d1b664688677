using System;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    /// <summary>
    /// Event arguments carrying the synchronized files.
    /// </summary>
    public class SyncEventArgs : EventArgs
    {
        /// <summary>
        /// Left null when built with the constructor that takes no arguments.
        /// </summary>
        public LornenoFilesEx SyncFiles;

        public SyncEventArgs() { }

        public SyncEventArgs(LornenoFilesEx objSyncFile)
        {
            SyncFiles = objSyncFile;
        }
    }
}
