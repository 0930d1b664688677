/*
 * Reports a security failure; this is the package's own class, derived from ApplicationException
 * with the three standard constructors.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class SecurityException: ApplicationException
	{
		public SecurityException()
		{
		}
		public SecurityException(string message) 
			: base (message) 
		{
		}
		public SecurityException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
