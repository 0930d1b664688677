using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
    /// <summary>
    /// Summary description for TypeMismatchException.
    /// </summary>
    public class TypeMismatchException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TypeMismatchException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public TypeMismatchException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public TypeMismatchException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public TypeMismatchException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
