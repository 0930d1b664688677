/*
 * Base for the package's not-found exceptions, so catching it also catches subclasses such as
 * ArchiveNotFoundException and InvalidArchiveException.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class EntityNotFoundException: ApplicationException
	{
		public EntityNotFoundException()
		{

		}
		public EntityNotFoundException(string message) 
			: base (message) 
		{

		}

		public EntityNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
