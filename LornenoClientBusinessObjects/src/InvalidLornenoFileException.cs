using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for InvalidLornenoFileException.
	/// </summary>
	public class InvalidLornenoFileException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public InvalidLornenoFileException()
		{
		}

		/// <summary>
		/// Construtor with message
		/// </summary>
		/// <param name="message"></param>
		public InvalidLornenoFileException(string message) : base(message)
		{
		}

		/// <summary>
		/// Constructor with message and inner exception
		/// </summary>
		/// <param name="message"></param>
		/// <param name="ex"></param>
		public InvalidLornenoFileException(string message, Exception ex) : base(message, ex)
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public InvalidLornenoFileException(string message, Exception ex, string errorCode,
			string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{
		}
    }
}
