using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for LornenoFileUpdateException.
	/// </summary>
	public class LornenoFileUpdateException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LornenoFileUpdateException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public LornenoFileUpdateException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public LornenoFileUpdateException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public LornenoFileUpdateException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
