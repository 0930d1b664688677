using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for WatcherInitializationException.
	/// </summary>
	public class WatcherInitializationException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public WatcherInitializationException() 
		{
		}

		/// <summary>
		/// Construtor with message
		/// </summary>
		/// <param name="Message"></param>
		public WatcherInitializationException(string Message) : base(Message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner exception
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="InnerException"></param>
		public WatcherInitializationException(string Message, Exception InnerException) : base(Message, InnerException)
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public WatcherInitializationException(string Message, Exception InnerException, string erroCode,
			string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(Message, InnerException, erroCode, exceptionSeverity, IsRecoverable, resolution)
		{
		}
    }
}
