using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ConfigWLNotFoundException.
	/// </summary>
	public class ConfigWLNotFoundException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ConfigWLNotFoundException() : base()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public ConfigWLNotFoundException(string Message) : base(Message)
		{
		}

		/// <summary>
		/// Constructor with message and inner exception
		/// </summary>
		public ConfigWLNotFoundException(string Message, Exception InnerException) : base(Message, InnerException)
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ConfigWLNotFoundException(string message, Exception ex, string errorCode,
			string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{
		}
	}
}
