using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for RetrivalMgrInitException.
	/// </summary>
	public class RetrivalMgrInitException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RetrivalMgrInitException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public RetrivalMgrInitException(string Message) : base(Message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public RetrivalMgrInitException(string Message, Exception ex ) : base(Message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public RetrivalMgrInitException(String message, Exception ex, string errorCode,
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
