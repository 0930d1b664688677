using System;

// Lorneno Specific Exceptions extend the base exception class
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{

	// Summary Description for ReferencePoolItemInsertException.
	public class ReferencePoolItemInsertException : ReferencePoolException
	{
		// Default Constructor
		public ReferencePoolItemInsertException() {}

		// Constructor to Create LORNENO_ReferencePool Exception with details.
		public ReferencePoolItemInsertException(string Message) : base(Message){}

		// Constructor to Create LORNENO_ReferencePool Exception with details and the Source Exception.
		public ReferencePoolItemInsertException (string Message, Exception InnerException) : base(Message, InnerException){}

		// Constructor to Create LORNENO_ReferencePool Exception with details and the Source Exception.
		public ReferencePoolItemInsertException (string Message, string ErrorCode, Exception InnerException) : base(Message, ErrorCode, InnerException){}
	}
}
