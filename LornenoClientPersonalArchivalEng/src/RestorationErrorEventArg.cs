/*
 * Restoration counterpart of ArchivalFileErrorEventArg. It carries the failing ArchivalFile, the
 * exception and the RestorationState reached, all read-only after construction.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for RestorationErrorEventArg.
	/// </summary>
	public class RestorationErrorEventArg : EventArgs
	{
		private ArchivalFile objArchivalFile;
		private RestorationState objRestorartionState;
		private Exception exCause;
		public RestorationErrorEventArg(ArchivalFile archivalfile, RestorationState restorationState, Exception cause)
		{
			objArchivalFile = archivalfile;
			objRestorartionState = restorationState;
			exCause = cause;
		}

		/// <summary>
		/// For failures without a known stage. The state defaults to RestorationState.None, which
		/// handlers cannot tell apart from an explicit None.
		/// </summary>
		public RestorationErrorEventArg(ArchivalFile archivalfile, Exception cause)
		{
			objArchivalFile = archivalfile;
			objRestorartionState = RestorationState.None;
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

		public RestorationState RestorationState
		{
			get
			{
				return objRestorartionState;
			}
		}

	}
}
