using System;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// Raised when a file, a byte array or an archive could not be compressed, or when the
	/// compression provider named is not known.
	/// </summary>
	public class CompressionException : ApplicationException
	{
		public CompressionException(string strMessage) : base(strMessage)
		{
		}

		public CompressionException(string strMessage, Exception exInner) : base(strMessage, exInner)
		{
		}
	}
}
