using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{

	/// <summary> 
	/// Summary description for ReferencePoolInitException.
	/// </summary>
	public class ReferencePoolInitException : BaseApplicationException
	{
		/// <summary>
		/// ErrorCode
		/// </summary>
		private string strErrorCode;

		/// <summary>
		/// Parametetr less constructor
		/// </summary>
		public ReferencePoolInitException()
		{
		}

		/// <summary>
		/// Constructor taking the exception message
		/// </summary>
		/// <param name="Message"></param>
		public ReferencePoolInitException(string Message) : base(Message)
		{
		}

		/// <summary>
		/// Constructor taking the exception message and the source exception
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="InnerException"></param>
		public ReferencePoolInitException(string Message, Exception InnerException) : base(Message, InnerException)
		{
		}

		/// <summary>
		/// Constructor taking the exception message and the source exception
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="ErrorCode"></param>
		/// <param name="InnerException"></param>
		public ReferencePoolInitException(string Message, string ErrorCode, Exception InnerException) 
			: base(Message, InnerException, ErrorCode, string.Empty, false, string.Empty)
		{
			// This copy is kept apart from the code handed to the base constructor. Only this
			// overload assigns it, so the other three constructors leave it null. The base call
			// always passes false for recoverability, with empty severity and resolution.
			this.strErrorCode = ErrorCode;
		}
	}
}
