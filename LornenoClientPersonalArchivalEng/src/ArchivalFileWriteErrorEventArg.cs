/*
 * Reports a failed write by file name, held as a string rather than an ArchivalFile object,
 * together with the causing exception. Both values are read-only after construction.
 */
using System;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ArchivalFileWriteErrorEventArg.
	/// </summary>
	public class ArchivalFileWriteErrorEventArg : EventArgs
	{
		private string strArchivalFile;
		private Exception exCause;

		public ArchivalFileWriteErrorEventArg(string archivalfile, Exception cause)
		{
			strArchivalFile = archivalfile;
			exCause = cause;
		}

		public string ArchivalFileName
		{
			get
			{
				return strArchivalFile;
			}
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
