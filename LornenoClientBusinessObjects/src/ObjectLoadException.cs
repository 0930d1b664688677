using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ObjectLoadException.
	/// </summary>
	public class ObjectLoadException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ObjectLoadException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public ObjectLoadException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public ObjectLoadException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ObjectLoadException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
