using System;

namespace Lorneno.Utility.Encryption
{
	/// <summary>
	/// A file of a batch that failed, with the exception that stopped it.
	/// </summary>
	public class FileError : EventArgs
	{
		private string _FileName=null;
		private Exception _ExceptionOccured=null;

		public string FileName
		{
			get
			{
				return _FileName;
			}
			set
			{
				_FileName=value;
			}
		}

		public Exception ExceptionOccured
		{
			get
			{
				return _ExceptionOccured;
			}
			set
			{
				_ExceptionOccured=value;
			}
		}
	}
}
