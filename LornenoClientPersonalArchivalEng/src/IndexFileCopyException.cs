/*
 * Reports a failure to copy an index file, derived directly from ApplicationException with the
 * three standard constructors.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class IndexFileCopyException : ApplicationException
	{
			public IndexFileCopyException()
			{

			}
			public IndexFileCopyException(string message) 
				: base (message) 
			{

			}

			public IndexFileCopyException(string message, Exception innerException)
				: base(message, innerException)
			{

			}
	}
}
