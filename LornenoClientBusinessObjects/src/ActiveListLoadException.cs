using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ActiveListLoadException.
	/// </summary>
	public class ActiveListLoadException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ActiveListLoadException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public ActiveListLoadException(string Message) : base(Message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public ActiveListLoadException(string Message, Exception ex ) : base(Message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ActiveListLoadException(string Message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(Message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
