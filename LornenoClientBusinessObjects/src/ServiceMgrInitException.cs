using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ServiceMgrInitException.
	/// </summary>
	public class ServiceMgrInitException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ServiceMgrInitException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public ServiceMgrInitException(string Message) : base(Message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public ServiceMgrInitException(string Message, Exception ex ) : base(Message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ServiceMgrInitException(string Message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(Message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
