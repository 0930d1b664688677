/*
 * Signals that a requested archival job could not be found; it derives from
 * EntityNotFoundException, so handlers for missing entities also catch it.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class ArchivalJobNotFoundException: EntityNotFoundException
	{
		public ArchivalJobNotFoundException()
		{

		}
		public ArchivalJobNotFoundException(string message) 
			: base (message) 
		{

		}

		public ArchivalJobNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
