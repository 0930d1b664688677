/*
 * Signals invalid media and serves as the base of MediaMismatchException and
 * MediaNotFoundException, so one handler catches all three.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class InvalidMediaException: ApplicationException
	{
		public InvalidMediaException()
		{

		}
		public InvalidMediaException(string message) 
			: base (message) 
		{

		}

		public InvalidMediaException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
