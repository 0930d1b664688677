/*
 * Signals that a requested set of archival files could not be found; it derives from
 * EntityNotFoundException, so handlers for missing entities also catch it.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class ArchivalFilesNotFoundException: EntityNotFoundException
	{
		public ArchivalFilesNotFoundException()
		{

		}
		public ArchivalFilesNotFoundException(string message) 
			: base (message) 
		{

		}

		public ArchivalFilesNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
