/*
 * Signals that a source location could not be found, built on BaseApplicationException rather than
 * EntityNotFoundException.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class SourceLocationNotFoundException: BaseApplicationException
	{
		public SourceLocationNotFoundException()
		{
		}
		public SourceLocationNotFoundException(string message)
			:base(message)
		{}
		
		public SourceLocationNotFoundException(string message,Exception exception)
			:base(message,exception)
		{}		

		/// <summary>
		/// Passes the message, cause, error code, severity, recoverability flag and resolution text
		/// unchanged to BaseApplicationException; this class stores none of them itself.
		/// </summary>
		public SourceLocationNotFoundException(string message,Exception exception,string errorCode, string exceptionSeverity,bool IsRecoverable, string resolution) 
			: base(message, exception, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{}		
	}
	
}
