/*
 * Reports a failure while writing, derived directly from ApplicationException with the three
 * standard constructors.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class WritingException : ApplicationException 
	{
		public WritingException()
		{

		}
		public WritingException(string message) 
			: base (message) 
		{

		}

		public WritingException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
