using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Text;
using Lorneno.Utility.Compression.ZipNewProvider.Zip;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// The zip archive provider. CompressFiles takes source path -> entry name and returns the files
	/// it did not put in; DeCompressSelectedFiles takes entry name -> target path. Every event names a
	/// file by its key. A file that would take the archive past the size given to CreateArchive is
	/// left out and reported with a ZipException of ErrorCode "1044".
	/// </summary>
	public class CompressionProvider : ICompressionArchive
	{
		/// <summary>
		/// Raised after each chunk; CompressedBytes counts the uncompressed bytes of the current file.
		/// </summary>
		public delegate void ProgressBar(object sender, CodeProgress objCodeProgress);

		public event ArchiveCompressionComplete OnArchiveCompressionComplete;
		public event ArchiveDeCompressionComplete OnArchiveDeCompressionComplete;
		public event ArchiveFileSuccessfulDelegate OnArchiveFileCompressed;
		public event ArchiveFileSuccessfulDelegate OnArchiveFileDeCompressed;
		public event ArchiveFileErrorDelegate OnArchiveFileCompressedError;
		public event ArchiveFileErrorDelegate OnArchiveFileDeCompressedError;
		public event ProgressBar OnProgress;
		public event ArchiveStopDelegate OnArchiveCompressionStop;
		public event ArchiveStopDelegate OnArchiveDeCompressionStop;

		private const string ERROR_FILE = "1043";
		private const string ERROR_MEDIAFULL = "1044";
		/// <summary>
		/// Zip record sizes without names: local header, central directory header, end of central directory.
		/// </summary>
		private const int LOCAL_HEADER_SIZE = 30;
		private const int CENTRAL_HEADER_SIZE = 46;
		private const int END_RECORD_SIZE = 22;

		private FileStream _objArchiveStream = null;
		private ZipArchive _objZipArchive = null;
		private long _lnMaxSize;
		/// <summary>
		/// Bytes the central directory and end record will take when the archive is closed.
		/// </summary>
		private long _lnDirectorySize;
		private bool _IsCompressionStop = false;
		private bool _IsDeCompressionStop = false;

		/// <summary>
		/// Starts a new zip archive at strArchivePath that may grow to lnMaxSize bytes.
		/// </summary>
		public void CreateArchive(string strArchivePath, long lnMaxSize)
		{
			CloseArchive();
			_objArchiveStream = new FileStream(strArchivePath, FileMode.Create, FileAccess.ReadWrite);
			_objZipArchive = new ZipArchive(_objArchiveStream, ZipArchiveMode.Create);
			_lnMaxSize = lnMaxSize;
			_lnDirectorySize = END_RECORD_SIZE;
			_IsCompressionStop = false;
		}

		/// <summary>
		/// Adds each file to the open archive under its entry name, then raises
		/// OnArchiveCompressionComplete (MediaFull when a file was left out for size) or, after a
		/// stop, OnArchiveCompressionStop. Returns the files not added, with their entry names.
		/// </summary>
		public Hashtable CompressFiles(Hashtable htFiles)
		{
			Hashtable htLeftFiles = new Hashtable();
			bool IsMediaFull = false;
			foreach (DictionaryEntry objFile in htFiles)
			{
				string strFilePath = (string) objFile.Key;
				if (_IsCompressionStop)
				{
					htLeftFiles.Add(strFilePath, objFile.Value);
					continue;
				}
				try
				{
					if (!AddEntry(strFilePath, (string) objFile.Value))
					{
						IsMediaFull = true;
						htLeftFiles.Add(strFilePath, objFile.Value);
						FireFileError(OnArchiveFileCompressedError, strFilePath, new ZipException(strFilePath
							+ " was left out: the archive would pass its maximum size.", ERROR_MEDIAFULL, null));
					}
					else if (_IsCompressionStop)
					{
						htLeftFiles.Add(strFilePath, objFile.Value);
					}
					else if (OnArchiveFileCompressed != null)
					{
						OnArchiveFileCompressed(this, new ArchiveFile(strFilePath));
					}
				}
				catch (Exception ex)
				{
					htLeftFiles.Add(strFilePath, objFile.Value);
					FireFileError(OnArchiveFileCompressedError, strFilePath, new ZipException("Could not compress "
						+ strFilePath + ": " + ex.Message, ERROR_FILE, ex));
				}
			}

			if (_IsCompressionStop)
			{
				if (OnArchiveCompressionStop != null)
				{
					OnArchiveCompressionStop(this, EventArgs.Empty);
				}
			}
			else if (OnArchiveCompressionComplete != null)
			{
				OnArchiveCompressionComplete(this, new CompressionStatusEventArgs(
					IsMediaFull ? ArchiveState.MediaFull : ArchiveState.Completed, _lnMaxSize - ArchiveSize()));
			}
			return htLeftFiles;
		}

		/// <summary>
		/// Compresses one file into the archive unless it would pass the maximum size. A file whose
		/// worst case (zlib's deflateBound) fits goes in at once; otherwise it is deflated once
		/// without output to learn its size.
		/// </summary>
		private bool AddEntry(string strFilePath, string strEntryName)
		{
			using (FileStream objSource = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				int iNameSize = Encoding.UTF8.GetByteCount(strEntryName);
				long lnSize = objSource.Length;
				long lnHeaders = LOCAL_HEADER_SIZE + CENTRAL_HEADER_SIZE + 2 * iNameSize;
				long lnBound = lnSize + (lnSize >> 12) + (lnSize >> 14) + (lnSize >> 25) + 13;
				if (ArchiveSize() + lnHeaders + lnBound > _lnMaxSize)
				{
					CountingStream objCounter = new CountingStream();
					using (DeflateStream objDeflate = new DeflateStream(objCounter, CompressionLevel.Optimal))
					{
						objSource.CopyTo(objDeflate, CompressionAgent.BUFFER_SIZE);
					}
					if (ArchiveSize() + lnHeaders + objCounter.Length > _lnMaxSize)
					{
						return false;
					}
					objSource.Position = 0;
				}

				ZipArchiveEntry objEntry = _objZipArchive.CreateEntry(strEntryName, CompressionLevel.Optimal);
				_lnDirectorySize += CENTRAL_HEADER_SIZE + iNameSize;
				using (Stream objTarget = objEntry.Open())
				{
					Copy(objSource, objTarget, true);
				}
			}
			return true;
		}

		/// <summary>
		/// The size the archive would have if it were closed now.
		/// </summary>
		private long ArchiveSize()
		{
			return _objArchiveStream.Length + _lnDirectorySize;
		}

		/// <summary>
		/// Writes the central directory and closes the archive file. Does nothing when no archive is open.
		/// </summary>
		public void CloseArchive()
		{
			if (_objZipArchive != null)
			{
				try
				{
					_objZipArchive.Dispose();
				}
				finally
				{
					_objArchiveStream.Dispose();
					_objZipArchive = null;
					_objArchiveStream = null;
				}
			}
		}

		/// <summary>
		/// Ends CompressFiles after the current chunk; the rest of the batch is returned as left out.
		/// </summary>
		public void StopArchiveCompression()
		{
			_IsCompressionStop = true;
		}

		/// <summary>
		/// Extracts each named entry of the zip archive strArchivePath to its target path (making the
		/// target's folder when missing), then raises
		/// OnArchiveDeCompressionComplete or, after a stop, OnArchiveDeCompressionStop.
		/// </summary>
		public void DeCompressSelectedFiles(string strArchivePath, Hashtable htFiles)
		{
			_IsDeCompressionStop = false;
			using (FileStream objArchiveStream = new FileStream(strArchivePath, FileMode.Open, FileAccess.Read, FileShare.Read))
			using (ZipArchive objZipArchive = new ZipArchive(objArchiveStream, ZipArchiveMode.Read, true))
			{
				foreach (DictionaryEntry objFile in htFiles)
				{
					if (_IsDeCompressionStop)
					{
						break;
					}
					string strEntryName = (string) objFile.Key;
					string strTargetPath = (string) objFile.Value;
					try
					{
						ZipArchiveEntry objEntry = objZipArchive.GetEntry(strEntryName);
						if (objEntry == null)
						{
							throw new FileNotFoundException("The archive has no entry " + strEntryName + ".", strEntryName);
						}
						if (Path.GetDirectoryName(strTargetPath).Length > 0)
						{
							Directory.CreateDirectory(Path.GetDirectoryName(strTargetPath));
						}
						using (Stream objSource = objEntry.Open())
						using (FileStream objTarget = new FileStream(strTargetPath, FileMode.Create, FileAccess.Write))
						{
							Copy(objSource, objTarget, false);
						}
						if (!_IsDeCompressionStop && OnArchiveFileDeCompressed != null)
						{
							OnArchiveFileDeCompressed(this, new ArchiveFile(strEntryName));
						}
					}
					catch (Exception ex)
					{
						FireFileError(OnArchiveFileDeCompressedError, strEntryName, new ZipException("Could not decompress "
							+ strEntryName + ": " + ex.Message, ERROR_FILE, ex));
					}
				}
			}

			if (_IsDeCompressionStop)
			{
				if (OnArchiveDeCompressionStop != null)
				{
					OnArchiveDeCompressionStop(this, EventArgs.Empty);
				}
			}
			else if (OnArchiveDeCompressionComplete != null)
			{
				OnArchiveDeCompressionComplete(this);
			}
		}

		/// <summary>
		/// Ends DeCompressSelectedFiles after the current chunk.
		/// </summary>
		public void StopArchiveDeCompression()
		{
			_IsDeCompressionStop = true;
		}

		private void FireFileError(ArchiveFileErrorDelegate dlgError, string strFileName, ZipException zex)
		{
			if (dlgError != null)
			{
				dlgError(this, new ArchiveFileError(strFileName, zex));
			}
		}

		/// <summary>
		/// Copies chunk by chunk, raising OnProgress after each one, until the end or a stop of
		/// the running compression or decompression.
		/// </summary>
		private void Copy(Stream objFrom, Stream objTo, bool IsCompression)
		{
			byte[] bytBuffer = new byte[CompressionAgent.BUFFER_SIZE];
			long lnDone = 0;
			int iRead;
			while (!(IsCompression ? _IsCompressionStop : _IsDeCompressionStop)
				&& (iRead = objFrom.Read(bytBuffer, 0, bytBuffer.Length)) > 0)
			{
				objTo.Write(bytBuffer, 0, iRead);
				lnDone += iRead;
				if (OnProgress != null)
				{
					OnProgress(this, new CodeProgress(lnDone));
				}
			}
		}

		/// <summary>
		/// A write-only stream that keeps only the count of bytes written to it.
		/// </summary>
		private class CountingStream : Stream
		{
			private long _lnLength = 0;

			public override bool CanRead { get { return false; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return true; } }
			public override long Length { get { return _lnLength; } }
			public override long Position { get { return _lnLength; } set { throw new NotSupportedException(); } }
			public override void Flush() { }
			public override int Read(byte[] bytBuffer, int iOffset, int iCount) { throw new NotSupportedException(); }
			public override long Seek(long lnOffset, SeekOrigin objOrigin) { throw new NotSupportedException(); }
			public override void SetLength(long lnLength) { throw new NotSupportedException(); }

			public override void Write(byte[] bytBuffer, int iOffset, int iCount)
			{
				_lnLength += iCount;
			}
		}
	}
}
