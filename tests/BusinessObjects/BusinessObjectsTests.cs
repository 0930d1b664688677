/*
 * Tests the client business objects against one temporary application data folder: the
 * configuration is saved encrypted and loaded back, the database creates, reads, updates and
 * deletes filters and ranks, the backup list persists across manager instances, the file watcher
 * honours exclusions, and the scanner matches file patterns. The xUnit collection fixture creates
 * the folder and a first-run configuration once for every test in the "BusinessObjects" collection
 * and deletes it when they have all finished. Each test works in its own subfolder from NewFolder,
 * while they all share the configuration file and the single-instance managers.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Xunit;

namespace Lorneno.Tests.BusinessObjects
{
	/// <summary>
	/// A temp application data folder with a first-run configuration in it, shared by the tests.
	/// </summary>
	public class BusinessObjectsFixture : IDisposable
	{
		/// <summary>
		/// Unique per fixture, since the GUID in "N" format is 32 hex digits with no separators.
		/// </summary>
		public string Root;

		public BusinessObjectsFixture()
		{
			Root = Path.Combine(Path.GetTempPath(), "lorneno-bo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Root);
			Helper.SetApplicationDataDirectory(Path.Combine(Root, "AppData"));
			ConfigurationManager.CreateDefaultConfiguration(Helper.GetConfigXMLPath());
		}

		public void Dispose()
		{
			// The recursive delete also removes the AppData folder and every test subfolder
			// beneath Root.
			Directory.Delete(Root, true);
		}

		/// <summary>
		/// Directory.CreateDirectory does nothing for an existing folder, so asking for the same
		/// name twice returns the same path.
		/// </summary>
		public string NewFolder(string strName)
		{
			string strPath = Path.Combine(Root, strName);
			Directory.CreateDirectory(strPath);
			return strPath;
		}
	}

	/// <summary>
	/// Tests in one xUnit collection share a single fixture instance and are not run in parallel
	/// with each other, which the shared configuration file and static managers rely on.
	/// </summary>
	[CollectionDefinition("BusinessObjects")]
	public class BusinessObjectsCollection : ICollectionFixture<BusinessObjectsFixture>
	{
	}

	[Collection("BusinessObjects")]
	public class BusinessObjectsTests
	{
		private BusinessObjectsFixture _Fixture;

		public BusinessObjectsTests(BusinessObjectsFixture objFixture)
		{
			_Fixture = objFixture;
		}

		/// <summary>
		/// The path is taken as Location computes it, so the assertion after Load compares against
		/// the same form.
		/// </summary>
		private static ConfigWatchLocation NewConfigWatchLocation(string strPath)
		{
			ConfigWatchLocation objWL = new ConfigWatchLocation();
			objWL.Path = new Location(strPath).Path;
			objWL.IncludeSubDirectories = true;
			return objWL;
		}

		[Fact]
		public void ConfigurationIsSavedEncryptedAndLoadedBack()
		{
			ConfigurationManager objCM = ConfigurationManager.CreateConfiguration();
			string strFolder = _Fixture.NewFolder("config");
			objCM.SetWatchLocationsConfiguration(new ConfigWatchLocation[] { NewConfigWatchLocation(strFolder) });
			objCM.Save();

			// The saved file cannot be parsed as XML, which is how the test sees that it was
			// written encrypted.
			Assert.Throws<XmlException>(() => new XmlDocument().LoadXml(File.ReadAllText(Helper.GetConfigXMLPath())));

			// Clearing the in-memory list means the assertion below can only pass if Load read the
			// folder back from the file.
			objCM.SetWatchLocationsConfiguration(new ConfigWatchLocation[0]);
			objCM.Load();
			Assert.Equal(new Location(strFolder).Path, objCM.GetWatchLocationsConfiguration()[0].Path);
			Assert.Equal("blowfish", objCM.GetEncryptionProviderConfiguration().ProviderName);

			// a configuration file that cannot be read fails the load instead of leaving what was held before
			File.WriteAllText(Helper.GetConfigXMLPath(), "not a configuration");
			Assert.Throws<ConfigurationLoadException>(() => objCM.Load());
			// Saves again so the file holds a readable configuration for the other tests that
			// share it.
			objCM.Save();
		}

		[Fact]
		public void DBManagerCreatesReadsUpdatesAndDeletesAFilter()
		{
			// Resetting first makes CreateInstance open this test's database file; the reset at
			// the end releases it for other tests.
			DBManager.ResetDbManager();
			DBManager objDB = DBManager.CreateInstance(Path.Combine(_Fixture.Root, "LornenoFile.gdb"), "LornenoFile", "SYSDBA", "masterkey");
			Filter objTxt = new Filter();
			objTxt.FilterID = "F1";
			objTxt.FilterName = "TXT";
			// The apostrophe is read back unchanged below, so the quote character is stored as
			// data.
			objTxt.Description = "it's text";
			objTxt.ArchivalJobID = "JOB1";
			objDB.Create(objTxt);
			Filter objDoc = new Filter();
			objDoc.FilterID = "F2";
			objDoc.FilterName = "doc";
			objDoc.Description = "";
			objDoc.ArchivalJobID = "JOB2";
			objDB.Create(objDoc);
			// a batch the database refuses is reported to the caller
			objDoc.Description = new string('x', 5000);
			Assert.Throws<DatabaseUpdateException>(delegate { objDB.BulkUpdateDataObjects(new DataObject[] { objDoc }); });

			// A Filter with only FilterID set serves as the key for Read.
			Filter objKey = new Filter();
			objKey.FilterID = "F1";
			Filter objRead = (Filter)objDB.Read(objKey);
			// Created as "TXT", read back as "txt": the stored filter name is lower-cased.
			Assert.Equal("txt", objRead.FilterName);
			Assert.Equal("it's text", objRead.Description);

			objRead.Description = "plain text";
			objDB.Update(objRead);
			// A fresh key each time, so no field left on the previous object affects the lookup.
			objKey = new Filter();
			objKey.FilterID = "F1";
			Assert.Equal("plain text", ((Filter)objDB.Read(objKey)).Description);

			Filter objSearch = new Filter();
			objSearch.ArchivalJobID = "JOB1";
			// Only F1 has JOB1 (F2 has JOB2), so an equality match on ArchivalJobID finds exactly
			// one row.
			DataObject[] arrFound = objDB.ReadRange(objSearch, "ArchivalJobID", QueryType.EQ, true);
			Assert.Single(arrFound);
			Assert.Equal("F1", ((Filter)arrFound[0]).FilterID);

			objDB.Delete(objRead);
			objKey = new Filter();
			objKey.FilterID = "F1";
			Assert.Null(objDB.Read(objKey));

			// a fraction is written the same under a culture whose decimal separator is a comma
			CultureInfo objCulture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Rank objRank = new Rank();
				objRank.RankID = "R1";
				// 2.5 is exact as a float, so the read-back value can be compared exactly; under
				// de-DE it would be formatted "2,5".
				objRank.RankValue = 2.5f;
				objDB.Create(objRank);
				Rank objRankKey = new Rank();
				objRankKey.RankID = "R1";
				Assert.Equal(2.5f, ((Rank)objDB.Read(objRankKey)).RankValue);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = objCulture;
			}
			DBManager.ResetDbManager();
		}

		[Fact]
		public void BackupListKeepsAddsUpdatesAndDeletesAcrossANewManager()
		{
			string strFolder = _Fixture.NewFolder("list");
			// Registers the folder as a watch location before any list manager is created.
			ConfigurationManager.CreateConfiguration().SetWatchLocationsConfiguration(new ConfigWatchLocation[] { NewConfigWatchLocation(strFolder) });
			string strKept = Path.Combine(strFolder, "kept.txt");
			string strGone = Path.Combine(strFolder, "gone.txt");
			File.WriteAllText(strKept, "one");
			File.WriteAllText(strGone, "two");

			LornenoListManager objLLM = NewLornenoListManager();
			LornenoFile objAF = new LornenoFile();
			objAF.ClientLocation = strKept;
			objLLM.AddLornenoFile(objAF);
			objAF = new LornenoFile();
			objAF.ClientLocation = strGone;
			objLLM.AddLornenoFile(objAF);

			objAF = objLLM.GetLornenoFileByPath(strKept);
			objAF.FileState = LornenoFileState.Arbussed;
			objLLM.UpdateLornenoFile(objAF);
			// The pause and the write time set a minute ahead make the file's timestamp differ
			// from the one it had when first added.
			Thread.Sleep(1100);
			File.AppendAllText(strKept, " and more");
			File.SetLastWriteTimeUtc(strKept, DateTime.UtcNow.AddMinutes(1));
			objAF = new LornenoFile();
			objAF.ClientLocation = strKept;
			// Adding the same path again after the change; after reload the entry must be
			// UnArbussed with the new size, 3 bytes of "one" plus 9 of " and more" = 12.
			objLLM.AddLornenoFile(objAF);
			objLLM.DeleteLornenoFile(objLLM.GetLornenoFileByPathByRef(strGone));

			// A new manager reads the list again, so the assertions check what was persisted, not
			// what was held in memory.
			objLLM = NewLornenoListManager();
			LornenoFile objKept = objLLM.GetLornenoFileByPath(strKept);
			Assert.NotNull(objKept);
			Assert.Equal(new FileInfo(strKept).Length, objKept.Size);
			Assert.Equal(LornenoFileState.UnArbussed, objKept.FileState);
			Assert.Null(objLLM.GetLornenoFileByPath(strGone));
		}

		/// <summary>
		/// The manager is a single instance; a new one is made as a new run of the program would.
		/// </summary>
		private static LornenoListManager NewLornenoListManager()
		{
			// Clears the private static instance field so the next call builds a new manager; if
			// the field is renamed, GetField returns null and this line throws
			// NullReferenceException.
			typeof(LornenoListManager).GetField("_objALM", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			return LornenoListManager.CreateLornenoListManager();
		}

		[Fact]
		public void WatchManagerReportsAFileCreatedInAWatchedFolderAndNoneInAnExcludedOne()
		{
			string strFolder = _Fixture.NewFolder("watch");
			string strExcluded = Path.Combine(strFolder, "skip");
			Directory.CreateDirectory(strExcluded);
			WatchLocation objWL = new WatchLocation(strFolder);
			objWL.IncludeSubDirectories = true;
			WatchInfo objWI = new WatchInfo(objWL);
			objWI.AddFilter(new Filter("txt"));
			// The configured exclusions are added as well, so the watch carries them along with
			// the test's own "skip" folder.
			foreach (ConfigWatchLocation objConfigWL in ConfigurationManager.CreateConfiguration().GetExcludedWatchLocationsConfiguration())
			{
				objWI.AddExcludedWatchLocation(new WatchLocation(objConfigWL.Path));
			}
			objWI.AddExcludedWatchLocation(new WatchLocation(strExcluded));
			objWI.AddNotifyFilter(NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite);
			objWI.AddChangeType(WatcherChangeTypes.Created | WatcherChangeTypes.Changed | WatcherChangeTypes.Deleted | WatcherChangeTypes.Renamed);
			objWI.AddAttribute(FileAttributes.Hidden | FileAttributes.System | FileAttributes.Temporary);

			// Watcher events arrive on other threads, so the list is synchronized.
			ArrayList arrCreated = ArrayList.Synchronized(new ArrayList());
			WatchManager objWM = new WatchManager();
			objWM.OnFileCreate += delegate(object sender, WatchEventArgs e) { arrCreated.Add(e.Path); };
			objWM.AddWatch(objWI);
			try
			{
				string strSkipped = Path.Combine(strExcluded, "skipped.txt");
				string strSeen = Path.Combine(strFolder, "seen.txt");
				File.WriteAllText(strSkipped, "x");
				File.WriteAllText(strSeen, "x");
				// Polls for up to 100 × 100 ms = 10 seconds for the created file to be reported.
				for (int i = 0; i < 100 && !arrCreated.Contains(strSeen); i++)
				{
					Thread.Sleep(100);
				}
				// The extra half second gives a late event for the skipped file time to arrive
				// before DoesNotContain is checked.
				Thread.Sleep(500);
				Assert.Contains(strSeen, arrCreated.ToArray());
				Assert.DoesNotContain(strSkipped, arrCreated.ToArray());
			}
			finally
			{
				// Removing the watchers stops them firing after the test ends.
				objWM.DeleteAllWatchers();
			}
		}

		[Fact]
		public void ScannerFindsTheFilesThatMatchItsPatterns()
		{
			string strFolder = _Fixture.NewFolder("scan");
			Directory.CreateDirectory(Path.Combine(strFolder, "sub"));
			File.WriteAllText(Path.Combine(strFolder, "a.txt"), "x");
			File.WriteAllText(Path.Combine(strFolder, "b.bin"), "x");
			File.WriteAllText(Path.Combine(strFolder, "sub", "c.TXT"), "x");
			Location objLocation = new Location(strFolder);
			objLocation.IncludeSubDirectories = true;

			ArrayList arrFound = ArrayList.Synchronized(new ArrayList());
			// The handler is kept in a variable so the same delegate can be removed; OnFileScan is
			// static, so a handler left attached would see other scanners' files.
			OnScanHandler objHandler = delegate(string strPath) { arrFound.Add(strPath); };
			Scanner.OnFileScan += objHandler;
			try
			{
				// The pattern "txt" must match "c.TXT" but not "b.bin", so matching ignores case.
				Scanner objScanner = new Scanner(new Location[] { objLocation }, new string[] { "txt" }, new Location[0], FileAttributes.Normal | FileAttributes.Archive | FileAttributes.ReadOnly, null);
				objScanner.Start();
				objScanner.WaitUntilDone();
			}
			finally
			{
				Scanner.OnFileScan -= objHandler;
			}
			// Sorted because the order in which the scanner reports files is not fixed.
			arrFound.Sort();
			Assert.Equal(new object[] { Path.Combine(strFolder, "a.txt"), Path.Combine(strFolder, "sub", "c.TXT") }, arrFound.ToArray());
		}
	}
}
