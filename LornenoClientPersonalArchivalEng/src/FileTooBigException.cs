/*
 * Signals that a file is too large, derived directly from ApplicationException with the three
 * standard constructors.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class FileTooBigException :  ApplicationException
	{
		public FileTooBigException()
		{
		}
		public FileTooBigException(string message) 
			: base (message) 
		{
		}

		public FileTooBigException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
