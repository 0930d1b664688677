using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{

	/// <summary>
	/// Summary description for ReferencePoolItemUpdateException.
	/// </summary>
	public class ReferencePoolItemUpdateException : ReferencePoolException
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ReferencePoolItemUpdateException() {}

		/// <summary>
		/// Constructor to Create LORNENO_ReferencePool Exception with details.
		/// </summary>
		/// <param name="Message"></param>
		public ReferencePoolItemUpdateException(string Message) : base(Message){}

		/// <summary>
		/// Constructor to Create LORNENO_ReferencePool Exception with details and the Source Exception.
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="InnerException"></param>
		public ReferencePoolItemUpdateException (string Message, Exception InnerException) : base(Message, InnerException){}

		/// <summary>
		/// Constructor to Create LORNENO_ReferencePool Exception with details and the Source Exception.
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="ErrorCode"></param>
		/// <param name="InnerException"></param>
		public ReferencePoolItemUpdateException (string Message, string ErrorCode, Exception InnerException) : base(Message, ErrorCode, InnerException){}

	}
}
