using System;
using System.Collections;
using System.IO;
using System.Text;
using Lorneno.Utility.Compression;
using Lorneno.Utility.Compression.ZipNewProvider.Zip;
using Xunit;

namespace Lorneno.Tests.Compression
{
	public class CompressionTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own folder.
		/// </summary>
		private string _strFolder = Path.Combine(Path.GetTempPath(), "lorneno-compression-" + Guid.NewGuid().ToString("N"));

		public CompressionTests()
		{
			Directory.CreateDirectory(_strFolder);
		}

		public void Dispose()
		{
			Directory.Delete(_strFolder, true);
		}

		private string WriteFile(string strName, byte[] bytContent)
		{
			string strPath = Path.Combine(_strFolder, strName);
			File.WriteAllBytes(strPath, bytContent);
			return strPath;
		}

		private static byte[] RandomBytes(int iSize, int iSeed)
		{
			byte[] bytContent = new byte[iSize];
			new Random(iSeed).NextBytes(bytContent);
			return bytContent;
		}

		private static byte[] TextBytes(int iSize)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; sb.Length < iSize; i++)
			{
				// The text repeats every 97 lines, so it compresses well. The size check below
				// relies on that.
				sb.Append("line ").Append(i % 97).Append(" of the backup list\n");
			}
			// This cuts the text to exactly iSize bytes.
			return Encoding.ASCII.GetBytes(sb.ToString(0, iSize));
		}

		[Fact]
		public void CompressedFileDeCompressesToItsBytes()
		{
			byte[] bytContent = TextBytes(200000);
			string strSource = WriteFile("source.txt", bytContent);
			string strCompressed = Path.Combine(_strFolder, "source.gz");
			string strRestored = Path.Combine(_strFolder, "restored.txt");
			long lnLastProgress = 0;

			CompressionAgent objAgent = new CompressionAgent("Providerbuffer1");
			objAgent.CompressionOnProgress += delegate(object sender, CodeProgress e) { lnLastProgress = e.CompressedBytes; };
			objAgent.CompressFile(strSource, strCompressed);
			objAgent.DeCompressFile(strCompressed, strRestored);

			// The compressed file must be under a tenth of the input, which is 20000 bytes for
			// 200000.
			Assert.True(new FileInfo(strCompressed).Length < bytContent.Length / 10);
			// The last progress report covers every input byte.
			Assert.Equal(bytContent.Length, lnLastProgress);
			Assert.Equal(bytContent, File.ReadAllBytes(strRestored));
		}

		[Fact]
		public void DeCompressBytesGivesBackCompressedContent()
		{
			byte[] bytContent = TextBytes(50000);
			string strCompressed = Path.Combine(_strFolder, "list.gz");
			// Provider names match without regard to case.
			CompressionAgent objAgent = new CompressionAgent("PROVIDERBUFFER1");
			objAgent.CompressFile(WriteFile("list.bin", bytContent), strCompressed);

			byte[] bytOutput = null;
			objAgent.DeCompressBytes(File.ReadAllBytes(strCompressed), ref bytOutput);

			Assert.Equal(bytContent, bytOutput);
		}

		[Fact]
		public void UnknownProviderFailsWithCompressionException()
		{
			Assert.Throws<CompressionException>(() => new CompressionAgent("NoSuchProvider"));
			Assert.Throws<CompressionException>(() => CompressionAgent.GetArchiveProvider("NoSuchProvider"));
		}

		[Fact]
		public void ArchiveWithMaximumSizeLeavesOutWhatDoesNotFit()
		{
			const long lnMaxSize = 100000;
			Hashtable htContents = new Hashtable();
			htContents["ID-A"] = RandomBytes(30000, 1);
			// Random bytes barely compress, so 200000 of them cannot fit the 100000-byte limit. A
			// (30000) and C (5000) fit, and the repetitive text of D shrinks enough to fit.
			htContents["ID-B"] = RandomBytes(200000, 2);
			htContents["ID-C"] = RandomBytes(5000, 3);
			htContents["ID-D"] = TextBytes(300000);
			Hashtable htFiles = new Hashtable();
			foreach (DictionaryEntry objEntry in htContents)
			{
				// The table is keyed by source path with the ID as its value, and the table of
				// files left out uses the same keys.
				htFiles.Add(WriteFile((string) objEntry.Key + ".src", (byte[]) objEntry.Value), objEntry.Key);
			}
			string strArchive = Path.Combine(_strFolder, "job-0");
			ArrayList arrCompressed = new ArrayList();
			ArrayList arrErrors = new ArrayList();
			CompressionStatusEventArgs objStatus = null;

			ICompressionArchive objArchive = CompressionAgent.GetArchiveProvider("ProviderBuffer1");
			objArchive.OnArchiveFileCompressed += delegate(ICompressionArchive sender, ArchiveFile e) { arrCompressed.Add(e.FileName); };
			objArchive.OnArchiveFileCompressedError += delegate(ICompressionArchive sender, ArchiveFileError e) { arrErrors.Add(e); };
			objArchive.OnArchiveCompressionComplete += delegate(ICompressionArchive sender, CompressionStatusEventArgs e) { objStatus = e; };
			objArchive.CreateArchive(strArchive, lnMaxSize);
			Hashtable htLeft = objArchive.CompressFiles(htFiles);
			objArchive.CloseArchive();

			string strLeftOut = Path.Combine(_strFolder, "ID-B.src");
			Assert.Equal(new string[] { strLeftOut }, new ArrayList(htLeft.Keys).ToArray(typeof(string)));
			ArchiveFileError objError = Assert.Single(arrErrors.ToArray(typeof(ArchiveFileError)) as ArchiveFileError[]);
			Assert.Equal(strLeftOut, objError.FileName);
			Assert.Equal("1044", ((ZipException) objError.OccuredException).ErrorCode);
			Assert.Equal(ArchiveState.MediaFull, objStatus.ArchiveState);
			Assert.Equal(3, arrCompressed.Count);
			// SpaceLeft is the maximum size less the final length of the archive on disk.
			Assert.Equal(lnMaxSize - new FileInfo(strArchive).Length, objStatus.SpaceLeft);

			Hashtable htTargets = new Hashtable();
			foreach (string strID in new string[] { "ID-A", "ID-C", "ID-D" })
			{
				// Targets are keyed by ID. The "restored" folder is not made here, so
				// decompression has to create it.
				htTargets.Add(strID, Path.Combine(_strFolder, "restored", "0." + strID));
			}
			ArrayList arrDeCompressed = new ArrayList();
			objArchive.OnArchiveFileDeCompressed += delegate(ICompressionArchive sender, ArchiveFile e) { arrDeCompressed.Add(e.FileName); };
			objArchive.DeCompressSelectedFiles(strArchive, htTargets);

			Assert.Equal(3, arrDeCompressed.Count);
			foreach (DictionaryEntry objTarget in htTargets)
			{
				Assert.Equal((byte[]) htContents[objTarget.Key], File.ReadAllBytes((string) objTarget.Value));
			}
		}
	}
}
