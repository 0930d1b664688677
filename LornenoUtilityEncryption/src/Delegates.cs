using System;
using System.Collections;

namespace Lorneno.Utility.Encryption
{
	/// <summary>
	/// Raised after each chunk is encrypted or decrypted.
	/// </summary>
	public delegate void ProgressBar(object sender,Progress objProgress);

	/// <summary>
	/// Raised when a batch stops because StopEncryption or StopDecryption was called.
	/// </summary>
	public delegate void StopDelegate(FileCryptographer sender,EventArgs e);

	/// <summary>
	/// Raised for each file of a batch that failed.
	/// </summary>
	public delegate void FileErrorDelegate(FileCryptographer sender,FileError e);

	/// <summary>
	/// Raised for each file of a batch that succeeded.
	/// </summary>
	public delegate void FileOperationSuccessfulDelegate(FileCryptographer sender,SuccessfulFileOperation e);

	/// <summary>
	/// Raised when a batch has gone through every file.
	/// </summary>
	public delegate void OperationComplete(FileCryptographer sender);

	internal delegate void AsyncEncrypt(string strFileToEncrypt,string strEncryptedFile);

	internal delegate void AsyncDecrypt(string strFileToDecrypt,string strDecryptedFile);

	internal delegate Hashtable AsyncMultipleFiles(Hashtable htFileList);
}
