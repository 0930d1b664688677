/*
 * Signals an invalid archival file, built on BaseApplicationException so it can also carry error
 * code, severity, recoverability and resolution.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class InvalidArchivalFileException: BaseApplicationException
	{
		public InvalidArchivalFileException(){}
		public InvalidArchivalFileException(string message):base(message){}
		public InvalidArchivalFileException(string message,Exception exception):base(message,exception){}		
		/// <summary>
		/// Hands all six values unchanged to BaseApplicationException; this class adds no state of
		/// its own.
		/// </summary>
		public InvalidArchivalFileException(string message,Exception exception,string errorCode, string exceptionSeverity,bool IsRecoverable, string resolution) :base(message, exception, errorCode, exceptionSeverity, IsRecoverable, resolution){}
	}	
}
