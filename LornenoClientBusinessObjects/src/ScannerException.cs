using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ScannerException.
	/// </summary>
	public class ScannerException : BaseApplicationException
	{
		/// <summary>
		/// parameterless constructor
		/// </summary>
		public ScannerException()
		{
		}

		/// <summary>
		/// Construtor with message
		/// </summary>
		/// <param name="message"></param>
		public ScannerException(string message) : base(message)
		{
		}

		/// <summary>
		/// Constructor with message and inner exception
		/// </summary>
		/// <param name="message"></param>
		/// <param name="exception"></param>
		public ScannerException(string message, Exception exception) : base(message, exception)
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ScannerException(string message, Exception exception, string errorCode,
			string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(message, exception, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{
		}
	}
}
