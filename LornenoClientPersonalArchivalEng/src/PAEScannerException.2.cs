using System;
using Lorneno.Common;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{

	/// <summary>
	/// Custom Exception for the class PAEscanner providing different signatured construcors
	/// To pass multiple level exceptions and the inner exception of same type out of runtime.
	/// </summary>
	public class PAEScannerException : LornenoException
	{
		/// <summary>
		/// Keeps the message text as passed, alongside the base exception's own copy.
		/// </summary>
		String ExceptionMessage = null;
        
		public PAEScannerException(String textMessage)
			: 
			base(textMessage)
		{			
			ExceptionMessage = textMessage;
		}

		/// <summary>
		/// Wraps a lower-level exception as the inner exception, keeping it for publishing.
		/// </summary>
		public PAEScannerException (String textMessage, Exception base_exception)
			: 
            base(textMessage, base_exception)
		{									
			ExceptionMessage = textMessage;
		}		
	}
}
