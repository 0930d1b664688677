using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for WatcherDeletionException.
	/// </summary>
	public class WatcherDeletionException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public WatcherDeletionException() 
		{
		}

		/// <summary>
		/// Construtor with message
		/// </summary>
		/// <param name="Message"></param>
		public WatcherDeletionException(string Message) : base(Message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner exception
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="InnerException"></param>
		public WatcherDeletionException(string Message, Exception InnerException) : base(Message, InnerException) { }

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public WatcherDeletionException(string Message, Exception InnerException, string errorCode,
			string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(Message, InnerException, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{
		}
    }
}
