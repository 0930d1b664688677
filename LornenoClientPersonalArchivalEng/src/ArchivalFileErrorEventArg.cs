/*
 * Carries an archival-file failure to event handlers: the ArchivalFile, the exception, and the
 * ArchivingState at which the failure happened. All three are set in the constructor and are
 * read-only afterwards.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ArchivalFileErrorEventArg.
	/// </summary>
	public class ArchivalFileErrorEventArg : EventArgs
	{
		private ArchivalFile objArchivalFile;
		private ArchivingState objArchivingState;
		private Exception exCause;
		public ArchivalFileErrorEventArg(ArchivalFile archivalfile, ArchivingState archivingState, Exception cause)
		{
			objArchivalFile = archivalfile;
			objArchivingState = archivingState;
			exCause = cause;
		}

		/// <summary>
		/// Used when the stage is unknown. The state is recorded as ArchivingState.None, so a
		/// handler cannot tell this case from an explicit None passed to the other constructor.
		/// </summary>
		public ArchivalFileErrorEventArg(ArchivalFile archivalfile, Exception cause)
		{
			objArchivalFile = archivalfile;
			objArchivingState = ArchivingState.None;
			exCause = cause;
		}
		public ArchivalFile ArchivalFile
		{
			get
			{
				return objArchivalFile;
			}
		}

		public Exception Error
		{
			get
			{
				return exCause;
			}
		}

		public ArchivingState ArchivingState
		{
			get
			{
				return objArchivingState;
			}
		}

	}
}
