/*
 * Signals that media needed for restoration could not be found; it derives from
 * EntityNotFoundException, not from RestorationException or InvalidMediaException.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class RestorationMediaNotFoundException: EntityNotFoundException
	{
		public RestorationMediaNotFoundException()
		{

		}
		public RestorationMediaNotFoundException(string message) 
			: base (message) 
		{

		}

		public RestorationMediaNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
