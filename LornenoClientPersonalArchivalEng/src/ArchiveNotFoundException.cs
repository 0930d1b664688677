/*
 * Signals that a requested archive could not be found; it derives from EntityNotFoundException, so
 * handlers for missing entities also catch it.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class ArchiveNotFoundException: EntityNotFoundException
	{
		public ArchiveNotFoundException()
		{

		}
		public ArchiveNotFoundException(string message) 
			: base (message) 
		{

		}

		public ArchiveNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
