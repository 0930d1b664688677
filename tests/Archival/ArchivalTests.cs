/*
 * Runs the archival engine end to end against a throwaway application data folder. A shared
 * fixture points the application at a fresh temp folder and rebuilds the shared list manager and
 * job cache. Each test defines a job through Program, runs it, and then checks the database, the
 * set folders written to the destination, their Index.arb and the archival log. Tests in one class
 * share one fixture and so share its database. The scheduler test waits on a real timer for up to
 * seventy seconds.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using Lorneno.Client;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Common;
using Lorneno.Utility.Compression;
using Lorneno.Utility.Encryption;
using Xunit;

// The archival and business-object tests share the process-wide DBManager and application data folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lorneno.Tests.Archival
{
	/// <summary>
	/// A temp application data folder, whose database the schema script creates on first use.
	/// </summary>
	public class ArchivalFixture : IDisposable
	{
		/// <summary>
		/// Unique to each fixture, a temp path plus a dashless GUID, so runs never reuse an earlier
		/// folder; Dispose deletes it recursively, including AppData and its database.
		/// </summary>
		public string Root;

		public ArchivalFixture()
		{
			Root = Path.Combine(Path.GetTempPath(), "lorneno-pae-" + Guid.NewGuid().ToString("N"));
			// The application data folder has to be set first, so that the list manager recreated
			// below opens the database in this folder.
			Helper.SetApplicationDataDirectory(Path.Combine(Root, "AppData"));
			// the list manager is shared and keeps the database it was made on: it is made again on this one
			ArchivalListManager.CreateArchivalListManager().Dispose();
			// Clears the job cache so that no job cached under another fixture's database is seen
			// here.
			ArchivalJobManager.ResetCache();
		}

		public void Dispose()
		{
			// Disposes the shared list manager and clears the cache before the folder is deleted,
			// so neither is left tied to the removed database.
			ArchivalListManager.CreateArchivalListManager().Dispose();
			ArchivalJobManager.ResetCache();
			Directory.Delete(Root, true);
		}

		/// <summary>
		/// Each file's text is its own name plus the folder name, so files from different folders
		/// differ in content. For example, NewFolder("x", "a.txt") writes "a.txt of x". An existing
		/// folder is reused, and a same-named file in it is overwritten.
		/// </summary>
		public string NewFolder(string strName, params string[] arrFiles)
		{
			string strPath = Path.Combine(Root, strName);
			Directory.CreateDirectory(strPath);
			foreach (string strFile in arrFiles)
				File.WriteAllText(Path.Combine(strPath, strFile), strFile + " of " + strName);
			return strPath;
		}
	}

	public class ArchivalTests : IClassFixture<ArchivalFixture>
	{
		private ArchivalFixture _Fixture;

		public ArchivalTests(ArchivalFixture objFixture)
		{
			_Fixture = objFixture;
		}

		// A job on the defaults ArchivalConfigurationManager gives, as the start's archive-job command defines it.
		private static string DefineJob(string strName, MediaType eMediaType, string strDestination, string strSource)
		{
			// Wraps the single source in an array, because DefineArchivalJob takes a list of
			// source folders.
			return Program.DefineArchivalJob(strName, eMediaType, strDestination, new string[] { strSource });
		}

		// Scans the job's sources into the archival list and runs it, as the start's archive command does.
		private static void Archive(string strJobID, ArchivalType eType)
		{
			ArchivalOperation objOperation = new ArchivalOperation();
			objOperation.ArchivalJobID = strJobID;
			objOperation.ArchivalType = eType;
			Program.RunArchivalJob(objOperation);
		}

		private static IndexFile ReadIndex(string strSetFolder)
		{
			// Every set folder holds a binary-serialized IndexFile named Index.arb, which lists
			// the files of that set.
			return (IndexFile)BinarySerializationHelper.Deserialize(Path.Combine(strSetFolder, "Index.arb"));
		}

		[Fact]
		public void SchemaScriptMakesADatabaseThatKeepsAJobWithItsMediaAndSources()
		{
			string strSource = _Fixture.NewFolder("keep-src");
			string strJobID = DefineJob("keep", MediaType.NetworkDrive, "/mnt/share", strSource);

			// Clears the cache so that the job read below comes back through the database.
			ArchivalJobManager.ResetCache();
			ArchivalJobManager objAJM = new ArchivalJobManager();
			ArchivalJob objJob = objAJM.GetArchivalJob(strJobID);
			Assert.Equal("keep", objJob.Name);
			Assert.True(objJob.IsCompressionRequired && objJob.IsEncryptionRequired);
			Assert.Equal("blowfish1", objJob.EncryptionProvider);
			ArchivalMedia objMedia = objAJM.GetArchivalMedia(objJob.ArchivalMediaID);
			Assert.Equal(MediaType.NetworkDrive, objMedia.ArchivalMediaType);
			Assert.Equal("/mnt/share", objMedia.MediaPath);
			Location[] arrSources = objAJM.GetSourceLocations(strJobID);
			Assert.Single(arrSources);
			// The source is stored with a trailing separator, for example ".../keep-src" comes
			// back as ".../keep-src/".
			Assert.Equal(strSource + Path.DirectorySeparatorChar, arrSources[0].Path);
			Assert.True(arrSources[0].IncludeSubDirectories);

			// filters that the database refuses fail the call and leave the job's filters as they are
			Filter[] arrFilters = objAJM.GetFilters(strJobID);
			Assert.NotEmpty(arrFilters);
			// Adding one of the job's own filters again gives the duplicate that the database
			// refuses.
			Filters objAgain = new Filters();
			objAgain.Add(arrFilters[0]);
			Assert.Throws<ArchivalJobManagerException>(delegate { objAJM.AddFilters(objAgain); });
			// The unchanged count shows that the failed add wrote nothing.
			Assert.Equal(arrFilters.Length, objAJM.GetFilters(strJobID).Length);
		}

		[Fact]
		public void FullRunWritesTheSetWithItsIndexCompressedAndEncrypted()
		{
			// The default filters are expected to take the two .txt files and leave skipped.bin
			// out, which the index count of 2 checks below.
			string strSource = _Fixture.NewFolder("full-src", "a.txt", "b.txt", "skipped.bin");
			string strDestination = _Fixture.NewFolder("full-dest");
			string strJobID = DefineJob("full", MediaType.Hard, strDestination, strSource);

			Archive(strJobID, ArchivalType.Full);

			ArchivalJobHistory objHistory = new ArchivalJobManager().GetLastFullArchivalJobHistory(strJobID);
			// One full run makes one set folder under the destination, and the history records
			// that folder.
			string[] arrSets = Directory.GetDirectories(strDestination);
			Assert.Single(arrSets);
			Assert.Equal(arrSets[0], objHistory.ArchivalLocation);
			// the set: its index and one archive, compressed then encrypted
			string strArchive = Path.Combine(arrSets[0], strJobID + "-0");
			// The set holds exactly two files: Index.arb and the archive named by the job ID plus
			// "-0".
			Assert.Equal(2, Directory.GetFiles(arrSets[0]).Length);
			Assert.True(File.Exists(strArchive));
			IndexFile objIndex = ReadIndex(arrSets[0]);
			Assert.Equal(2, objIndex.ArchivalFiles.Count);

			string strZip = Path.Combine(_Fixture.Root, "full.zip");
			FileCryptographer objCryptographer = new FileCryptographer();
			// The archive is undone in reverse order. It is decrypted with the provider the job
			// was defined with, then decompressed with "ProviderBuffer1".
			objCryptographer.CreateCryptographer("blowfish1");
			objCryptographer.DecryptFile(strArchive, strZip);
			// Each ArchivalFileID maps to a ".restored" path beside the original, so the source
			// stays untouched for the comparison below.
			Hashtable htEntries = new Hashtable();
			foreach (ArchivalFile objAF in objIndex.ArchivalFiles)
				htEntries[objAF.ArchivalFileID] = objAF.ClientLocation + ".restored";
			CompressionAgent.GetArchiveProvider("ProviderBuffer1").DeCompressSelectedFiles(strZip, htEntries);
			foreach (ArchivalFile objAF in objIndex.ArchivalFiles)
				Assert.Equal(File.ReadAllText(objAF.ClientLocation), File.ReadAllText(objAF.ClientLocation + ".restored"));

			// what the run wrote is recorded: the files are archived in that set
			ArchivalFiles objListed = ArchivalListManager.CreateArchivalListManager().GetAllArchivalFiles();
			// The list is looked up by its ClientLocation column, using the full path of a.txt.
			ArchivalFile objA = (ArchivalFile)objListed["ClientLocation", Path.Combine(strSource, "a.txt")];
			Assert.Equal(ArchivalFileState.Archived, objA.FileState);
			// The file's set write time matches the history's, which ties the file to this run's
			// set.
			Assert.Equal(objHistory.ArchivalSetWriteTime, objA.ArchivalSetWriteTime);
		}

		[Fact]
		public void IncrementalRunArchivesOnlyTheFileThatChanged()
		{
			string strSource = _Fixture.NewFolder("inc-src", "a.txt", "b.txt", "c.txt");
			string strDestination = _Fixture.NewFolder("inc-dest");
			// a network share: on Linux a mounted folder
			string strJobID = DefineJob("inc", MediaType.NetworkDrive, strDestination, strSource);
			// The full run comes first, so the incremental run has a base to compare against.
			Archive(strJobID, ArchivalType.Full);

			// Only b.txt changes, so only b.txt is expected in the incremental set.
			File.AppendAllText(Path.Combine(strSource, "b.txt"), ", changed");
			Archive(strJobID, ArchivalType.Incremental);

			ArchivalJobManager objAJM = new ArchivalJobManager();
			ArchivalJobHistory[] arrIncrementals = objAJM.GetArchivalJobHistory(strJobID, ArchivalType.Incremental);
			Assert.Single(arrIncrementals);
			IndexFile objIndex = ReadIndex(arrIncrementals[0].ArchivalLocation);
			Assert.Equal(ArchivalType.Incremental, objIndex.ArchivalType);
			Assert.Single(objIndex.ArchivalFiles);
			foreach (ArchivalFile objAF in objIndex.ArchivalFiles)
				Assert.Equal(Path.Combine(strSource, "b.txt"), objAF.ClientLocation);
			// the incremental set sits in the full set, whose index now names it
			string strFullSet = objAJM.GetLastFullArchivalLocation(strJobID);
			Assert.Equal(strFullSet, Path.GetDirectoryName(arrIncrementals[0].ArchivalLocation));
			// The full set's index names incremental sets by folder name only, not by full path.
			Assert.Equal(new string[] { Path.GetFileName(arrIncrementals[0].ArchivalLocation) }, ReadIndex(strFullSet).IncrementalLocations);
		}

		[Fact]
		public void ValidatingSourcesKeepsAReadableFolderAndDropsOneThatIsGone()
		{
			string strKept = _Fixture.NewFolder("valid-kept");
			string strJobID = DefineJob("valid", MediaType.Hard, _Fixture.NewFolder("valid-dest"), strKept);
			// The second source is added directly, with a fresh ID, to the job defined above.
			SourceLocation objGone = new SourceLocation();
			objGone.SourceLocationID = Guid.NewGuid().ToString();
			objGone.ArchivalJobID = strJobID;
			// The name contains a dot on purpose, for the separator rule described below.
			objGone.Path = _Fixture.NewFolder("valid-gone.2");
			new ArchivalJobManager().AddSourceLocation(objGone);
			// a folder beside a source whose name begins with the source's is not inside it (a name with a
			// dot is kept without a trailing separator)
			ArchivalJobManager.ResetCache();
			// A path inside the source matches, while "valid-gone.2-sibling" shares the prefix but
			// must not match.
			Assert.NotNull(new ArchivalJobManager().ContainsSourceLocations(Path.Combine(objGone.Path, "a.txt")));
			Assert.Null(new ArchivalJobManager().ContainsSourceLocations(objGone.Path + "-sibling"));
			// Deleting the folder makes this source unreadable before validation runs.
			Directory.Delete(objGone.Path);

			ArchivalJobManager.ResetCache();
			// Validation returns the locations it drops. The read after it shows that the dropped
			// one is also gone from the job.
			ArrayList alInvalid = new ArchivalJobManager().ValidateSourceLocations();

			Assert.Single(alInvalid);
			Assert.Equal(objGone.Path, ((Location)alInvalid[0]).Path);
			ArchivalJobManager.ResetCache();
			Location[] arrSources = new ArchivalJobManager().GetSourceLocations(strJobID);
			Assert.Single(arrSources);
			Assert.Equal(strKept + Path.DirectorySeparatorChar, arrSources[0].Path);
		}

		[Fact]
		public void ArchivalLogHoldsTheRunsStartAndEnd()
		{
			// The cut-off sits one second back to allow for clock resolution. It filters out log
			// entries from earlier tests that share this fixture's database.
			DateTime dtBefore = DateTime.UtcNow.AddSeconds(-1);
			string strJobID = DefineJob("log", MediaType.Hard, _Fixture.NewFolder("log-dest"), _Fixture.NewFolder("log-src", "a.txt"));
			Archive(strJobID, ArchivalType.Full);

			System.Collections.Generic.List<string> alEvents = new System.Collections.Generic.List<string>();
			foreach (LogEntry objEntry in new ArchivalConfigurationManager().GetLogEntries())
				if (objEntry.LogEntryTime >= dtBefore)
					alEvents.Add(objEntry.Event);
			Assert.Contains("Preparing Started", alEvents);
			Assert.Contains("Writing Finished", alEvents);
		}

		[Fact]
		public void SchedulerRaisesTheFullArchivalTimeWhenDueAndArmsTheNextOne()
		{
			string strJobID = DefineJob("scheduled", MediaType.Hard, _Fixture.NewFolder("sched-dest"), _Fixture.NewFolder("sched-src"));
			// due at the next whole minute, every day
			DateTime dtDue = DateTime.Now.AddMinutes(1);
			// The due time is the next whole minute, from just over 0 to 60 seconds ahead. For
			// example, 10:41:37 plus one minute is 10:42:37, which truncates to 10:42:00.
			dtDue = new DateTime(dtDue.Year, dtDue.Month, dtDue.Day, dtDue.Hour, dtDue.Minute, 0);
			ArchivalJobManager objAJM = new ArchivalJobManager();
			FullRecurrencePattern objPattern = objAJM.GetRecurrencePattern(strJobID);
			objPattern.RecurrencePatternType = RecurrencPatternType.Daily;
			objPattern.Hours = dtDue.Hour;
			objPattern.Minutes = dtDue.Minute;
			objAJM.UpdateRecurrencePattern(objPattern);

			ArchivalOperation objRaised = null;
			ManualResetEvent objDue = new ManualResetEvent(false);
			Scheduler objScheduler = Scheduler.CreateScheduler();
			Scheduler.ArchivalScheduleHandler dlgDue = delegate(object sender, ArchivalOperationEventArgs e)
			{
				if (e.ArchivalOperation.ArchivalJobID == strJobID)
				{
					objRaised = e.ArchivalOperation;
					objDue.Set();
				}
			};
			objScheduler.OnFullArchivalTime += dlgDue;
			try
			{
				objScheduler.CreateArchivalTimersForArchivalJob(strJobID);
				// The scheduler is expected to report 5 seconds past the pattern's minute, within
				// one second either way.
				Assert.Equal(dtDue.AddSeconds(5), objScheduler.GetNextFullArchivalTime(strJobID), TimeSpan.FromSeconds(1));

				// Seventy seconds covers the longest wait of 60 seconds plus the 5-second offset.
				Assert.True(objDue.WaitOne(TimeSpan.FromSeconds(70)));
				Assert.True(DateTime.Now >= dtDue);
				Assert.Equal(ArchivalType.Full, objRaised.ArchivalType);
				Assert.True(objRaised.IsScheduled);
				// The short pause lets the scheduler arm its next timer after raising the event
				// and before the next time is read.
				Thread.Sleep(500);
				Assert.Equal(dtDue.AddDays(1).AddSeconds(5), objScheduler.GetNextFullArchivalTime(strJobID), TimeSpan.FromSeconds(1));
			}
			finally
			{
				// Unhooks the handler and disables the job's timers even when an assertion fails,
				// so no live timer raises events into later tests.
				objScheduler.OnFullArchivalTime -= dlgDue;
				objScheduler.DisableAllScheduler(strJobID);
			}
		}
	}
}
