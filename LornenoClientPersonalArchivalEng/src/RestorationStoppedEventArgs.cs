/*
 * Signals that restoration stopped and carries the causing exception, stored exactly as the raiser
 * passes it.
 */
using System;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for RestorationStoppedEventArgs.
	/// </summary>
	public class RestorationStoppedEventArgs : EventArgs
	{
		private Exception exCause;
		public RestorationStoppedEventArgs(Exception ex)
		{
			exCause = ex;
		}

		public Exception Error
		{
			get
			{
				return exCause;
			}
		}
	}
}
