using System;

// Lorneno specific exceptions extend the base exception class
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{

	// Summary Description for ReferencePoolItemDeleteException.
	public class ReferencePoolItemDeleteException : ReferencePoolException
	{
		// Default Constructor
		public ReferencePoolItemDeleteException() {}

		// Constructor to Create LORNENO_ReferencePool Exception with details.
		public ReferencePoolItemDeleteException(string Message) : base(Message){}

		// Constructor to Create LORNENO_ReferencePool Exception with details and the Source Exception.
		public ReferencePoolItemDeleteException (string Message, Exception InnerException) : base(Message, InnerException){}

		// Constructor to Create LORNENO_ReferencePool Exception with details and the Source Exception.
		public ReferencePoolItemDeleteException (string Message, string ErrorCode, Exception InnerException) : base(Message, ErrorCode, InnerException){}

	}
}
