using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for LornenoFileInsertException.
	/// </summary>
	public class LornenoFileInsertException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LornenoFileInsertException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public LornenoFileInsertException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public LornenoFileInsertException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public LornenoFileInsertException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
