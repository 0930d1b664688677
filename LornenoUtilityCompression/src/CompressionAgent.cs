using System;
using System.IO;
using System.IO.Compression;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// Compresses and decompresses single files and byte arrays in gzip form, and hands out the
	/// archive provider. The provider name is checked without regard to case.
	/// </summary>
	public class CompressionAgent : IDisposable
	{
		/// <summary>
		/// Raised after each chunk; CompressedBytes counts the uncompressed bytes done so far.
		/// </summary>
		public delegate void ProgressBar(object sender, CodeProgress objCodeProgress);

		public event ProgressBar CompressionOnProgress;
		public event ProgressBar DeCompressionOnProgress;
		/// <summary>
		/// Not raised: a failed or stopped decompression throws DeCompressionException, which every
		/// caller catches and handles (RetrievalManager moves on to the next file there).
		/// </summary>
		public event ProgressBar DeCompressionOnError;

		/// <summary>
		/// The one provider: gzip for files and bytes, zip for archives.
		/// </summary>
		private const string PROVIDER_BUFFER = "Providerbuffer1";
		internal const int BUFFER_SIZE = 65536;
		private bool _IsDeCompressionStop = false;

		public CompressionAgent(string strProviderName)
		{
			CheckProvider(strProviderName);
		}

		/// <summary>
		/// Returns a new archive provider of the given name.
		/// </summary>
		public static ICompressionArchive GetArchiveProvider(string strProviderName)
		{
			CheckProvider(strProviderName);
			return new CompressionProvider();
		}

		private static void CheckProvider(string strProviderName)
		{
			if (!string.Equals(strProviderName, PROVIDER_BUFFER, StringComparison.OrdinalIgnoreCase))
			{
				throw new CompressionException("Compression provider '" + strProviderName + "' is not known.");
			}
		}

		/// <summary>
		/// Writes the gzip form of strSourceFile to strCompressedFile.
		/// </summary>
		public void CompressFile(string strSourceFile, string strCompressedFile)
		{
			try
			{
				using (FileStream objSource = new FileStream(strSourceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (FileStream objTarget = new FileStream(strCompressedFile, FileMode.Create, FileAccess.Write))
				using (GZipStream objZip = new GZipStream(objTarget, CompressionMode.Compress))
				{
					Copy(objSource, objZip, CompressionOnProgress, false);
				}
			}
			catch (Exception ex)
			{
				throw new CompressionException("Could not compress " + strSourceFile + ": " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Writes the content of the gzip file strCompressedFile to strTargetFile.
		/// Throws DeCompressionException on a failure or when StopDeCompression was called.
		/// </summary>
		public void DeCompressFile(string strCompressedFile, string strTargetFile)
		{
			_IsDeCompressionStop = false;
			try
			{
				using (FileStream objSource = new FileStream(strCompressedFile, FileMode.Open, FileAccess.Read, FileShare.Read))
				using (GZipStream objZip = new GZipStream(objSource, CompressionMode.Decompress))
				using (FileStream objTarget = new FileStream(strTargetFile, FileMode.Create, FileAccess.Write))
				{
					Copy(objZip, objTarget, DeCompressionOnProgress, true);
				}
			}
			catch (Exception ex)
			{
				throw new DeCompressionException("Could not decompress " + strCompressedFile + ": " + ex.Message, ex);
			}
			if (_IsDeCompressionStop)
			{
				throw new DeCompressionException("Decompression of " + strCompressedFile + " was stopped.");
			}
		}

		/// <summary>
		/// Sets bytOutput to the content of the gzip bytes bytInput.
		/// </summary>
		public void DeCompressBytes(byte[] bytInput, ref byte[] bytOutput)
		{
			try
			{
				using (GZipStream objZip = new GZipStream(new MemoryStream(bytInput), CompressionMode.Decompress))
				using (MemoryStream objTarget = new MemoryStream())
				{
					objZip.CopyTo(objTarget, BUFFER_SIZE);
					bytOutput = objTarget.ToArray();
				}
			}
			catch (Exception ex)
			{
				throw new DeCompressionException("Could not decompress the bytes: " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Ends the running DeCompressFile after its current chunk.
		/// </summary>
		public void StopDeCompression()
		{
			_IsDeCompressionStop = true;
		}

		/// <summary>
		/// Copies objFrom to objTo chunk by chunk, raising dlgProgress after each one, until the end
		/// or, when IsStoppable, a call of StopDeCompression.
		/// </summary>
		private void Copy(Stream objFrom, Stream objTo, ProgressBar dlgProgress, bool IsStoppable)
		{
			byte[] bytBuffer = new byte[BUFFER_SIZE];
			long lnDone = 0;
			int iRead;
			while (!(IsStoppable && _IsDeCompressionStop) && (iRead = objFrom.Read(bytBuffer, 0, bytBuffer.Length)) > 0)
			{
				objTo.Write(bytBuffer, 0, iRead);
				lnDone += iRead;
				if (dlgProgress != null)
				{
					dlgProgress(this, new CodeProgress(lnDone));
				}
			}
		}

		/// <summary>
		/// Drops every handler attached to the agent's events.
		/// </summary>
		public void Dispose()
		{
			CompressionOnProgress = null;
			DeCompressionOnProgress = null;
			DeCompressionOnError = null;
		}
	}
}
