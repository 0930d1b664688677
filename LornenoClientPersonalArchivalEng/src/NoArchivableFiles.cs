/*
 * Signals that no files can be archived; it is an ApplicationException subclass even though its
 * name lacks the Exception suffix.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class NoArchivableFiles: ApplicationException
	{
		public NoArchivableFiles()
		{

		}

		public NoArchivableFiles(string message) 
			: base (message) 
		{

		}

		public NoArchivableFiles(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
