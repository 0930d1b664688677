using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for BackupListSaveException.
	/// </summary>
	public class BackupListSaveException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BackupListSaveException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public BackupListSaveException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public BackupListSaveException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public BackupListSaveException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
