/*
 * Event data pairing an integer error code with the exception behind it, exposed through two
 * read-only properties.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ErrorEventArg.
	/// </summary>
	public class ErrorEventArg : EventArgs
	{
		private int _ErrorCode;
		private Exception _ex;

		/// <summary>
		/// Both values are stored as given, with no null or range checks.
		/// </summary>
		public ErrorEventArg(int errorCode, Exception ex)
		{
			_ErrorCode=errorCode;
			_ex = ex;
		}

		public int ErrorCode
		{
			get{return _ErrorCode;}
		}
		public Exception Error
		{
			get{return _ex;}
		}
	}
}
