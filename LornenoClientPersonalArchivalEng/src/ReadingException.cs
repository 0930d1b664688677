/*
 * Reports a failure while reading, derived directly from ApplicationException with the three
 * standard constructors.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class ReadingException : ApplicationException 
	{
			public ReadingException()
			{

			}
			public ReadingException(string message) 
				: base (message) 
			{

			}

			public ReadingException(string message, Exception innerException)
				: base(message, innerException)
			{

			}
	}
}
