using System;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// Progress of the file being worked on: bytes of its uncompressed content read or written so far.
	/// </summary>
	public class CodeProgress : EventArgs
	{
		private long _CompressedBytes;

		public CodeProgress(long lnCompressedBytes)
		{
			_CompressedBytes = lnCompressedBytes;
		}

		public long CompressedBytes
		{
			get
			{
				return _CompressedBytes;
			}
		}
	}
}
