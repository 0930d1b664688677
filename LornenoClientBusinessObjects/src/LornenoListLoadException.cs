using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for LornenoListLoadException.
	/// </summary>
	public class LornenoListLoadException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LornenoListLoadException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public LornenoListLoadException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public LornenoListLoadException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public LornenoListLoadException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
