using System;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// A file of an archive batch that succeeded. FileName is the key it had in the batch's
	/// Hashtable: the source path when compressing, the entry name when decompressing.
	/// </summary>
	public class ArchiveFile : EventArgs
	{
		private string _FileName;

		public ArchiveFile(string strFileName)
		{
			_FileName = strFileName;
		}

		public string FileName
		{
			get
			{
				return _FileName;
			}
		}
	}

	/// <summary>
	/// A file of an archive batch that failed, named as in ArchiveFile, with a ZipException whose
	/// inner exception is the cause.
	/// </summary>
	public class ArchiveFileError : ArchiveFile
	{
		private Exception _OccuredException;

		public ArchiveFileError(string strFileName, Exception exOccured) : base(strFileName)
		{
			_OccuredException = exOccured;
		}

		public Exception OccuredException
		{
			get
			{
				return _OccuredException;
			}
		}
	}
}
