using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for GetValidDriveException.
	/// </summary>
	public class GetValidDriveException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public GetValidDriveException() 
		{
		}

		/// <summary>
		/// Construtor with message
		/// </summary>
		/// <param name="Message"></param>
		public GetValidDriveException(string Message) : base(Message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner exception
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="InnerException"></param>
		public GetValidDriveException(string Message, Exception InnerException) : base(Message, InnerException) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public GetValidDriveException(string Message, Exception InnerException, string errorCode,
			string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(Message, InnerException, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{
		}
    }
}
