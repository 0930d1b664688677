using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for InvalidWatchLocationException.
	/// </summary>
	public class InvalidWatchLocationException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public InvalidWatchLocationException() 
		{
		}

		/// <summary>
		/// Construtor with message
		/// </summary>
		/// <param name="Message"></param>
		public InvalidWatchLocationException(string Message) : base(Message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner exception
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="InnerException"></param>
		public InvalidWatchLocationException(string Message, Exception InnerException) : base(Message, InnerException)
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public InvalidWatchLocationException(string Message, Exception InnerException, string errorCode,
			string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(Message, InnerException, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{
		}
    }
}
