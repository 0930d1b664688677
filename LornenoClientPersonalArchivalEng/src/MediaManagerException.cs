/*
 * Reports a media manager failure, derived directly from ApplicationException with the three
 * standard constructors.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class MediaManagerException: ApplicationException
	{
		public MediaManagerException()
		{

		}
		public MediaManagerException(string message) 
			: base (message) 
		{

		}

		public MediaManagerException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
