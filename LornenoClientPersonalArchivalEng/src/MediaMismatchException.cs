/*
 * Signals that media do not match what was expected; it derives from InvalidMediaException, so its
 * handlers catch it too.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class MediaMismatchException:  InvalidMediaException
	{
		public MediaMismatchException()
		{

		}
		public MediaMismatchException(string message) 
			: base (message) 
		{

		}

		public MediaMismatchException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
