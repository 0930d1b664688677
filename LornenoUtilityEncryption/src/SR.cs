namespace Lorneno.Utility.Encryption
{
	/// <summary>
	/// Argument names and message parts of FileCryptographer's exceptions.
	/// </summary>
	internal sealed class SR
	{
		/// <summary>
		/// Constants only; the private constructor keeps the class from being created.
		/// </summary>
		private SR()
		{
		}

		/// <summary>
		/// Lowercase argument names that also serve as the subject of the message parts below, as
		/// in "file to encrypt was not found:".
		/// </summary>
		internal const string AsyncResult="async result";
		internal const string FileLists="file list";
		internal const string FileToEncrypt="file to encrypt";
		internal const string EncryptedFile="encrypted file";
		internal const string FileToDecrypt="file to decrypt";
		internal const string DecryptedFile="decrypted file";
		/// <summary>
		/// Prefixes end in a colon, so the detail of the failure follows them.
		/// </summary>
		internal const string EncryptionError="Encryption failed:";
		internal const string DecryptionError="Decryption failed:";
		/// <summary>
		/// These parts start lowercase and end in a colon: a subject goes before them and the
		/// detail after.
		/// </summary>
		internal const string UnauthorizedAccessException="cannot be accessed:";
		internal const string FileNotFoundException="was not found:";
		internal const string DirectoryNotFoundException="is in a folder that does not exist:";
		internal const string NotSupportedException="has a path in an unsupported format:";
		internal const string PathTooLongException="has a path that is too long:";
		internal const string IOException="could not be read or written:";
		internal const string InvalidFile="The file is not a valid encrypted file, or it changed size while it was read.";
		internal const string OverFlowException="A chunk of the encrypted file is too large.";
		internal const string ExceptionCryptographerNotCreated="CreateCryptographer must be called before a file is encrypted or decrypted.";
		internal const string ExceptionInvalidCast="The IAsyncResult was not returned by the matching Begin method.";
		internal const string FileOverwrrittenException="Another file of the list was encrypted to the same destination, which was overwritten.";
		/// <summary>
		/// Ends in a colon because the provider name follows it.
		/// </summary>
		internal const string ExceptionProviderNotConfigured="No usable symmetric crypto provider is configured under the name:";
	}
}
