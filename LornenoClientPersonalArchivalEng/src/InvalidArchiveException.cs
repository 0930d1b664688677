/*
 * Signals an invalid archive; it derives from EntityNotFoundException, so handlers for missing
 * entities also catch it.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class InvalidArchiveException: EntityNotFoundException
	{
		public InvalidArchiveException()
		{

		}
		public InvalidArchiveException(string message) 
			: base (message) 
		{

		}

		public InvalidArchiveException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
