using System;
using System.Collections;
using System.IO;
using Lorneno.Client;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Common;
using Xunit;
using ParkingResolver = Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ParkingResolver;

namespace Lorneno.Tests.ArchivalRestore
{
	/// <summary>
	/// A temp application data folder (its database is made on first use) and empty discs in the burner
	/// stand-in's drives R (CD-RW) and S (DVD-R), whose folders tests/app.config names.
	/// </summary>
	public class ArchivalRestoreFixture : IDisposable
	{
		public string Root;

		public ArchivalRestoreFixture()
		{
			Root = Path.Combine(Path.GetTempPath(), "lorneno-restore-" + Guid.NewGuid().ToString("N"));
			Helper.SetApplicationDataDirectory(Path.Combine(Root, "AppData"));
			DBManager.ResetDbManager();
			ArchivalJobManager.ResetCache();
		}

		public void Dispose()
		{
			ArchivalListManager.CreateArchivalListManager().Dispose();
			ArchivalJobManager.ResetCache();
			Directory.Delete(Root, true);
		}

		/// <summary>
		/// A source folder with a file and a file in a subfolder, of random bytes.
		/// </summary>
		public string NewSource(string strName)
		{
			string strPath = Path.Combine(Root, strName);
			Directory.CreateDirectory(Path.Combine(strPath, "sub"));
			Random objRandom = new Random();
			foreach (string strFile in new string[] { "a.txt", "sub/b.txt" })
			{
				byte[] arrBytes = new byte[5000];
				objRandom.NextBytes(arrBytes);
				File.WriteAllBytes(Path.Combine(strPath, strFile), arrBytes);
			}
			return strPath;
		}

		/// <summary>
		/// The folder that stands for the disc in the drive, emptied.
		/// </summary>
		public static string EmptyDisc(char cDrive)
		{
			string strDisc = Program.DiscFolder(cDrive + @":\");
			if (Directory.Exists(strDisc))
				Directory.Delete(strDisc, true);
			Directory.CreateDirectory(strDisc);
			return strDisc;
		}
	}

	public class ArchivalRestoreTests : IClassFixture<ArchivalRestoreFixture>
	{
		private ArchivalRestoreFixture _Fixture;

		public ArchivalRestoreTests(ArchivalRestoreFixture objFixture)
		{
			_Fixture = objFixture;
		}

		// The start's archive-job command defines the job; a job left uncompressed and unencrypted is then updated so.
		private static string DefineJob(MediaType eMediaType, string strDestination, string strSource, bool bCompressAndEncrypt)
		{
			string strJobID = Program.DefineArchivalJob(Guid.NewGuid().ToString(), eMediaType, strDestination, new string[] { strSource });
			ArchivalJobManager objAJM = new ArchivalJobManager();
			ArchivalJob objJob = objAJM.GetArchivalJob(strJobID);
			objJob.IsCompressionRequired = bCompressAndEncrypt;
			objJob.IsEncryptionRequired = bCompressAndEncrypt;
			objAJM.UpdateArchivalJob(objJob);
			return strJobID;
		}

		// A full archival as the start's archive command runs it.
		private static void Archive(string strJobID)
		{
			ArchivalOperation objOperation = new ArchivalOperation();
			objOperation.ArchivalJobID = strJobID;
			objOperation.ArchivalType = ArchivalType.Full;
			Program.RunArchivalJob(objOperation);
		}

		// Program.RunArchivalJob with the answer given to a disc to erase (the start never erases one).
		private static void Archive(string strJobID, MediaEraseWarningHandler dlgEraseWarning)
		{
			ArchivalJobManager.ResetCache();
			ArchivalJobManager objAJM = new ArchivalJobManager();
			Filter[] arrFilters = objAJM.GetFilters(strJobID);
			string[] arrExtensions = new string[arrFilters.Length];
			for (int i = 0; i < arrFilters.Length; i++)
				arrExtensions[i] = arrFilters[i].FilterName;
			PAEScanner objScanner = new PAEScanner(objAJM.GetSourceLocations(strJobID), arrExtensions,
				objAJM.GetExclusionLocationsByArchivalJob(strJobID), FileAttributes.Hidden | FileAttributes.System, null);
			objScanner.Start();
			objScanner.WaitUntilDone();
			ArchivalListManager.CreateArchivalListManager().AddArchivalFileWithValidationToBatchExecute(objScanner.GetScannedFiles(), strJobID, true);

			ArchivalManager objAM = new ArchivalManager();
			objAM.InitializeDelegates(delegate { return null; }, delegate { return false; }, dlgEraseWarning,
				delegate { return true; }, delegate { return false; }, delegate { return '\0'; }, null);
			ArchivalOperation objOperation = new ArchivalOperation();
			objOperation.ArchivalJobID = strJobID;
			objOperation.ArchivalType = ArchivalType.Full;
			objAM.EndArchiveJob(objAM.BeginArchiveJob(objOperation, null));
		}

		// Restores the job's archived files to their places through the start's archive-restore command.
		private static void Restore(string strJobID)
		{
			Assert.Equal(0, Program.ArchiveRestore(new ArchivalJobManager().GetArchivalJob(strJobID).Name, null));
		}

		// Archives the source, overwrites its files and restores them: they must come back as they were.
		private static void AssertArchiveAndRestoreGiveBackTheBytes(string strJobID, string strSource)
		{
			Archive(strJobID);
			string[] arrFiles = Directory.GetFiles(strSource, "*", SearchOption.AllDirectories);
			byte[][] arrBytes = Array.ConvertAll(arrFiles, File.ReadAllBytes);
			foreach (string strFile in arrFiles)
				File.WriteAllText(strFile, "changed");

			Restore(strJobID);

			for (int i = 0; i < arrFiles.Length; i++)
				Assert.Equal(arrBytes[i], File.ReadAllBytes(arrFiles[i]));
		}

		[Fact]
		public void AJobArchivedToTheCdStandInIsRestoredFromItFileByFile()
		{
			ArchivalRestoreFixture.EmptyDisc('R');
			string strSource = _Fixture.NewSource("cd-src");
			AssertArchiveAndRestoreGiveBackTheBytes(DefineJob(MediaType.MBACKARCHIVEDRIVE, @"R:\", strSource, false), strSource);
		}

		[Fact]
		public void ACompressedSetOnADiscIsFoundAndRestored()
		{
			// the compressed sets of a disc were kept under another key than the one they are looked up by
			ArchivalRestoreFixture.EmptyDisc('S');
			string strSource = _Fixture.NewSource("dvd-src");
			AssertArchiveAndRestoreGiveBackTheBytes(DefineJob(MediaType.MBACKARCHIVEDVDDRIVE, @"S:\", strSource, true), strSource);
		}

		[Fact]
		public void ACompressedAndEncryptedDiskArchiveRestoresTheOriginalBytesAndStays()
		{
			string strSource = _Fixture.NewSource("disk-src");
			string strDestination = Path.Combine(_Fixture.Root, "disk-dest");
			Directory.CreateDirectory(strDestination);
			string strJobID = DefineJob(MediaType.Hard, strDestination, strSource, true);
			AssertArchiveAndRestoreGiveBackTheBytes(strJobID, strSource);

			string strSet = new ArchivalJobManager().GetLastFullArchivalLocation(strJobID);
			string strArchive = Path.Combine(strSet, strJobID + "-0");
			Assert.True(File.Exists(strArchive));

			// a restore whose decryption, or decompression, cannot start fails and leaves the archive on the media
			Hashtable htBags = new Hashtable(), htInfos = new Hashtable();
			htBags[strArchive] = ((IndexFile)BinarySerializationHelper.Deserialize(Path.Combine(strSet, "Index.arb"))).ArchivalFiles;
			ArchivalJobHistoryInfo objInfo = new ArchivalJobHistoryInfo();
			objInfo.ArchivalJobID = strJobID;
			objInfo.ArchivalLocation = strSet;
			objInfo.ServerLocation = strArchive;
			objInfo.IsEncryptionRequired = true;
			objInfo.EncryptionProviderName = "unknown";
			htInfos[strArchive] = objInfo;
			Assert.Throws<RestorationException>(delegate { new Restorer().RestoreArchive(htBags, htInfos); });
			Assert.True(File.Exists(strArchive));
			objInfo.IsEncryptionRequired = false;
			objInfo.CompressionProviderName = "unknown";
			Assert.Throws<RestorationException>(delegate { new Restorer().RestoreArchive(htBags, htInfos); });
			Assert.True(File.Exists(strArchive));

			// with the media gone a restore fails without being reported complete, and the start's fails too
			Directory.Move(strDestination, strDestination + "-gone");
			Hashtable htHistories = new Hashtable();
			foreach (ArchivalFile objAF in (ArchivalFiles)htBags[strArchive])
				htHistories[objAF.ArchivalSetWriteTime] = objInfo;
			int iCompleted = 0;
			CompleteRestorationHandler dlgCompleted = delegate { iCompleted++; };
			Restorer.OnCompleteRestoration += dlgCompleted;
			Restorer objRestorer = new Restorer();
			IAsyncResult objResult = objRestorer.BeginRestoreNow((ArchivalFiles)htBags[strArchive], htHistories, null);
			objResult.AsyncWaitHandle.WaitOne();
			Assert.Throws<MediaNotFoundException>(delegate { objRestorer.RestoreNowCallBack(objResult); });
			Restorer.OnCompleteRestoration -= dlgCompleted;
			Assert.Equal(0, iCompleted);
			Assert.Equal(1, Program.ArchiveRestore(new ArchivalJobManager().GetArchivalJob(strJobID).Name, null));
		}

		[Fact]
		public void AFileWhoseEncryptedCopyWillNotDecryptLeavesTheUsersFileInPlace()
		{
			string strSource = _Fixture.NewSource("encrypted-src");
			string strDestination = Path.Combine(_Fixture.Root, "encrypted-dest");
			Directory.CreateDirectory(strDestination);
			string strJobID = DefineJob(MediaType.Hard, strDestination, strSource, false);
			ArchivalJobManager objAJM = new ArchivalJobManager();
			ArchivalJob objJob = objAJM.GetArchivalJob(strJobID);
			objJob.IsEncryptionRequired = true;
			objAJM.UpdateArchivalJob(objJob);
			Archive(strJobID);
			string strFile = Path.Combine(strSource, "a.txt");
			File.WriteAllText(strFile, "changed");
			foreach (string strArchived in Directory.GetFiles(new ArchivalJobManager().GetLastFullArchivalLocation(strJobID), "*", SearchOption.AllDirectories))
				if (!strArchived.EndsWith(".arb"))
					File.WriteAllText(strArchived, "not a cipher text of any file");

			Program.ArchiveRestore(objJob.Name, null);

			Assert.Equal("changed", File.ReadAllText(strFile));
		}

		[Fact]
		public void ARewritableDiscThatIsNotBlankIsErasedWhenTheUserAgrees()
		{
			string strDisc = ArchivalRestoreFixture.EmptyDisc('R');
			File.WriteAllText(Path.Combine(strDisc, "old.txt"), "an earlier burn");
			string strJobID = DefineJob(MediaType.MBACKARCHIVEDRIVE, @"R:\", _Fixture.NewSource("erase-src"), false);
			MediaEraseWarningEventArgs objAsked = null;

			Archive(strJobID, delegate(object sender, MediaEraseWarningEventArgs e) { objAsked = e; return OverwriteOperation.Overwrite; });

			Assert.NotNull(objAsked);
			Assert.Equal(@"R:\", objAsked.ArchivalMedia.MediaPath);
			Assert.False(File.Exists(Path.Combine(strDisc, "old.txt")));
			Assert.Single(Directory.GetFiles(strDisc, "*.arb"));
		}

		[Fact]
		public void AnExcludedExtensionIsNotOfferedAsAFilterToAdd()
		{
			// ParkingResolver never loaded the job's exclusion filters
			string strSource = _Fixture.NewSource("filter-src");
			string strJobID = DefineJob(MediaType.Hard, Path.Combine(_Fixture.Root, "filter-dest"), strSource, false);
			ExclusionFilter objExcluded = new ExclusionFilter("bak");
			objExcluded.FilterID = Guid.NewGuid().ToString();
			objExcluded.ArchivalJobID = strJobID;
			new ArchivalJobManager().AddExclusionFilter(objExcluded);
			ArchivalFiles objFiles = new ArchivalFiles();
			foreach (string strName in new string[] { "x.bak", "y.odd" })
			{
				ArchivalFile objAF = new ArchivalFile();
				objAF.ArchivalFileID = Guid.NewGuid().ToString();
				objAF.ArchivalJobID = strJobID;
				objAF.Name = strName;
				objAF.ClientLocation = Path.Combine(strSource, strName);
				objAF.Reserved0 = (strSource.Length + 1) + ";True";
				objFiles.Add(objAF);
			}

			ParkingResolver objResolver = new ParkingResolver(objFiles);

			Assert.Equal(new string[] { "odd" }, (string[])objResolver.GetAllowedFilters().ToArray(typeof(string)));
		}
	}
}
