using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for InsertionOperationException.
	/// </summary>
	public class InsertionOperationException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public InsertionOperationException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public InsertionOperationException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public InsertionOperationException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public InsertionOperationException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
