/*
 * Signals that archiving stopped and carries the exception that caused it. The exception reference
 * is read-only after construction.
 */
using System;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ArchivingStoppedEventArgs.
	/// </summary>
	public class ArchivingStoppedEventArgs : EventArgs
	{
		private Exception exCause;
		public ArchivingStoppedEventArgs(Exception ex)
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
