using System;
using System.Collections;
using System.IO;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;

namespace Lorneno.Client
{
	/// <summary>
	/// The start of the client: each command sets one of the engine's jobs going.
	///   run              the client at work: keeps the backup list of the watched folders until
	///                    standard input closes, printing each change of the list
	///   watch FOLDER     adds a watch location to the configuration
	/// </summary>
	public class Program
	{
		/// <summary>
		/// The watchers raise their events on several threads; the list is changed by one at a time.
		/// </summary>
		private static object _objListLock = new object();

		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine("usage: lorneno run | watch FOLDER");
				return 1;
			}
			ConfigurationManager objCM = OpenConfiguration();
			switch (args[0])
			{
				case "run":
					Run(objCM);
					return 0;
				case "watch":
					if (args.Length == 2)
					{
						return Watch(objCM, args[1]);
					}
					break;
			}
			Console.WriteLine("usage: lorneno run | watch FOLDER");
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

		private static int Watch(ConfigurationManager objCM, string strFolder)
		{
			if (!Directory.Exists(strFolder))
			{
				Console.WriteLine("no such folder " + strFolder);
				return 1;
			}
			ConfigWatchLocation objWL = new ConfigWatchLocation();
			objWL.Path = new Location(Path.GetFullPath(strFolder)).Path;
			objWL.IncludeSubDirectories = true;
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

			while (Console.In.ReadLine() != null)
			{
			}
			objWM.DeleteAllWatchers();
			objLLM.Save();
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
				OnScanHandler objHandler = delegate(string strPath)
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
