/*
 * Exception type for a full disk. It derives from ApplicationException and offers the three
 * standard constructors, including one that wraps an inner exception.
 */
using System;
using Lorneno.Client.Base;
using Lorneno.Client.Resources;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for DiskFullException.
	/// </summary>
	public class DiskFullException : ApplicationException
	{		
		public DiskFullException() : base()
		{}
		public DiskFullException(String message) : base(message)
		{}
		public DiskFullException(String message, Exception innerException) : base(message, innerException)
		{}
	}
}
