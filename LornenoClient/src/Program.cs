using System;
using System.Collections;
using System.IO;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Common;

namespace Lorneno.Client
{
	/// <summary>
	/// The start of the client: each command sets one of the engine's jobs going.
	///   run              the client at work: keeps the backup list of the watched folders until
	///                    standard input closes, printing each change of the list, and runs each
	///                    archival job when its schedule says; signed in, it watches the connection
	///                    and backs up the list and then each change to it, and follows the privacy
	///                    status of the backed-up files
	///   watch FOLDER     adds a watch location to the configuration
	///   backup           signs in and backs up the files of the backup list that are new or changed
	///   restore PATH...  signs in and restores the named files to their places, from the backup list or,
	///                    when it no longer holds them, from the server's file list
	///   share NAME MEMBER-LOGIN PATH...
	///                    shares the backed-up files with the member in a new share of that name
	///   shares           lists the shares with their members and files
	///   publish PATH... / unpublish PATH...
	///                    publishes or unpublishes the backed-up files, then lists as published does
	///   published        lists the published files and the privacy status of each backed-up file
	///   sync             reads the server's file list: reports the files new or modified on the
	///                    server and drops from the backup list the files the server no longer has
	///   archive-job NAME disk|share|cd|dvd DESTINATION SOURCE-FOLDER...
	///                    defines an archival job with the default filters, compression and encryption;
	///                    a cd or dvd job's destination is the drive letter
	///   archive NAME [full|incremental]
	///                    scans the job's folders and archives them, printing the set written
	///   archive-restore NAME [TARGET-FOLDER]
	///                    lists the job's archived files from its index files and restores them, to
	///                    their places or into the folder
	/// </summary>
	public class Program
	{
		/// <summary>
		/// The watchers raise their events on several threads; the list is changed by one at a time.
		/// </summary>
		private static object _objListLock = new object();

		/// <summary>
		/// Scheduled archival jobs run one at a time.
		/// </summary>
		private static object _objArchiveLock = new object();

		private const string USAGE = "usage: lorneno run | watch FOLDER | archive-job NAME disk|share|cd|dvd DESTINATION SOURCE-FOLDER... | archive NAME [full|incremental] | archive-restore NAME [TARGET-FOLDER] | backup | restore PATH... | share NAME MEMBER-LOGIN PATH... | shares | publish PATH... | unpublish PATH... | published | sync";

		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine(USAGE);
				return 1;
			}
			ConfigurationManager objCM = OpenConfiguration();
			switch (args[0])
			{
				case "run":
					Run(objCM);
					return 0;
				case "backup":
					return Backup(objCM);
				case "restore":
					if (args.Length >= 2)
					{
						string[] arrPaths = new string[args.Length - 1];
						Array.Copy(args, 1, arrPaths, 0, arrPaths.Length);
						return Restore(objCM, arrPaths);
					}
					break;
				case "share":
					if (args.Length >= 4)
					{
						return Share(objCM, args[1], args[2], Rest(args, 3));
					}
					break;
				case "shares":
					return SignIn(objCM) ? PrintShares(new CollaborationServiceManager()) : 1;
				case "publish":
				case "unpublish":
					if (args.Length >= 2)
					{
						return Publish(objCM, args[0] == "publish", Rest(args, 1));
					}
					break;
				case "published":
					return SignIn(objCM) ? PrintPublished(objCM, NewPublishingServiceManager()) : 1;
				case "sync":
					return Sync(objCM);
				case "watch":
					if (args.Length == 2)
					{
						return Watch(objCM, args[1], true);
					}
					break;
				case "archive-job":
					if (args.Length >= 5 && (args[2] == "disk" || args[2] == "share" || args[2] == "cd" || args[2] == "dvd"))
					{
						string[] arrSources = new string[args.Length - 4];
						Array.Copy(args, 4, arrSources, 0, arrSources.Length);
						MediaType eMediaType = args[2] == "disk" ? MediaType.Hard : args[2] == "share" ? MediaType.NetworkDrive : args[2] == "cd" ? MediaType.MBACKARCHIVEDRIVE : MediaType.MBACKARCHIVEDVDDRIVE;
						Console.WriteLine("defined the archival job " + args[1] + " (" + DefineArchivalJob(args[1], eMediaType, args[3], arrSources) + ")");
						return 0;
					}
					break;
				case "archive":
					if (args.Length == 2 || (args.Length == 3 && (args[2] == "full" || args[2] == "incremental")))
					{
						return Archive(args[1], args.Length == 3 && args[2] == "incremental" ? ArchivalType.Incremental : ArchivalType.Full);
					}
					break;
				case "archive-restore":
					if (args.Length == 2 || args.Length == 3)
					{
						return ArchiveRestore(args[1], args.Length == 3 ? Path.GetFullPath(args[2]) : null);
					}
					break;
			}
			Console.WriteLine(USAGE);
			return 1;
		}

		/// <summary>
		/// The first run creates the default configuration; later runs load it.
		/// </summary>
		private static ConfigurationManager OpenConfiguration()
		{
			string strConfigFile = Helper.GetConfigXMLPath();
			if (!File.Exists(strConfigFile))
			{
				ConfigurationManager.CreateDefaultConfiguration(strConfigFile);
				Console.WriteLine("created the configuration " + strConfigFile);
				return ConfigurationManager.CreateConfiguration();
			}
			ConfigurationManager objCM = ConfigurationManager.CreateConfiguration(strConfigFile);
			objCM.Load();
			return objCM;
		}

		private static int Watch(ConfigurationManager objCM, string strFolder, bool bIncludeSubDirectories)
		{
			if (!Directory.Exists(strFolder))
			{
				Console.WriteLine("no such folder " + strFolder);
				return 1;
			}
			ConfigWatchLocation objWL = new ConfigWatchLocation();
			objWL.Path = new Location(Path.GetFullPath(strFolder)).Path;
			objWL.IncludeSubDirectories = bIncludeSubDirectories;
			ArrayList arrWLs = new ArrayList();
			if (objCM.GetWatchLocationsConfiguration() != null)
			{
				arrWLs.AddRange(objCM.GetWatchLocationsConfiguration());
			}
			arrWLs.Add(objWL);
			objCM.SetWatchLocationsConfiguration((ConfigWatchLocation[])arrWLs.ToArray(typeof(ConfigWatchLocation)));
			objCM.Save();
			Console.WriteLine("watching " + objWL.Path);
			return 0;
		}

		private static void Run(ConfigurationManager objCM)
		{
			DBManager.CreateInstance(Path.Combine(Helper.GetApplicationDataDirectory(), "LornenoFile.gdb"), "LornenoFile", "SYSDBA", "masterkey");
			LornenoListManager objLLM = LornenoListManager.CreateLornenoListManager();
			objLLM.OnAddLornenoFile += delegate(object sender, LornenoListEventArgs e) { Print("added", e.LornenoFile); };
			objLLM.OnUpdateLornenoFile += delegate(object sender, LornenoListEventArgs e) { Print("updated", e.LornenoFile); };
			objLLM.OnDeleteLornenoFile += delegate(object sender, LornenoListEventArgs e) { Print("deleted", e.LornenoFile); };
			objLLM.OnBulkAddLornenoFile += delegate(object sender, LornenoListBulkEventArgs e) { Print("added", e.LornenoFiles); };
			objLLM.OnBulkUpdateLornenoFile += delegate(LornenoFilesEx objOldAFs, LornenoFilesEx objNewAFs) { Print("updated", objNewAFs); };
			objLLM.OnBulkDeleteLornenoFile += delegate(object sender, LornenoListBulkEventArgs e) { Print("deleted", e.LornenoFiles); };
			objLLM.OnBulkPermanentDeleteLornenoFile += delegate(object sender, LornenoListBulkEventArgs e) { Print("deleted", e.LornenoFiles); };

			string[] arrPatterns = GetPatterns(objCM);
			ArrayList arrExcluded = new ArrayList();
			if (objCM.GetExcludedWatchLocationsConfiguration() != null)
			{
				foreach (ConfigWatchLocation objConfigWL in objCM.GetExcludedWatchLocationsConfiguration())
				{
					if (objConfigWL != null)
					{
						arrExcluded.Add(new WatchLocation(objConfigWL.Path));
					}
				}
			}
			ArrayList arrLocations = new ArrayList();
			if (objCM.GetWatchLocationsConfiguration() != null)
			{
				foreach (ConfigWatchLocation objConfigWL in objCM.GetWatchLocationsConfiguration())
				{
					WatchLocation objWL = new WatchLocation(objConfigWL.Path);
					objWL.IncludeSubDirectories = objConfigWL.IncludeSubDirectories;
					arrLocations.Add(objWL);
				}
			}
			if (arrLocations.Count == 0)
			{
				Console.WriteLine("no watch locations: add one with 'watch FOLDER'");
			}
			Location[] arrScanLocations = (Location[])arrLocations.ToArray(typeof(Location));
			objLLM.ValidateLornenoList(arrScanLocations, arrPatterns);
			Scan(objLLM, arrScanLocations, arrPatterns, arrExcluded);

			WatchManager objWM = new WatchManager();
			objWM.OnFileCreate += delegate(object sender, WatchEventArgs e) { AddFile(objLLM, e.Path); };
			objWM.OnFileChange += delegate(object sender, WatchEventArgs e) { AddFile(objLLM, e.Path); };
			objWM.OnFileDelete += delegate(object sender, WatchEventArgs e) { DeleteFile(objLLM, e.Path); };
			objWM.OnFileRename += delegate(object sender, WatchRenameEventArgs e) { DeleteFile(objLLM, e.Path); AddFile(objLLM, e.NewPath); };
			objWM.OnFolderCreate += delegate(object sender, WatchEventArgs e)
			{
				Location objLocation = new Location(e.Path);
				objLocation.IncludeSubDirectories = true;
				Scan(objLLM, new Location[] { objLocation }, arrPatterns, arrExcluded);
			};
			objWM.OnFolderDelete += delegate(object sender, WatchEventArgs e) { lock (_objListLock) { objLLM.DeleteLornenoFolder(e.Path, arrPatterns); } };
			// The old folder goes with its trailing separator, so the rest of each path is joined to the new one.
			objWM.OnFolderRename += delegate(object sender, WatchRenameEventArgs e) { lock (_objListLock) { objLLM.RenameLornenoFolder(new Location(e.Path).Path, e.NewPath); } };
			foreach (WatchLocation objWL in arrLocations)
			{
				WatchInfo objWI = new WatchInfo(objWL);
				foreach (string strPattern in arrPatterns)
				{
					objWI.AddFilter(new Filter(strPattern));
				}
				foreach (WatchLocation objExcluded in arrExcluded)
				{
					objWI.AddExcludedWatchLocation(objExcluded);
				}
				objWI.AddNotifyFilter(NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.Size);
				objWI.AddChangeType(WatcherChangeTypes.Created | WatcherChangeTypes.Changed | WatcherChangeTypes.Deleted | WatcherChangeTypes.Renamed);
				objWI.AddAttribute(FileAttributes.Hidden | FileAttributes.System | FileAttributes.Temporary);
				try
				{
					objWM.AddWatch(objWI);
					Console.WriteLine("watching " + objWL.Path);
				}
				catch (WatcherInitializationException ex)
				{
					Console.WriteLine("cannot watch " + objWL.Path + ": " + ex.GetBaseException().Message);
				}
			}

			// Signed in, the client watches the connection and backs up the list, then each change to it and again when the connection comes back.
			if (SignIn(objCM))
			{
				WatchConnection(objCM);
				BackUpChanges(objLLM);
				// The privacy status of the backed-up files follows the server's shares and publications.
				FilePrivacyStatusProvider objFPSP = FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
				objFPSP.FilePrivacyStatusChanged += delegate(object sender, EventArgs e)
				{
					foreach (string strID in objFPSP.GetChanges().Keys)
					{
						LornenoFile objAF = objLLM.GetLornenoFile(strID);
						Console.WriteLine(GetPrivacyStatus(objFPSP, strID) + " " + (objAF == null ? strID : objAF.ClientLocation));
					}
				};
			}

			// The archival jobs run when their schedule says.
			PrintArchiving();
			Scheduler objScheduler = Scheduler.CreateScheduler();
			Scheduler.ArchivalScheduleHandler dlgRunJob = delegate(object sender, ArchivalOperationEventArgs e) { RunScheduledArchivalJob(e.ArchivalOperation); };
			objScheduler.OnFullArchivalTime += dlgRunJob;
			objScheduler.OnIncrementalArchivalTime += dlgRunJob;
			objScheduler.OnFullArchivalScheduleDecided += delegate(object sender, ArchivalScheduledEventArgs e) { Console.WriteLine("next full archival of job " + e.ArchivalJobID + ": " + e.ScheduledTime); };
			objScheduler.OnIncrementalArchivalScheduleDecided += delegate(object sender, ArchivalScheduledEventArgs e) { Console.WriteLine("next incremental archival of job " + e.ArchivalJobID + ": " + e.ScheduledTime); };
			ArchivalJob[] arrJobs = new ArchivalJobManager().GetArchivalJobs1();
			if (arrJobs != null)
			{
				foreach (ArchivalJob objJob in arrJobs)
				{
					objScheduler.CreateArchivalTimersForArchivalJob(objJob.ArchivalJobID);
				}
			}

			while (Console.In.ReadLine() != null)
			{
			}
			objWM.DeleteAllWatchers();
			objLLM.Save();
		}

		/// <summary>
		/// An archival job on the defaults ArchivalConfigurationManager gives: the allowed filters, the
		/// folders left out, the recurrence pattern and the compression and encryption providers.
		/// </summary>
		public static string DefineArchivalJob(string strName, MediaType eMediaType, string strDestination, string[] arrSources)
		{
			ArchivalConfigurationManager objACM = new ArchivalConfigurationManager();
			ArchivalJobManager objAJM = new ArchivalJobManager();
			ArchivalJob objJob = new ArchivalJob();
			objJob.ArchivalJobID = Guid.NewGuid().ToString();
			objJob.Name = strName;
			ArchivalMedia objMedia = new ArchivalMedia();
			objMedia.ArchivalMediaID = objJob.ArchivalJobID;
			// a disc drive is named by its letter: "R:\"
			objMedia.MediaPath = eMediaType == MediaType.MBACKARCHIVEDRIVE || eMediaType == MediaType.MBACKARCHIVEDVDDRIVE ? strDestination[0] + @":\" : Path.GetFullPath(strDestination);
			objMedia.ArchivalMediaType = eMediaType;
			objAJM.AddArchivalMedia(objMedia);
			objJob.ArchivalMediaID = objMedia.ArchivalMediaID;
			// The job gets its own copy of the default pattern, under its own ID.
			FullRecurrencePattern objPattern = objACM.GetDefaultRecurrencePattern();
			objPattern.FullRecurrencePatternID = objJob.ArchivalJobID;
			objAJM.AddRecurrencePattern(objPattern);
			objJob.RecurrencePatternID = objPattern.FullRecurrencePatternID;
			objJob.CompressionProvider = objACM.GetCompressionLevels()[0].CompressionLevelID;
			objJob.EncryptionProvider = objACM.GetEncryptionLevels()[0].EncryptionLevelID;
			objJob.IsCompressionRequired = true;
			objJob.IsEncryptionRequired = true;
			objAJM.AddArchivalJob(objJob);
			foreach (string strSource in arrSources)
			{
				SourceLocation objSource = new SourceLocation();
				objSource.SourceLocationID = Guid.NewGuid().ToString();
				objSource.ArchivalJobID = objJob.ArchivalJobID;
				objSource.Path = Path.GetFullPath(strSource);
				objSource.IncludeSubDirectories = true;
				objAJM.AddSourceLocation(objSource);
			}
			foreach (Filter objFilter in objACM.GetDefaultAllowedFilters())
			{
				objFilter.FilterID = Guid.NewGuid().ToString();
				objFilter.ArchivalJobID = objJob.ArchivalJobID;
				objAJM.AddFilter(objFilter);
			}
			foreach (ExclusionLocation objExcluded in objACM.GetDefaultExcludedWatchLocations())
			{
				objExcluded.ExclusionLocationID = Guid.NewGuid().ToString();
				objExcluded.ArchivalJobID = objJob.ArchivalJobID;
				objAJM.AddExclusionLocation(objExcluded);
			}
			return objJob.ArchivalJobID;
		}

		private static int Archive(string strName, ArchivalType eType)
		{
			ArchivalJob[] arrJobs = new ArchivalJobManager().GetArchivalJobs1();
			ArchivalOperation objOperation = new ArchivalOperation();
			objOperation.ArchivalType = eType;
			foreach (ArchivalJob objJob in arrJobs == null ? new ArchivalJob[0] : arrJobs)
			{
				if (objJob.Name == strName)
				{
					objOperation.ArchivalJobID = objJob.ArchivalJobID;
				}
			}
			if (objOperation.ArchivalJobID == null)
			{
				Console.WriteLine("no archival job " + strName);
				return 1;
			}
			PrintArchiving();
			try
			{
				RunArchivalJob(objOperation);
			}
			catch (Exception ex)
			{
				Console.WriteLine("archiving failed: " + ex.GetBaseException().Message);
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Scans the job's folders into the archival list and runs the job. Nobody is there to answer
		/// the archival manager: it goes on with the media the job needs, adds to a rewritable disc that
		/// is not blank without erasing it, and gives up where it would ask for credentials, a missing
		/// destination, another disc or a temporary drive.
		/// </summary>
		public static void RunArchivalJob(ArchivalOperation objOperation)
		{
			string strJobID = objOperation.ArchivalJobID;
			ArchivalJobManager.ResetCache();
			ArchivalJobManager objAJM = new ArchivalJobManager();
			Filter[] arrFilters = objAJM.GetFilters(strJobID);
			string[] arrPatterns = new string[arrFilters.Length];
			for (int i = 0; i < arrFilters.Length; i++)
			{
				arrPatterns[i] = arrFilters[i].FilterName;
			}
			PAEScanner objScanner = new PAEScanner(objAJM.GetSourceLocations(strJobID), arrPatterns, objAJM.GetExclusionLocationsByArchivalJob(strJobID), FileAttributes.Hidden | FileAttributes.System, null);
			objScanner.Start();
			objScanner.WaitUntilDone();
			ArchivalListManager.CreateArchivalListManager().AddArchivalFileWithValidationToBatchExecute(objScanner.GetScannedFiles(), strJobID, true);

			ArchivalManager objAM = new ArchivalManager();
			objAM.InitializeDelegates(delegate { return null; }, delegate { return false; }, delegate { return OverwriteOperation.DonotOverwrite; },
				delegate { return true; }, delegate { return false; }, delegate { return '\0'; }, null);
			objAM.EndArchiveJob(objAM.BeginArchiveJob(objOperation, null));
		}

		/// <summary>
		/// Restores a job's archived files, listed from its sets' index files with their places on the media
		/// and, by ServerLocation, the set each lies in: ParkingResolver decides which can go back to their
		/// places (into a target folder they all go, under their paths in the job's folders), PreRestorationMgr
		/// groups them by set, and Restorer restores them file by file and from the compressed archives.
		/// </summary>
		public static int ArchiveRestore(string strName, string strTarget)
		{
			ArchivalJobManager objAJM = new ArchivalJobManager();
			ArchivalJobHistory[] arrHistories = null;
			foreach (ArchivalJob objJob in objAJM.GetArchivalJobs1() ?? new ArchivalJob[0])
			{
				if (objJob.Name == strName)
				{
					arrHistories = objAJM.GetArchivalJobHistory(objJob.ArchivalJobID);
				}
			}
			if (arrHistories == null)
			{
				Console.WriteLine("no archived sets of a job " + strName);
				return 1;
			}
			Array.Sort(arrHistories, delegate(ArchivalJobHistory x, ArchivalJobHistory y) { return x.ArchivalSetWriteTime.CompareTo(y.ArchivalSetWriteTime); });
			ArchivalFiles objFiles = new ArchivalFiles();
			Hashtable htHistories = new Hashtable();
			foreach (ArchivalJobHistory objHistory in arrHistories)
			{
				string strLocation = DiscFolder(objHistory.ArchivalLocation);
				IndexFile objIndex;
				try
				{
					objIndex = (IndexFile)BinarySerializationHelper.Deserialize(Path.Combine(strLocation, objHistory.IndexFilePath));
				}
				catch (IOException ex)
				{
					// the set's media is gone: the whole restore fails, as Restorer fails it
					Console.WriteLine("restoring failed: " + ex.Message);
					return 1;
				}
				foreach (ArchivalFile objAF in objIndex.ArchivalFiles)
				{
					Console.WriteLine("archived " + objAF.ClientLocation + " in " + objHistory.ArchivalSetName);
					objAF.ServerLocation = Path.Combine(strLocation, objAF.ServerLocation);
					objAF.LastArchivedLocation = Path.Combine(strLocation, objAF.LastArchivedLocation);
					ArchivalJobHistoryInfo objInfo = new ArchivalJobHistoryInfo();
					objInfo.ArchivalLocation = strLocation;
					objInfo.ArchivalMediaType = objIndex.ArchivalMedia.ArchivalMediaType;
					htHistories[objAF.ServerLocation] = objInfo;
					if (strTarget != null)
					{
						objAF.ClientLocation = Path.Combine(strTarget, objAF.ClientLocation.Substring(int.Parse(objAF.Reserved0.ToString().Split(';')[0])));
					}
					objFiles.Add(objAF);
				}
			}
			ArchivalFiles objToRestore = objFiles;
			if (strTarget == null)
			{
				PersonalArchivalEngine.BusinessObjects.ParkingResolver objResolver = new PersonalArchivalEngine.BusinessObjects.ParkingResolver(objFiles);
				objToRestore = objResolver.GetWritableFiles();
				foreach (ArchivalFile objAF in objResolver.GetOverwitableFiles())
				{
					objToRestore.Add(objAF);
				}
				foreach (ArchivalFile objAF in objResolver.GetOverWritablesOldFiles())
				{
					Console.WriteLine("kept " + objAF.ClientLocation + ": a later set holds it");
				}
				foreach (ArchivalFile objAF in objResolver.GetReadOnlyAttributeFiles())
				{
					Console.WriteLine("kept " + objAF.ClientLocation + ": it is read-only");
				}
				foreach (ArchivalFile objAF in objResolver.GetNonWritableFiles())
				{
					Console.WriteLine("cannot restore " + objAF.ClientLocation + ": its folder cannot be watched");
				}
			}
			Restorer.OnFileRestored += delegate(object sender, ArchivalFileEventArg e) { Console.WriteLine("restored " + e.ArchivalFile.ClientLocation); };
			Restorer.OnFileError += delegate(object sender, RestorationErrorEventArg e) { Console.WriteLine("not restored " + e.ArchivalFile.ClientLocation + ": " + e.Error.Message); };
			try
			{
				PreRestorationMgr objPreRestorationMgr = new PreRestorationMgr();
				objPreRestorationMgr.EndPrepareParkingList(objPreRestorationMgr.BeginPrepareParkingList(objToRestore, htHistories, null));
				Restorer objRestorer = new Restorer();
				IAsyncResult objResult = objRestorer.BeginRestoreNow(objPreRestorationMgr.GetNormallyArchivalFiles(), objPreRestorationMgr.GetNormalArchivalJobHistoryInfos(), null);
				objResult.AsyncWaitHandle.WaitOne();
				objRestorer.RestoreNowCallBack(objResult);
				if (objPreRestorationMgr.GetCompressedArchivalFiles().Count > 0)
				{
					objResult = objRestorer.BeginRestoreArchive(objPreRestorationMgr.GetCompressedArchivalFiles(), objPreRestorationMgr.GetCompressedArchivalJobHistoryInfos(), null);
					objResult.AsyncWaitHandle.WaitOne();
					objRestorer.RestoreArchiveCallBack(objResult);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("restoring failed: " + ex.GetBaseException().Message);
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Where a set's media lies for reading: off Windows the disc in a drive is the folder of the disc
		/// burner stand-in's setting "HpCde.Drive.&lt;letter&gt;" (stubs/PrimoSoftware.HpCde).
		/// </summary>
		public static string DiscFolder(string strLocation)
		{
			string strDrive = System.Configuration.ConfigurationManager.AppSettings["HpCde.Drive." + strLocation[0]];
			if (Environment.OSVersion.Platform != PlatformID.Win32NT && strDrive != null)
			{
				return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strDrive.Split(';')[3]);
			}
			return strLocation;
		}

		private static void RunScheduledArchivalJob(ArchivalOperation objOperation)
		{
			lock (_objArchiveLock)
			{
				Console.WriteLine(objOperation.ArchivalType + " archival of job " + objOperation.ArchivalJobID + " is due");
				try
				{
					RunArchivalJob(objOperation);
				}
				catch (Exception ex)
				{
					Console.WriteLine("archiving failed: " + ex.GetBaseException().Message);
				}
			}
		}

		private static void PrintArchiving()
		{
			ArchivalManager.OnCompressionStarted += delegate { Console.WriteLine("compressing"); };
			ArchivalManager.OnEncryptionStarted += delegate { Console.WriteLine("encrypting"); };
			ArchivalManager.OnArchivingProgress += delegate(object sender, Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ProcessProgressEventArgs e) { Console.WriteLine("writing " + (int)e.Progress + "%"); };
			ArchivalManager.OnFileError += delegate(object sender, ArchivalFileErrorEventArg e) { Console.WriteLine("not archived " + e.ArchivalFile.ClientLocation + ": " + e.Error.Message); };
			ArchivalManager.OnArchivalSetCompleted += delegate(object sender, ArchivalSetEventArgs e)
			{
				Console.WriteLine(e.ArchivalJobHistory.ArchivalOperationType + " set written: " + e.ArchivalJobHistory.ArchivalLocation);
				foreach (ArchivalFile objAF in e.ArchivalSetFiles)
				{
					Console.WriteLine("  " + objAF.ClientLocation + " (" + objAF.FileSize + " bytes)");
				}
			};
			ArchivalManager.OnCompleteArchiving += delegate { Console.WriteLine("archiving done"); };
			ArchivalManager.OnCancelArchiving += delegate { Console.WriteLine("archiving cancelled"); };
		}

		/// <summary>
		/// The configured filters, else the default backup filters (ConfigArbussing).
		/// </summary>
		private static string[] GetPatterns(ConfigurationManager objCM)
		{
			ConfigFilter[] arrFilters = objCM.GetFiltersConfiguration();
			if (arrFilters == null || arrFilters.Length == 0)
			{
				return objCM.GetArbussingConfiguration().DefaultArbussingFilters.Split(',');
			}
			string[] arrPatterns = new string[arrFilters.Length];
			for (int i = 0; i < arrFilters.Length; i++)
			{
				arrPatterns[i] = arrFilters[i].FiltersName;
			}
			return arrPatterns;
		}

		/// <summary>
		/// Scans the locations and puts the files found into the backup list.
		/// </summary>
		private static void Scan(LornenoListManager objLLM, Location[] arrLocations, string[] arrPatterns, ArrayList arrExcluded)
		{
			lock (_objListLock)
			{
				ArrayList arrFound = ArrayList.Synchronized(new ArrayList());
				Lorneno.Client.BusinessObjects.OnScanHandler objHandler = delegate(string strPath)
				{
					LornenoFile objAF = new LornenoFile();
					objAF.ClientLocation = strPath;
					arrFound.Add(objAF);
				};
				Scanner.OnFileScan += objHandler;
				Scanner objScanner = new Scanner(arrLocations, arrPatterns, (Location[])arrExcluded.ToArray(typeof(Location)), FileAttributes.Normal | FileAttributes.Archive | FileAttributes.ReadOnly, null);
				objScanner.Start();
				objScanner.WaitUntilDone();
				Scanner.OnFileScan -= objHandler;
				if (arrFound.Count != 0)
				{
					objLLM.AddLornenoFiles((LornenoFile[])arrFound.ToArray(typeof(LornenoFile)));
				}
			}
		}

		private static void AddFile(LornenoListManager objLLM, string strPath)
		{
			LornenoFile objAF = new LornenoFile();
			objAF.ClientLocation = strPath;
			lock (_objListLock)
			{
				objLLM.AddLornenoFile(objAF);
			}
		}

		private static void DeleteFile(LornenoListManager objLLM, string strPath)
		{
			lock (_objListLock)
			{
				LornenoFile objAF = objLLM.GetLornenoFileByPathByRef(strPath);
				if (objAF != null)
				{
					objLLM.DeleteLornenoFile(objAF);
				}
			}
		}

		/// <summary>
		/// Signs in as the member of the configuration (on the first run the appSettings MemberLoginID
		/// and MemberPassword), keeps the membership figures in the configuration and registers this
		/// device; false when the server refuses.
		/// </summary>
		private static bool SignIn(ConfigurationManager objCM)
		{
			ConfigMemberShip objCMS = objCM.GetMemberShipConfiguration();
			if (string.IsNullOrEmpty(objCMS.LoginID))
			{
				objCMS.LoginID = System.Configuration.ConfigurationSettings.AppSettings["MemberLoginID"];
				objCMS.Password = System.Configuration.ConfigurationSettings.AppSettings["MemberPassword"];
			}
			Member objLogin = new Member();
			objLogin.LoginID = objCMS.LoginID;
			objLogin.Password = objCMS.Password;
			Member objMember = null;
			LoginStatus enStatus = LoginStatus.Error;
			System.Threading.AutoResetEvent evtDone = new System.Threading.AutoResetEvent(false);
			ServiceManager.OnLoginSuccess += delegate(Member objSignedIn) { objMember = objSignedIn; evtDone.Set(); };
			ServiceManager.OnLogin += delegate(LoginStatus enLogin) { enStatus = enLogin; evtDone.Set(); };
			ServiceManager.OnGetMemberShipStatus += delegate(MemberShipStatus enMemberShip) { evtDone.Set(); };
			ServiceManager objSM = new ServiceManager();
			objSM.Login(objLogin);
			evtDone.WaitOne(120000);
			if (objMember == null)
			{
				Console.WriteLine("signing in as " + objLogin.LoginID + " failed: " + enStatus);
				return false;
			}
			objCMS.MemberID = objMember.MemberID;
			objCM.SetMemberShipConfiguration(objCMS);
			objSM.GetMemberShip(objMember);
			evtDone.WaitOne(120000);
			ConfigDeviceInformation objDeviceConfig = objCM.GetDeviceConfiguration();
			if (string.IsNullOrEmpty(objDeviceConfig.DeviceID))
			{
				objDeviceConfig.DeviceID = Guid.NewGuid().ToString();
				objDeviceConfig.DeviceName = Environment.MachineName;
				objCM.SetDeviceConfiguration(objDeviceConfig);
			}
			Device objDevice = new Device();
			objDevice.MemberID = objMember.MemberID;
			objDevice.DeviceID = objDeviceConfig.DeviceID;
			objDevice.Name = objDeviceConfig.DeviceName;
			objSM.AddDevice(objMember, objDevice);
			objCM.Save();
			Console.WriteLine("signed in as " + objLogin.LoginID + " on " + objDevice.Name + ": " + objCMS.SpaceOccupied + " of " + objCMS.SpaceProvided + " bytes used");
			return true;
		}

		/// <summary>
		/// Pings the content service at the configured interval and prints when the connection comes or goes.
		/// </summary>
		public static void WatchConnection(ConfigurationManager objCM)
		{
			ConnectionManager.OnConnection += delegate() { Console.WriteLine("connected to the server"); };
			ConnectionManager.OnDisconnection += delegate() { Console.WriteLine("disconnected from the server"); };
			ConnectionManager.CreateInternetConnectionManager(objCM.GetApplicationConfiguration().PingerInterval, objCM.GetWebConnectionConfiguration()[0].ServiceAddress).Enable();
		}

		/// <summary>
		/// An ArbussingManager whose events are printed.
		/// </summary>
		private static ArbussingManager NewArbussingManager()
		{
			ArbussingManager.OnEndLorneno += delegate(LornenoFile objAF) { Console.WriteLine("backed up " + objAF.ClientLocation + " (" + objAF.Size + " bytes)"); };
			ArbussingManager.OnEndLornenoRecipe += delegate(double dSize, LornenoFile objAF) { Console.WriteLine("backed up " + objAF.ClientLocation + " as a difference of " + dSize + " bytes"); };
			ArbussingManager.OnSpaceExcceded += delegate() { Console.WriteLine("the member's space is used up"); };
			ArbussingManager.OnStop += delegate() { Console.WriteLine("backup stopped"); };
			ArbussingManager objAM = new ArbussingManager();
			objAM.OnError += delegate(Exception ex) { Console.WriteLine("backup: " + ex.Message); };
			return objAM;
		}

		/// <summary>
		/// Backs up the list now, again after each change to it and each time the connection comes back,
		/// one pass at a time; returns the manager that runs the passes.
		/// </summary>
		public static ArbussingManager BackUpChanges(LornenoListManager objLLM)
		{
			ArbussingManager objAM = NewArbussingManager();
			object objLock = new object();
			bool bBusy = false;
			bool bPending = false;
			System.Threading.WaitCallback dlgPass = delegate(object objState)
			{
				lock (objLock)
				{
					bPending = bBusy;
					if (bBusy)
						return;
					bBusy = true;
				}
				objAM.LornenoNow((ArbussingMgrUserInputHandler)null);
			};
			StaticEventHandler dlgDone = delegate()
			{
				lock (objLock)
				{
					bBusy = false;
					if (!bPending)
						return;
				}
				System.Threading.ThreadPool.QueueUserWorkItem(dlgPass);
			};
			ArbussingManager.OnCompleteArbussing += dlgDone;
			ArbussingManager.OnStop += dlgDone;
			objLLM.OnAddLornenoFile += delegate(object sender, LornenoListEventArgs e) { System.Threading.ThreadPool.QueueUserWorkItem(dlgPass); };
			objLLM.OnUpdateLornenoFile += delegate(object sender, LornenoListEventArgs e) { System.Threading.ThreadPool.QueueUserWorkItem(dlgPass); };
			objLLM.OnBulkAddLornenoFile += delegate(object sender, LornenoListBulkEventArgs e) { System.Threading.ThreadPool.QueueUserWorkItem(dlgPass); };
			objLLM.OnBulkUpdateLornenoFile += delegate(LornenoFilesEx objOldAFs, LornenoFilesEx objNewAFs) { System.Threading.ThreadPool.QueueUserWorkItem(dlgPass); };
			ConnectionManager.OnConnection += delegate() { System.Threading.ThreadPool.QueueUserWorkItem(dlgPass); };
			dlgPass(null);
			return objAM;
		}

		/// <summary>
		/// One backup pass over the list: the files that are new or changed go to the server.
		/// </summary>
		private static int Backup(ConfigurationManager objCM)
		{
			if (!SignIn(objCM))
				return 1;
			System.Threading.ManualResetEvent evtDone = new System.Threading.ManualResetEvent(false);
			ArbussingManager.OnCompleteArbussing += delegate() { evtDone.Set(); };
			ArbussingManager.OnStop += delegate() { evtDone.Set(); };
			ArbussingManager objAM = NewArbussingManager();
			objAM.LornenoNow((ArbussingMgrUserInputHandler)null);
			evtDone.WaitOne();
			objAM.Dispose();
			LornenoListManager.CreateLornenoListManager().Save();
			return 0;
		}

		/// <summary>
		/// Restores the named files from the server to their places: those of the backup list, and
		/// those the list no longer holds from the server's file list, as ParkingResolver sorts them.
		/// </summary>
		public static int Restore(ConfigurationManager objCM, string[] arrPaths)
		{
			if (!SignIn(objCM))
				return 1;
			LornenoListManager objLLM = LornenoListManager.CreateLornenoListManager();
			LornenoFilesEx objAFs = new LornenoFilesEx();
			ArrayList arrMissing = new ArrayList();
			foreach (string strPath in arrPaths)
			{
				string strFullPath = Path.GetFullPath(strPath);
				LornenoFile objAF = objLLM.GetLornenoFileByPath(strFullPath) ?? objLLM.GetRecycleLornenoFileByPath(strFullPath);
				if (objAF == null)
					arrMissing.Add(strFullPath);
				else
					objAFs.Add(objAF);
			}
			BusinessObjects.ParkingResolver objResolver = null;
			if (arrMissing.Count != 0)
			{
				ParkingLotManager objPLM = ReadServerFileList();
				LornenoFilesEx objServerAFs = new LornenoFilesEx();
				foreach (LornenoFile objAF in objPLM == null ? new LornenoFilesEx() : objPLM.GetNewFiles())
				{
					if (arrMissing.Contains(objAF.ClientLocation))
					{
						arrMissing.Remove(objAF.ClientLocation);
						objServerAFs.Add(objAF);
					}
				}
				objResolver = new BusinessObjects.ParkingResolver(objServerAFs);
				objAFs.Add(objResolver.GetWritableFiles());
				objAFs.Add(objResolver.GetOverwitableFiles());
				Print("kept, it is read-only:", objResolver.GetReadOnlyAttributeFiles());
				Print("cannot restore, its folder cannot be watched:", objResolver.GetNonWritableFiles());
			}
			foreach (string strFullPath in arrMissing)
			{
				Console.WriteLine("not in the backup list: " + strFullPath);
			}
			System.Threading.ManualResetEvent evtDone = new System.Threading.ManualResetEvent(false);
			RetrievalManager.OnEndRetrieve += delegate(LornenoFile objAF) { Console.WriteLine("restoring " + objAF.ClientLocation); };
			RetrievalManager.OnCompleteRetrieval += delegate() { evtDone.Set(); };
			RetrievalManager.OnStop += delegate() { evtDone.Set(); };
			RetrievalManager.OnCancelRetrieval += delegate() { evtDone.Set(); };
			RetrievalManager objRM = new RetrievalManager();
			objRM.RetrieveNow(objAFs, true, true);
			evtDone.WaitOne();
			Console.WriteLine(objRM.GetRetrievedFiles() + " of " + objAFs.Count + " files restored");
			objLLM.Save();
			foreach (DictionaryEntry objWL in objResolver == null ? new Hashtable() : objResolver.GetWatchLocationsToCreate())
			{
				Watch(objCM, (string)objWL.Key, (bool)objWL.Value);
			}
			return 0;
		}

		private static string[] Rest(string[] args, int iFirst)
		{
			string[] arrRest = new string[args.Length - iFirst];
			Array.Copy(args, iFirst, arrRest, 0, arrRest.Length);
			return arrRest;
		}

		/// <summary>
		/// The files of the backup list at the paths, if each is on the server; else null.
		/// </summary>
		private static LornenoFile[] GetBackedUpFiles(string[] arrPaths)
		{
			LornenoFile[] arrAFs = new LornenoFile[arrPaths.Length];
			for (int i = 0; i < arrPaths.Length; i++)
			{
				arrAFs[i] = LornenoListManager.CreateLornenoListManager().GetLornenoFileByPath(Path.GetFullPath(arrPaths[i]));
				if (arrAFs[i] == null || arrAFs[i].LastArbussed == new DateTime())
				{
					Console.WriteLine("not backed up: " + Path.GetFullPath(arrPaths[i]));
					return null;
				}
			}
			return arrAFs;
		}

		private static string[] GetIDs(LornenoFile[] arrAFs)
		{
			string[] arrIDs = new string[arrAFs.Length];
			for (int i = 0; i < arrAFs.Length; i++)
			{
				arrIDs[i] = arrAFs[i].LornenoFileID;
			}
			return arrIDs;
		}

		/// <summary>
		/// The signed-in member, as the publishing service takes it.
		/// </summary>
		private static Member GetMember(ConfigurationManager objCM)
		{
			Member objMember = new Member();
			objMember.MemberID = objCM.GetMemberShipConfiguration().MemberID;
			objMember.LoginID = objCM.GetMemberShipConfiguration().LoginID;
			return objMember;
		}

		/// <summary>
		/// A new share of the member and the backed-up files (each content named by its file's ID).
		/// </summary>
		private static int Share(ConfigurationManager objCM, string strName, string strMemberLogin, string[] arrPaths)
		{
			if (!SignIn(objCM))
				return 1;
			LornenoFile[] arrAFs = GetBackedUpFiles(arrPaths);
			if (arrAFs == null)
				return 1;
			LornenoShare objShare = new LornenoShare();
			objShare.Name = strName;
			objShare.Type = ShareType.Share;
			objShare.IsActive = true;
			LornenoShareMember objMember = new LornenoShareMember();
			objMember.EmailID = strMemberLogin;
			LornenoShareContent[] arrContents = new LornenoShareContent[arrAFs.Length];
			for (int i = 0; i < arrAFs.Length; i++)
			{
				arrContents[i] = new LornenoShareContent();
				arrContents[i].LornenoShareContentID = arrAFs[i].LornenoFileID;
				arrContents[i].Path = arrAFs[i].ClientLocation;
			}
			CollaborationServiceManager objCSM = new CollaborationServiceManager();
			if (!objCSM.AddShare(objShare, new LornenoShareMember(), new LornenoShareMember[] { objMember }, arrContents))
			{
				Console.WriteLine("the server cannot be reached");
				return 1;
			}
			FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider().SetStatusShared(GetIDs(arrAFs));
			return PrintShares(objCSM);
		}

		private static int PrintShares(CollaborationServiceManager objCSM)
		{
			foreach (LornenoShare objShare in objCSM.GetShares(new LornenoShareMember(), ShareType.Share) ?? new LornenoShare[0])
			{
				Console.WriteLine("share " + objShare.Name);
				foreach (LornenoShareMember objMember in objCSM.GetMembers(objShare) ?? new LornenoShareMember[0])
				{
					Console.WriteLine("  member " + objMember.EmailID);
				}
				foreach (LornenoShareContent objContent in objCSM.GetContents(objShare) ?? new LornenoShareContent[0])
				{
					Console.WriteLine("  file " + objContent.Path);
				}
			}
			return 0;
		}

		/// <summary>
		/// Publishes or unpublishes the backed-up files; the privacy status follows at once.
		/// </summary>
		private static int Publish(ConfigurationManager objCM, bool bPublish, string[] arrPaths)
		{
			if (!SignIn(objCM))
				return 1;
			LornenoFile[] arrAFs = GetBackedUpFiles(arrPaths);
			if (arrAFs == null)
				return 1;
			PublishingServiceManager objPSM = NewPublishingServiceManager();
			bool bFailed = false;
			objPSM.PublishOperationCompleted += delegate(PublishEventArgs e) { bFailed = true; };
			if (bPublish)
				objPSM.Publish(GetMember(objCM), arrAFs);
			else
				objPSM.Unpublish(GetMember(objCM), arrAFs);
			if (bFailed)
				return 1;
			if (bPublish)
				FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider().SetStatusPublished(GetIDs(arrAFs));
			else
				FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider().SetStatusUnpublished(GetIDs(arrAFs));
			return PrintPublished(objCM, objPSM);
		}

		/// <summary>
		/// The calls that wait for the server report only their failures; this one prints them.
		/// </summary>
		private static PublishingServiceManager NewPublishingServiceManager()
		{
			PublishingServiceManager objPSM = new PublishingServiceManager();
			objPSM.PublishOperationCompleted += delegate(PublishEventArgs e) { Console.WriteLine(e.OperationState + ": " + e.Exception.GetBaseException().Message); };
			return objPSM;
		}

		private static int PrintPublished(ConfigurationManager objCM, PublishingServiceManager objPSM)
		{
			foreach (Lorneno.Server.PublishingService.Publication objPublication in objPSM.GetPublishedContent(GetMember(objCM)) ?? new Lorneno.Server.PublishingService.Publication[0])
			{
				Console.WriteLine("published " + objPublication.Location + " (" + objPublication.PublishDate + ")");
			}
			FilePrivacyStatusProvider objFPSP = FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
			foreach (LornenoFile objAF in LornenoListManager.CreateLornenoListManager().GetLornenoFiles())
			{
				if (objAF.LastArbussed != new DateTime())
					Console.WriteLine(GetPrivacyStatus(objFPSP, objAF.LornenoFileID) + " " + objAF.ClientLocation);
			}
			return 0;
		}

		private static string GetPrivacyStatus(FilePrivacyStatusProvider objFPSP, string strID)
		{
			if (objFPSP.IsPrivate(strID))
				return "private";
			return objFPSP.IsShared(strID) ? (objFPSP.IsPublished(strID) ? "shared, published" : "shared") : "published";
		}

		/// <summary>
		/// ParkingLotManager reads the server's file list and puts it against the backup list.
		/// </summary>
		private static int Sync(ConfigurationManager objCM)
		{
			if (!SignIn(objCM))
				return 1;
			LornenoListManager objLLM = LornenoListManager.CreateLornenoListManager();
			LornenoFilesEx objAFs = objLLM.GetLornenoFiles();
			ParkingLotManager objPLM = ReadServerFileList();
			if (objPLM == null)
				return 1;
			Print("new on the server", objPLM.GetNewFiles());
			Print("modified on the server", objPLM.GetModifiedFiles());
			foreach (LornenoFile objAF in objAFs)
			{
				if (objAF.LastArbussed != new DateTime() && objLLM.GetLornenoFile(objAF.LornenoFileID) == null)
					Print("no longer on the server, dropped", objAF);
			}
			objLLM.Save();
			return 0;
		}

		/// <summary>
		/// The server's file list, put against the backup list; null when it cannot be read.
		/// </summary>
		private static ParkingLotManager ReadServerFileList()
		{
			string strStatus = null;
			System.Threading.ManualResetEvent evtDone = new System.Threading.ManualResetEvent(false);
			ParkingLotManager.OnServerImageDS += delegate(string status) { strStatus = status; evtDone.Set(); };
			ParkingLotManager objPLM = new ParkingLotManager();
			objPLM.OnError += delegate(Exception ex) { Console.WriteLine("reading the server's file list failed: " + ex.GetBaseException().Message); evtDone.Set(); };
			objPLM.GetServerImageDS();
			evtDone.WaitOne();
			return strStatus == Status.Success.ToString() ? objPLM : null;
		}

		private static void Print(string strChange, LornenoFile objAF)
		{
			Console.WriteLine(strChange + " " + objAF.ClientLocation + " (" + objAF.FileState + ", " + objAF.Size + " bytes)");
		}

		private static void Print(string strChange, LornenoFilesEx objAFs)
		{
			foreach (LornenoFile objAF in objAFs)
			{
				Print(strChange, objAF);
			}
		}
	}
}
