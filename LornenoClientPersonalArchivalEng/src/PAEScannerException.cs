/*
 * Reports a PAE scanner failure, built on BaseApplicationException so it can also carry error
 * code, severity, recoverability and resolution text.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class PAEScannerException: BaseApplicationException
	{

		public PAEScannerException()
		{
			
		}
		public PAEScannerException(string message)
			:base(message)
		{}
		
		public PAEScannerException(string message,Exception exception)
			:base(message,exception)
		{}		

		public PAEScannerException(string message,Exception exception,string errorCode, string exceptionSeverity,bool IsRecoverable, string resolution) 
			: base(message, exception, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{}
	}	
}
