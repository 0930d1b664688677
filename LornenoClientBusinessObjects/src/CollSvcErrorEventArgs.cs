/*
 * Event data carrying an error message and its exception, both set once by the constructor and
 * then only readable.
 */
using System;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	public class CollSvcErrorEventArgs: EventArgs
	{
		private string _strMessage;

		private Exception _ex;
		

		public Exception Exception
		{
			get { return _ex;}
		}

		public string Messgae
		{
			get { return _strMessage; }
		}

		/// <summary>
		/// Stores both arguments as given, with no null check.
		/// </summary>
		public CollSvcErrorEventArgs(string strMessage ,Exception ex)
		{
			_strMessage = strMessage ;
			_ex= ex ;
		}
	}
}
