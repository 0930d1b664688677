using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for BackupListLoadException.
	/// </summary>
	public class BackupListLoadException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BackupListLoadException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public BackupListLoadException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public BackupListLoadException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public BackupListLoadException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
