/*
 * Signals missing media; it derives from InvalidMediaException, unlike
 * RestorationMediaNotFoundException, which derives from EntityNotFoundException.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class MediaNotFoundException: InvalidMediaException
	{
		public MediaNotFoundException()
		{

		}
		public MediaNotFoundException(string message) 
			: base (message) 
		{

		}

		public MediaNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
