using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for UpdationOperationException.
	/// </summary>
	public class UpdationOperationException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public UpdationOperationException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public UpdationOperationException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public UpdationOperationException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public UpdationOperationException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
