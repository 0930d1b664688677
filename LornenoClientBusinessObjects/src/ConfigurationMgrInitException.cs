using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ConfigurationMgrInitException.
	/// </summary>
	public class ConfigurationMgrInitException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ConfigurationMgrInitException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public ConfigurationMgrInitException(string Message) : base(Message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public ConfigurationMgrInitException(string Message, Exception ex ) : base(Message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ConfigurationMgrInitException(string Message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(Message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
