using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for LornenoFileInitException.
	/// </summary>
	public class LornenoFileInitException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LornenoFileInitException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public LornenoFileInitException(string Message)
			: base(Message)
		{
		}

		/// <summary>
		/// Constructor with message and inner exception
		/// </summary>
		public LornenoFileInitException(string Message, Exception InnerException)
			: base(Message, InnerException)
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public LornenoFileInitException(string message, Exception ex, string errorCode,
			string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{
		}
	}
}
