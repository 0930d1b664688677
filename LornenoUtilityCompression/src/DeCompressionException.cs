using System;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// Raised when a file or a byte array could not be decompressed, or when decompression was
	/// stopped before the end.
	/// </summary>
	public class DeCompressionException : CompressionException
	{
		public DeCompressionException(string strMessage) : base(strMessage)
		{
		}

		public DeCompressionException(string strMessage, Exception exInner) : base(strMessage, exInner)
		{
		}
	}
}
