/*
 * Signals that requested archival media could not be found; it derives from
 * EntityNotFoundException, so handlers for missing entities also catch it.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class ArchivalMediaNotFoundException: EntityNotFoundException
	{
		public ArchivalMediaNotFoundException()
		{

		}
		public ArchivalMediaNotFoundException(string message) 
			: base (message) 
		{

		}

		public ArchivalMediaNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
