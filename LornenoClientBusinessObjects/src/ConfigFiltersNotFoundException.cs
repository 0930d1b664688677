using System;
using Lorneno.Common;


namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ConfigFiltersNotFoundException.
	/// </summary>
	public class ConfigFiltersNotFoundException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ConfigFiltersNotFoundException() : base()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public ConfigFiltersNotFoundException(string Message) : base(Message)
		{
		}

		/// <summary>
		/// Constructor with message and inner exception
		/// </summary>
		public ConfigFiltersNotFoundException(string Message, Exception InnerException) : base(Message, InnerException)
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ConfigFiltersNotFoundException(string message, Exception ex, string erroCode,
			string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(message, ex, erroCode, exceptionSeverity, IsRecoverable, resolution)
		{
		}
	}
}
