using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Summary description for LornenoListSaveException.
	/// </summary>
	public class LornenoListSaveException : BaseApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LornenoListSaveException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		public LornenoListSaveException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Constructor with message and inner list
		/// </summary>
		public LornenoListSaveException(string message, Exception ex ) : base(message, ex) 
		{
		}

		/// <summary>
		/// Constructor with message, inner list and remaining parameters
		/// </summary>
		public LornenoListSaveException(string message, Exception ex, string errorCode, 
			string exceptionSeverity, bool IsRecoverable, string resolution) 
			: base(message, ex, errorCode, exceptionSeverity, IsRecoverable, resolution) 
		{
		}
	}
}
