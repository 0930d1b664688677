using System;

namespace Lorneno.Utility.Compression.ZipNewProvider.Zip
{
	/// <summary>
	/// A file of an archive that could not be compressed or decompressed. ErrorCode "1044" marks a
	/// file left out because the archive had reached its maximum size; "1043" any other failure,
	/// whose cause is the inner exception.
	/// </summary>
	public class ZipException : CompressionException
	{
		private string _ErrorCode;

		public ZipException(string strMessage, string strErrorCode, Exception exInner) : base(strMessage, exInner)
		{
			_ErrorCode = strErrorCode;
		}

		public string ErrorCode
		{
			get
			{
				return _ErrorCode;
			}
		}
	}
}
