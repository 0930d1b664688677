using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for DeletionOperationException.
	/// </summary>
	public class DeletionOperationException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DeletionOperationException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public DeletionOperationException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public DeletionOperationException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public DeletionOperationException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
