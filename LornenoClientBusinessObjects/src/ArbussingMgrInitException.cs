using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ArbussingMgrInitException.
	/// </summary>
	public class ArbussingMgrInitException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ArbussingMgrInitException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public ArbussingMgrInitException(string Message) : base(Message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public ArbussingMgrInitException(string Message, Exception ex ) : base(Message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ArbussingMgrInitException(String message, Exception ex, string errorCode,
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
