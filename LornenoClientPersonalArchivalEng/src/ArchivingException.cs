/*
 * Reports a failure while archiving, derived directly from ApplicationException with the three
 * standard constructors.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class ArchivingException : ApplicationException 
	{
		public ArchivingException()
		{}
		public ArchivingException(string message) 
			: base (message) 
		{}
		public ArchivingException(string message, Exception innerException)
			: base(message, innerException)
		{}
	}
}
