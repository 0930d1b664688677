using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using Lorneno.Utility.Encryption;
using Xunit;

namespace Lorneno.Tests.Encryption
{
	/// <summary>
	/// FileCryptographer with the providers of tests/app.config (chunk size 1000 bytes).
	/// </summary>
	public class FileCryptographerTests : IDisposable
	{
		private readonly string _strFolder = Path.Combine(Path.GetTempPath(), "lorneno-enc-" + Guid.NewGuid().ToString("N"));

		public FileCryptographerTests()
		{
			Directory.CreateDirectory(_strFolder);
		}

		public void Dispose()
		{
			Directory.Delete(_strFolder, true);
		}

		private string WriteFile(string strName, int iLength)
		{
			byte[] arrData = new byte[iLength];
			// Seeding with the length gives the same bytes for the same length on every run.
			new Random(iLength).NextBytes(arrData);
			string strPath = Path.Combine(_strFolder, strName);
			File.WriteAllBytes(strPath, arrData);
			return strPath;
		}

		[Theory]
		[InlineData("blowfish", 3500, 4)]
		[InlineData("blowfish", 0, 0)]
		[InlineData("rijndael", 3500, 4)]
		public void EncryptThenDecryptGivesBackTheBytes(string strProvider, int iLength, int iChunks)
		{
			string strSource = WriteFile("plain", iLength);
			string strEncrypted = Path.Combine(_strFolder, "plain.enc");
			string strDecrypted = Path.Combine(_strFolder, "plain.dec");
			FileCryptographer objCryptographer = new FileCryptographer();
			objCryptographer.CreateCryptographer(strProvider);

			objCryptographer.EncryptFile(strSource, strEncrypted);
			objCryptographer.DecryptFile(strEncrypted, strDecrypted);

			byte[] arrEncrypted = File.ReadAllBytes(strEncrypted);
			if (iChunks > 0)
				Assert.Equal(new byte[] { 0, 0, 0, (byte)iChunks }, new ArraySegment<byte>(arrEncrypted, 0, 4));
			else
				Assert.Empty(arrEncrypted);
			Assert.Equal(File.ReadAllBytes(strSource), File.ReadAllBytes(strDecrypted));
		}

		[Fact]
		public void UnknownProviderFailsWithCryptographerNotCreated()
		{
			FileCryptographyException ex = Assert.Throws<FileCryptographyException>(() => new FileCryptographer().CreateCryptographer("nosuchprovider"));
			Assert.Equal(FileCryptographyExceptionCode.CryptographerNotCreated, ex.ErrorCode);
		}

		[Fact]
		public void EncryptFilesReportsTheMissingFileAndEncryptsTheOthers()
		{
			Hashtable htFiles = new Hashtable();
			string strMissing = Path.Combine(_strFolder, "missing");
			htFiles.Add(WriteFile("a", 2500), Path.Combine(_strFolder, "a.enc"));
			htFiles.Add(strMissing, Path.Combine(_strFolder, "missing.enc"));
			htFiles.Add(WriteFile("b", 10), Path.Combine(_strFolder, "b.enc"));
			ArrayList alErrors = new ArrayList();
			FileCryptographer objCryptographer = new FileCryptographer();
			objCryptographer.CreateCryptographer("blowfish");
			// Events are raised synchronously, so alErrors is filled by the time EncryptFiles
			// returns.
			objCryptographer.IsSyncEvents = true;
			objCryptographer.OnFileEncryptionError += delegate(FileCryptographer sender, FileError e) { alErrors.Add(e); };

			Hashtable htEncrypted = objCryptographer.EncryptFiles(htFiles);

			FileError objError = Assert.Single(alErrors.ToArray()) as FileError;
			Assert.Equal(strMissing, objError.FileName);
			Assert.Equal(FileCryptographyExceptionCode.FileNotFoundException, ((FileCryptographyException)objError.ExceptionOccured).ErrorCode);
			// Only the two existing files come back, because the missing one does not stop the
			// others.
			Assert.Equal(2, htEncrypted.Count);
			Assert.True(File.Exists(Path.Combine(_strFolder, "a.enc")) && File.Exists(Path.Combine(_strFolder, "b.enc")));
			Assert.False(File.Exists(Path.Combine(_strFolder, "missing.enc")));
		}

		[Fact]
		public void FullDiskIsReportedAsDiskSpaceFull()
		{
			// A link to /dev/full: every write fails with ENOSPC, and the cleanup deletes only the link.
			// 5000 bytes fill the output stream's buffer, so a chunk's Write itself meets the full disk.
			string strEncrypted = Path.Combine(_strFolder, "plain.enc");
			string strFull = Path.Combine(_strFolder, "full.dec");
			// This needs the ln command and /dev/full, so the test runs only where both exist.
			Process.Start("ln", "-s /dev/full " + strFull).WaitForExit();
			FileCryptographer objCryptographer = new FileCryptographer();
			objCryptographer.CreateCryptographer("blowfish");
			// The encrypted file is written to the normal folder, and only the decrypt target is
			// full.
			objCryptographer.EncryptFile(WriteFile("plain", 5000), strEncrypted);

			FileCryptographyException ex = Assert.Throws<FileCryptographyException>(() => objCryptographer.DecryptFile(strEncrypted, strFull));

			Assert.Equal(FileCryptographyExceptionCode.DiskSpaceFull, ex.ErrorCode);
		}
	}
}
