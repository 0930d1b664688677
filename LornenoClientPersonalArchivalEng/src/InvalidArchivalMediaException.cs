/*
 * Signals invalid archival media; it derives from ApplicationException, not InvalidMediaException,
 * so a handler for InvalidMediaException will not catch it.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class InvalidArchivalMediaException:  ApplicationException
	{
		public InvalidArchivalMediaException()
		{
		}
		public InvalidArchivalMediaException(string message) 
			: base (message) 
		{
		}

		public InvalidArchivalMediaException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
