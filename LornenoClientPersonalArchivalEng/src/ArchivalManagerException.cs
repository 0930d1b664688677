/*
 * Reports archival manager failures and can carry a numeric error code, which it stores in the
 * inherited HResult.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class ArchivalManagerException : ApplicationException
	{
		public ArchivalManagerException( string message ) 
			: base(message) 
		{}

		public ArchivalManagerException( string message, Exception innerException )
			: base(message, innerException) 
		{ }

		public ArchivalManagerException(string message, int errorCode)
			: base(message)
		{ 
			HResult = errorCode;
		}

		public ArchivalManagerException(string message, int errorCode, Exception innerException)
			: base(message, innerException)
		{
			HResult = errorCode;
		}


		/// <summary>
		/// Reads and writes HResult directly, so after a constructor without errorCode it returns
		/// whatever value the base constructor left there.
		/// </summary>
		public int ErrorCode
		{
			get { return HResult; }
			set { HResult = value; }
		}
	}
}
