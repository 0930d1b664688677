using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ObjectsSaveException.
	/// </summary>
	public class ObjectsSaveException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ObjectsSaveException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public ObjectsSaveException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public ObjectsSaveException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ObjectsSaveException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
