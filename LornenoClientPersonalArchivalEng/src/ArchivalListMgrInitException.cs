/*
 * Signals a failure to initialise the archival list manager, built on BaseApplicationException
 * rather than ApplicationException.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class ArchivalListMgrInitException: BaseApplicationException
	{
		public ArchivalListMgrInitException()
		{
		}
		
		public ArchivalListMgrInitException(string message)
			:base(message)
		{}
		
		public ArchivalListMgrInitException(string message,Exception exception)
			:base(message,exception)
		{}		

		/// <summary>
		/// Passes all six values unchanged to BaseApplicationException; IsRecoverable is only a
		/// parameter name here and sets no property of this class.
		/// </summary>
		public ArchivalListMgrInitException(string message,Exception exception,string errorCode, string exceptionSeverity,bool IsRecoverable, string resolution) :base(message, exception, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{}	
	
	}
	
}
