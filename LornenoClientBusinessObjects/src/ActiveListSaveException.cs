using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ActiveListSaveException.
	/// </summary>
	public class ActiveListSaveException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ActiveListSaveException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public ActiveListSaveException(string Message) : base(Message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public ActiveListSaveException(string Message, Exception ex ) : base(Message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ActiveListSaveException(string Message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(Message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
