/*
 * Reports a failure during restoration, derived directly from ApplicationException with the three
 * standard constructors for message and cause.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class RestorationException : ApplicationException 
	{
			public RestorationException()
			{

			}
			public RestorationException(string message) 
				: base (message) 
			{

			}

			public RestorationException(string message, Exception innerException)
				: base(message, innerException)
			{

			}
	}
}
