using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for LornenoFileDeleteException.
	/// </summary>
	public class LornenoFileDeleteException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LornenoFileDeleteException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public LornenoFileDeleteException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public LornenoFileDeleteException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public LornenoFileDeleteException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
