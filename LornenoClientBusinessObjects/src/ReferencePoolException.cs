using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{

	/// <summary> 
	/// Summary description for ReferencePoolException.
	/// </summary>
	public class ReferencePoolException : BaseApplicationException
	{
		/// <summary>
		/// ErrorCode
		/// </summary>
		private string strErrorCode;

		/// <summary>
		/// Parametetr less constructor
		/// </summary>
		public ReferencePoolException()
		{
		}

		/// <summary>
		/// Constructor taking the exception message
		/// </summary>
		/// <param name="Message"></param>
		public ReferencePoolException(string Message) : base(Message)
		{
		}

		/// <summary>
		/// Constructor taking the exception message and the source exception
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="InnerException"></param>
		public ReferencePoolException(string Message, Exception InnerException) : base(Message, InnerException)
		{
		}

		/// <summary>
		/// Constructor taking the exception message and the source exception
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="ErrorCode"></param>
		/// <param name="InnerException"></param>
		public ReferencePoolException(string Message, string ErrorCode, Exception InnerException) 
			: base(Message, InnerException, ErrorCode, string.Empty, false, string.Empty)
		{
			// The code also goes to the base constructor, which gets an empty severity and
			// resolution and false for recoverability. Only this overload sets the field, so the
			// other constructors leave it null, and the item subclasses reach it only through
			// here.
			this.strErrorCode = ErrorCode;
		}
	}
}
