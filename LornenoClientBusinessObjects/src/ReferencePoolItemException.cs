using System;

// Lorneno Specific Exceptions extend the base exception class
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{

	// Summary Description for ReferencePoolItemException.
	public class ReferencePoolItemException : ReferencePoolException
	{
		// Default Constructor
		public ReferencePoolItemException() {}

		// Constructor to Create LORNENO_ReferencePool Exception with details.
		public ReferencePoolItemException(string Message) : base(Message){}

		// Constructor to Create LORNENO_ReferencePool Exception with details and the Source Exception.
		public ReferencePoolItemException (string Message, Exception InnerException) : base(Message, InnerException){}

		// Constructor to Create LORNENO_ReferencePool Exception with details and the Source Exception.
		public ReferencePoolItemException (string Message, string ErrorCode, Exception InnerException) : base(Message, ErrorCode, InnerException){}
	}

}
