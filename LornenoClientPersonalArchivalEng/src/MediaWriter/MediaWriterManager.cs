using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
	/// <summary>
	/// Thrown by the MediaWriterManager constructor when the chosen writer's Initialize returns
	/// false.
	/// </summary>
	public class MediaWriterException : ApplicationException
	{
		public MediaWriterException(string message):base(message)
		{
		}
	}
}

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
    /// <summary>
    /// Summary description for MediaWriter.
    /// </summary>
	public class MediaWriterManager:IDisposable
	{
		
		#region Private Variables
		private IMediaWriter objMediaWriter;
		private string _destLocation;
		
		#endregion
		#region Public Deligates & Eventhandlers...
		public event EventHandler WritingStared;		
		public event ProgressDelegate WritingProgress;
		public event EventHandler WritingCancelled;
		public event FileWrittenDelegate OnFileWritten;
		public event FileWriteErrorHandler OnFileWriteError;
		public event ProcessStateChangedHandler OnWritingStateChanged;
		#endregion
		#region Constructors...
		/// <summary>
		/// Builds the writer for the media type by reflection and wires its events. Events the
		/// writer raises are passed on with this manager as sender.
		/// </summary>
		public MediaWriterManager(ArchivalMedia objArchivalMedia)
		{
            string strWriterName = MediaValidatorManager.GetMediaClassName(objArchivalMedia.ArchivalMediaType);
			this._destLocation = objArchivalMedia.MediaPath;	
			// The writer is found by naming convention, so a name such as NetworkShare resolves to
			// NetworkShareMediaWriter in this namespace. Renaming a writer class breaks this
			// lookup.
			Type writerType = Type.GetType(typeof(MediaWriterManager).Namespace+"."+strWriterName+"MediaWriter");
			// Only a public parameterless constructor is accepted; without one this throws
			// ArgumentException.
			ConstructorInfo constructInfoWriter = writerType.GetConstructor(new Type[]{});
            if (constructInfoWriter != null)
            {
                objMediaWriter = (IMediaWriter)constructInfoWriter.Invoke(new Object[] { });
                // Handlers are attached before Initialize, so events the writer raises while
                // initializing are already forwarded.
                objMediaWriter.OnWritingCancelled += new EventHandler(objMediaWriter_WritingCancelled);
                objMediaWriter.OnWritingProgress += new ProgressDelegate(objMediaWriter_WritingProgress);
                objMediaWriter.OnWritingStared += new EventHandler(objMediaWriter_WritingStared);
                objMediaWriter.OnFileWritten += new FileWrittenDelegate(objMediaWriter_OnFileWritten);
                objMediaWriter.OnFileWriteError += new FileWriteErrorHandler(objMediaWriter_OnFileWriteError);
                objMediaWriter.OnWritingStateChanged += new ProcessStateChangedHandler(objMediaWriter_OnWritingStateChanged);
            }
			else
			{
				throw new ArgumentException("Specified MediaWriter does not exists");
			}
			// The file system argument is always null here. Exceptions thrown inside Initialize
			// pass through unchanged; only a false result becomes MediaWriterException.
			if(! objMediaWriter.Initialize(_destLocation,null))
			{
				throw new MediaWriterException("Destination media cannot be written with specified fileSystem");
			}
		}
		
		#endregion

		#region Public Methods...
		public void StartWriting(object State)
		{
			// For the network share writer this call does the whole copy on the caller's thread
			// before returning.
			objMediaWriter.BeginWrite(State);
		}
		public void StopWriting()
		{
			// This only requests a stop. The network writer checks the request between chunks and
			// files, so it must be called from another thread while StartWriting runs.
			objMediaWriter.EndWrite();
		}
		public void Addlocation(ArchivalSet objArchivalSet)
		{
			// A null set is ignored, so any set added earlier stays in place.
			if(objArchivalSet != null) objMediaWriter.AddLocation(objArchivalSet);
		}

        /// <summary>
        /// Only the writer is disposed; the handlers this manager attached are not removed.
        /// </summary>
        public void Dispose()
		{
			if(objMediaWriter != null)
			{
				objMediaWriter.Dispose();
			}
		}
		#endregion

		#region mediawriter eventhandlers...
		private void objMediaWriter_WritingCancelled(object sender, EventArgs evtArg)
		{
			if(WritingCancelled!=null) WritingCancelled(this, evtArg);
		}
		private void objMediaWriter_WritingProgress(object sender, ProcessProgressEventArgs evtArg)
		{
			if(WritingProgress != null) WritingProgress(this, evtArg);
		}
		private void objMediaWriter_WritingStared(object sender, EventArgs evtArg)
		{
			if(WritingStared!=null) WritingStared(this, evtArg);
		}
		private void objMediaWriter_OnFileWritten(object sender, FileWrittenEventArgs evtArg)
		{
			if(OnFileWritten != null) OnFileWritten(this, evtArg);
		}
		private void objMediaWriter_OnFileWriteError(object sender, ArchivalFileWriteErrorEventArg evtArg)
		{
			if(OnFileWriteError != null) OnFileWriteError(this, evtArg);
		}
		private void objMediaWriter_OnWritingStateChanged(object sender, ProcessStateEventArgs evtArg)
		{
			if(OnWritingStateChanged != null) OnWritingStateChanged(this, evtArg);
		}
		#endregion
	}
}
