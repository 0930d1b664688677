/*
 * Wraps the exception raised while accessing a medium so it can be passed to error handlers. The
 * exception is read-only.
 */
using System;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for MediaAccessErrorEventArgs.
	/// </summary>
	public class MediaAccessErrorEventArgs : EventArgs
	{
		private Exception _exError;
		public MediaAccessErrorEventArgs(Exception error)
		{
			_exError = error;
		}

		public Exception Error
		{
			get
			{
				return _exError;
			}
		}
	}
}
