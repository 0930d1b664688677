using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for ConfigWLsNotFoundException.
	/// </summary>
	public class ConfigWLsNotFoundException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ConfigWLsNotFoundException() : base()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public ConfigWLsNotFoundException(string Message) : base(Message)
		{
		}

		/// <summary>
		/// Constructor with message and inner exception
		/// </summary>
		public ConfigWLsNotFoundException(string Message, Exception InnerException) : base(Message, InnerException)
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public ConfigWLsNotFoundException(string message, Exception ex, string errorCode,
			string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{
		}
	}
}
