using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for LornenoListMgrInitException.
	/// </summary>
	public class LornenoListMgrInitException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LornenoListMgrInitException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public LornenoListMgrInitException(string Message) : base(Message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public LornenoListMgrInitException(string Message, Exception ex ) : base(Message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public LornenoListMgrInitException(string Message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(Message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
