/*
 * Pairs an archival job ID with an exception raised while that job was processed, for error
 * handlers. Both are set once in the constructor and are read-only afterwards.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;


namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ProcessErrorEventArgs.
	/// </summary>
	public class ProcessErrorEventArgs : EventArgs
	{
		#region Member variables for holding exception details
		private string _ArchivalJobID;
		private Exception _exception;
		#endregion
        public ProcessErrorEventArgs(string sArchivalJObID, Exception ex)
		{
			_ArchivalJobID = sArchivalJObID;
			_exception = ex;
		}

		#region Public Properties
		public string ArchivalJobID
		{
			get
			{
				return _ArchivalJobID;
			}
		}

		public Exception Error
		{
			get
			{
				return _exception;
			}
		}
		#endregion
	}
}
