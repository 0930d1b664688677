namespace Lorneno.Utility.Encryption
{
	/// <summary>
	/// Values of FileCryptographyException.ErrorCode. DiskSpaceFull is 2032, the value callers compare against.
	/// </summary>
	public sealed class FileCryptographyExceptionCode
	{
		/// <summary>
		/// Private constructor: the class only carries constants and cannot be created from
		/// outside.
		/// </summary>
		private FileCryptographyExceptionCode()
		{
		}

		/// <summary>
		/// Codes are float constants; each value here is a whole number below 16,777,216 (2^24), so
		/// a float holds it exactly and an == comparison against ErrorCode matches.
		/// </summary>
		public const float CryptographerNotCreated=2001;
		public const float DecryptionCryptographerNotCreated=2002;
		public const float InvalidCastException=2003;
		public const float FileOverwritten=2004;
		public const float UnauthorizedAccessException=2005;
		public const float FileNotFoundException=2006;
		public const float NotSupportedException=2007;
		public const float PathTooLongException=2008;
		public const float IOException=2009;
		public const float DirectoryNotFoundException=2010;
		public const float EncryptedFilePathTooLongException=2011;
		public const float EncryptedFileIOException=2012;
		public const float EncryptedFileUnauthorizedAccessException=2013;
		public const float EncryptedFileNotSupportedException=2014;
		public const float FileToDecryptUnauthorizedAccessException=2015;
		public const float FileToDecryptNotFoundException=2016;
		public const float FileToDecryptNotSupportedException=2017;
		public const float FileToDecryptPathTooLongException=2018;
		public const float FileToDecryptIOException=2019;
		public const float DecryptedFilePathTooLongException=2020;
		public const float DecryptedFileDirectoryNotFoundException=2021;
		public const float DecryptedFileIOException=2022;
		public const float DecryptedFileUnauthorizedAccessException=2023;
		/// <summary>
		/// Not consecutive with the others: 2024 to 2031 are not defined here, so a range check
		/// over 2001–2023 leaves this code out.
		/// </summary>
		public const float DiskSpaceFull=2032;
	}
}
