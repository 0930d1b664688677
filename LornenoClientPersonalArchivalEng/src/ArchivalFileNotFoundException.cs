/*
 * Signals that a requested archival file could not be found; it derives from
 * EntityNotFoundException, so handlers for missing entities also catch it.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class ArchivalFileNotFoundException: EntityNotFoundException
	{
		public ArchivalFileNotFoundException()
		{

		}
		public ArchivalFileNotFoundException(string message) 
			: base (message) 
		{

		}

		public ArchivalFileNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
