using System;
using System.Collections;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// Raised at the end of each CompressFiles call that was not stopped.
	/// </summary>
	public delegate void ArchiveCompressionComplete(ICompressionArchive sender, CompressionStatusEventArgs e);

	/// <summary>
	/// Raised at the end of a DeCompressSelectedFiles call that was not stopped.
	/// </summary>
	public delegate void ArchiveDeCompressionComplete(ICompressionArchive sender);

	/// <summary>
	/// Raised for each file compressed into or decompressed from the archive.
	/// </summary>
	public delegate void ArchiveFileSuccessfulDelegate(ICompressionArchive sender, ArchiveFile e);

	/// <summary>
	/// Raised for each file that could not be compressed or decompressed.
	/// </summary>
	public delegate void ArchiveFileErrorDelegate(ICompressionArchive sender, ArchiveFileError e);

	/// <summary>
	/// Raised when a batch ends because StopArchiveCompression or StopArchiveDeCompression was called.
	/// </summary>
	public delegate void ArchiveStopDelegate(ICompressionArchive sender, EventArgs e);

	/// <summary>
	/// An archive of many files, each stored under an entry name, that may be given a maximum size.
	/// </summary>
	public interface ICompressionArchive
	{
		event ArchiveCompressionComplete OnArchiveCompressionComplete;
		event ArchiveDeCompressionComplete OnArchiveDeCompressionComplete;
		event ArchiveFileSuccessfulDelegate OnArchiveFileCompressed;
		event ArchiveFileSuccessfulDelegate OnArchiveFileDeCompressed;
		event ArchiveFileErrorDelegate OnArchiveFileCompressedError;
		event ArchiveFileErrorDelegate OnArchiveFileDeCompressedError;
		event CompressionProvider.ProgressBar OnProgress;
		event ArchiveStopDelegate OnArchiveCompressionStop;
		event ArchiveStopDelegate OnArchiveDeCompressionStop;

		void CreateArchive(string strArchivePath, long lnMaxSize);

		Hashtable CompressFiles(Hashtable htFiles);

		void CloseArchive();

		void StopArchiveCompression();

		void DeCompressSelectedFiles(string strArchivePath, Hashtable htFiles);

		void StopArchiveDeCompression();
	}
}
