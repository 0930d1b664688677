using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ObjectSaveException.
	/// </summary>
	public class ObjectSaveException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ObjectSaveException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public ObjectSaveException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public ObjectSaveException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ObjectSaveException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
