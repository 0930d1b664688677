/*
 * Keeps an active list of file entries, persisted through a FileManager and indexed by client
 * path, and a recycle list that lives only in memory. A single instance comes from
 * CreateLornenoListManager, whose constructor reads the configuration and loads the active list
 * from disk before any caller can reach it. Add, update and delete methods find entries by ID, by
 * path, or by file name plus UTC creation time. They change the in-memory list and pass the same
 * change to the FileManager. Events raised by the active collection are relayed to the manager's
 * listeners through delegates that may be marshalled to a UI thread, and the shared
 * _IsPermanentDeletion flag decides which delete event is raised.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Security.Principal;

using Lorneno.Utility.Compression;
using Lorneno.Utility.Encryption;

using Lorneno.Common;

using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Manages the active and recycle lists of lorneno files and keeps the active list stored on disk.
	/// </summary>

	public class LornenoListManager
    {
        /// <summary>
        /// Relayed from the active collection's OnAdd handler, with the added entry wrapped in
        /// LornenoListEventArgs.
        /// </summary>
        public event LornenoListEventHandler					OnAddLornenoFile = null;
		public event LornenoListBulkEventHandler				OnBulkAddLornenoFile = null;

        /// <summary>
        /// Raised by the active collection's single delete only while _IsPermanentDeletion is true.
        /// AddLornenoFileInRecycleList also raises it directly, without checking that flag.
        /// </summary>
        public event LornenoListEventHandler					OnDeleteLornenoFile = null;
		public event LornenoListBulkEventHandler				OnBulkDeleteLornenoFile = null;

		/// <summary>
		/// Raised for every bulk delete from the active collection when _IsPermanentDeletion is
		/// false or OnBulkDeleteLornenoFile has no listeners.
		/// </summary>
		public event LornenoListBulkEventHandler				OnBulkPermanentDeleteLornenoFile = null;
        
        /// <summary>
        /// Receives the old and the new collections rather than a sender and event args; see
        /// _objActiveLornenoFiles_OnBulkUpdate.
        /// </summary>
        public event LornenoListBulkUpdateEventHandler		OnBulkUpdateLornenoFile = null;
        public event LornenoListEventHandler					OnUpdateLornenoFile = null;
		public event OnClearHandler							OnClear = null;
        public event OnSizeChangeHandler					OnSizeChange = null;        
		/// <summary>
		/// Raised after each single-entry update of the active collection and carries that
		/// collection's LastFileArbussedTime.
		/// </summary>
		public event OnLastArbussedTimeChangeHandler		OnLastArbussedTimeChange = null;


		public const string									ACTIVE_AL_NAME = "ActiveLornenoList";
		public const string									BACKUP_ACTIVE_AL_NAME = "ActiveLornenoList.bak";
		public const string									RECYCLE_AL_NAME = "RecycleLornenoList";
		/// <summary>
		/// The property both collections index on. Path lookups pass this name together with a path
		/// to the collection's two-key indexer.
		/// </summary>
		public const string									UNIQUEPROPERTY = "ClientLocation";
        /// <summary>
        /// Set by the first successful CreateLornenoListManager call; after that the same instance
        /// is returned.
        /// </summary>
        private	static	LornenoListManager					_objALM = null;
		/// <summary>
		/// True at rest. The bulk temporary and permanent delete methods set it to their bFireEvent
		/// argument while they work and then set it back to true. While it is false, single delete
		/// events are suppressed and bulk deletes raise the permanent-delete event.
		/// </summary>
		private				bool							_IsPermanentDeletion = true;
		/// <summary>
		/// Supplies the watch locations and reserved settings. RenameLornenoFolder replaces it with
		/// a freshly loaded one when a watch location lookup throws ConfigWLNotFoundException.
		/// </summary>
		private				ConfigurationManager			objConfigMgr = null;
		private				LornenoFilesEx					_objActiveLornenoFiles = null;
		private				LornenoFilesEx					_objRecycleLornenoFiles = null;
		/// <summary>
		/// Disk store of the active list, keyed by LornenoFileID. The private Store/Update/Delete
		/// helpers below are the only callers that write through it, apart from the reload in
		/// LoadActiveLornenoFiles.
		/// </summary>
		private				FileManager						_fmActiveList = null;
        
        /// <summary>
        /// Construction runs Initialize. It throws when the configuration has not been initialized
        /// or the active list cannot be loaded from either the main file or the backup.
        /// </summary>
        private LornenoListManager()
        {
			this.Initialize();
        }

		/// <summary> Saves the active lorneno file list. </summary>
		public void Save()
        {
			// Hands the work to the file manager's Scavenge; the in-memory lists are not touched
			// here.
			_fmActiveList.Scavenge();
        }

		/// <summary> Deletes lorneno files permanently by their type or eg. XOPP, XLS etc.</summary>
		/// <param name="oFilters"> The filters that are to be deleted</param>
		public void DeleteLornenoFileByTypePermanently(Filters oFilters)
		{
			// Matching entries are collected into this separate list so the active list is not
			// changed while it is enumerated.
			LornenoFilesEx			objAFs = new LornenoFilesEx();
			string					sExt;

			lock (_objActiveLornenoFiles.SyncRoot)
			{
				foreach (LornenoFile objAf in _objActiveLornenoFiles)
				{
					sExt = Path.GetExtension(objAf.ClientLocation);
					// The extension is taken from the client path, its dot trimmed and then
					// lowercased. For example, "C:\a\b.XLS" gives ".XLS", then "XLS", then "xls",
					// so Filters must hold lowercase extensions without the dot. An entry with no
					// extension yields an empty string.
					sExt = sExt.Trim(new char[]{'.'});

					if(oFilters.Contains(sExt.ToLower()))
					{
						objAFs.Add(objAf);
					}
				}

				if (objAFs.Count != 0)
				{
					// Runs inside the same lock. Monitor locks are re-entrant, so the nested lock
					// in DeleteLornenoFilesPermanently does not block. The entries leave the
					// active list and the disk store without going to the recycle list.
					DeleteLornenoFilesPermanently(objAFs);
				}
			}
			objAFs = null;
		}

		/// <summary> Deletes lorneno files temporarily by their type or eg. XOPP, XLS etc.</summary>
		/// <param name="oFilters"> The filters that are to be deleted</param>
		public void DeleteLornenoFileByType(Filters oFilters)
		{
			LornenoFilesEx			objAFs = new LornenoFilesEx();
			string					sExt;

			lock (_objActiveLornenoFiles.SyncRoot)
			{
				foreach (LornenoFile objAf in _objActiveLornenoFiles)
				{
					sExt = Path.GetExtension(objAf.ClientLocation);
					sExt = sExt.Trim(new char[]{'.'});

					if(oFilters.Contains(sExt.ToLower()))
					{
						objAFs.Add(objAf);
					}
				}

				if (objAFs.Count != 0)
				{
					// With bFireEvent false, the entries move to the recycle list and listeners
					// get OnBulkPermanentDeleteLornenoFile instead of OnBulkDeleteLornenoFile.
					DeleteLornenoFilesTemporary(objAFs, false);
				}
			}
			objAFs = null;
		}

		/// <summary>
		/// Deletes all those items from arbuslist that are from particular folder list.
		/// </summary>
		/// <param name="oWatchLocations">List of directories to delete</param>
		public void DeleteLornenoFilesByWatchLocation(WatchLocations oWatchLocations)
		{
			LornenoFilesEx				objAFs = new LornenoFilesEx();
			// Enumerates a clone, so the removals made by DeleteLornenoFilesTemporary cannot
			// disturb the loop.
			LornenoFilesEx				oCloneafs = (LornenoFilesEx)_objActiveLornenoFiles.Clone();
			
			lock (oCloneafs.SyncRoot)
			{
                foreach (WatchLocation tmpOWatchLocation in oWatchLocations)
				{
					foreach (LornenoFile objAf in oCloneafs)
					{
						// A plain prefix test that is case-sensitive and needs no separator: a
						// location "C:\Data" also takes entries under "C:\Data2". An entry under
						// two of the given locations is added twice.
						if (objAf.ClientLocation.StartsWith(tmpOWatchLocation.Path))
						{
							objAFs.Add(objAf);
						}
					}
				}

				if (objAFs.Count != 0)
				{
					DeleteLornenoFilesTemporary(objAFs, false);
				}
			}
			objAFs = null;
		}

		/// <summary>
		/// Single-location form of the method above, with the same prefix test and the same
		/// suppression of normal delete events.
		/// </summary>
		public void DeleteLornenoFilesByWatchLocation(WatchLocation oWatchLocation)
		{
			LornenoFilesEx				objAFs = new LornenoFilesEx();
			LornenoFilesEx				oCloneafs = (LornenoFilesEx)_objActiveLornenoFiles.Clone();

			lock (oCloneafs.SyncRoot)
			{
				foreach (LornenoFile objAf in oCloneafs)
				{
					if (objAf.ClientLocation.StartsWith(oWatchLocation.Path))
					{
						objAFs.Add(objAf);
					}
				}

				if (objAFs.Count != 0)
				{
					DeleteLornenoFilesTemporary(objAFs, false);
				}
			}
			objAFs = null;
		}

		/// <summary>
		/// When both locations and filters are given, an entry matches if it passes both tests. An
		/// entry that lies under more than one location is added more than once. The extension
		/// check here does not lowercase the extension.
		/// </summary>
		public void DeleteLornenoFileByOptions(WatchLocations oWatchLocations, Filters oFilters)
		{
			bool				bLocation;
			bool				bFilter;

			bLocation = false;
			bFilter = false;
			// An empty collection turns its test off. When both are empty none of the branches
			// below runs, and nothing is deleted.
			if(oWatchLocations.Count != 0)
			{
				bLocation = true;
			}
			if(oFilters.Count != 0)
			{
				bFilter = true;
			}

			if(bLocation == true && bFilter == false)
			{
				DeleteLornenoFilesByWatchLocation(oWatchLocations);
				return;
			}
			if(bLocation == false && bFilter == true)
			{
				DeleteLornenoFileByType(oFilters);
				return;
			}
			if(bLocation == true && bFilter == true)
			{
				LornenoFilesEx				objAFs = new LornenoFilesEx();
				string						strExt;

				lock (_objActiveLornenoFiles.SyncRoot)
				{
					foreach (WatchLocation tmpOWatchLocation in oWatchLocations)
					{
						foreach (LornenoFile objAf in _objActiveLornenoFiles)
						{
							strExt = Path.GetExtension(objAf.ClientLocation);
							strExt = strExt.Trim(new char[]{'.'});

							if(objAf.ClientLocation.StartsWith(tmpOWatchLocation.Path) && oFilters.Contains(strExt))
							{
								objAFs.Add(objAf);
							}
						}
					}

					if (objAFs.Count != 0)
					{
						// Unlike the single-test branches, this goes through DeleteLornenoFiles.
						// That moves the entries to the recycle list with _IsPermanentDeletion
						// left true, so normal delete events fire.
						DeleteLornenoFiles(objAFs);
					}
				}

				objAFs = null;
			}
		}

		/// <summary>
		/// Matches every entry whose path starts with Path, ignoring case through ToUpper.
		/// "c:\docs" takes "C:\Docs\a.txt" and also "C:\DocsOld\b.txt". bFireEvent is passed on as
		/// the deletion flag.
		/// </summary>
		public void DeleteLornenoFolder(string Path, string[] SearchPatterns, bool bFireEvent)
		{	
			LornenoFilesEx			objAFs = new LornenoFilesEx();
			LornenoFilesEx			oClone = (LornenoFilesEx)_objActiveLornenoFiles.Clone();

			lock (oClone.SyncRoot)
			{
				string		s_O = Path.ToUpper();
				string		s_N;
				
				foreach (LornenoFile objAf in oClone)
				{
					s_N = objAf.ClientLocation.ToUpper();
					if(s_N.StartsWith(s_O))
					{
						objAFs.Add(objAf);
					}
				}

				if (objAFs.Count != 0)
				{	
					DeleteLornenoFilesTemporary(objAFs, bFireEvent);
				}
			}
			oClone = null;
			objAFs = null;
		}

		/// <summary>
		/// Same match as the overload above, but it deletes through DeleteLornenoFiles, so entries
		/// go to the recycle list and normal delete events fire.
		/// </summary>
		public void DeleteLornenoFolder(string Path, string[] SearchPatterns)
		{	
			LornenoFilesEx			objAFs = new LornenoFilesEx();
			LornenoFilesEx			oClone = (LornenoFilesEx)_objActiveLornenoFiles.Clone();

			lock (oClone.SyncRoot)
			{
				string		s_O = Path.ToUpper();
				string		s_N;
				
				foreach (LornenoFile objAf in oClone)
				{
					s_N = objAf.ClientLocation.ToUpper();
					if(s_N.StartsWith(s_O))
					{
						objAFs.Add(objAf);
					}
				}

				if (objAFs.Count != 0)
				{	
					DeleteLornenoFiles(objAFs);
				}
			}
			oClone = null;
			objAFs = null;
		}

		/// <summary>
		/// Deletes only entries that sit directly in the folder, or the entry whose whole path
		/// equals Path. bFireEvent is passed on as the deletion flag.
		/// </summary>
		public void DeleteLornenoShallowFolder(string Path, string[] SearchPatterns, bool bFireEvent)
		{	
			LornenoFilesEx			objAFs = new LornenoFilesEx();
			LornenoFilesEx			oClone = (LornenoFilesEx)_objActiveLornenoFiles.Clone();

			lock (oClone.SyncRoot)
			{
				string		s_O = Path.ToLower();
				string		s_N;
				string		s_Temp;
				
				foreach (LornenoFile objAf in oClone)
				{
					s_N = objAf.ClientLocation.ToLower();
					// Cuts the file name off the end of the lowercased path. For example,
					// "c:\docs\a.txt" with Name "a.txt" becomes "c:\docs\". This assumes each
					// entry's Name is the tail of its ClientLocation, because Remove throws when
					// Name is longer.
					s_Temp = s_N.Remove(s_N.Length - objAf.Name.Length, objAf.Name.Length);
					// MendYourWays adds a trailing separator to paths without an extension, so a
					// Path of "C:\Docs" becomes "c:\docs\" and equals the stripped folder. The
					// second test matches a Path that names one file.
					if(MendYourWays(s_Temp) == MendYourWays(s_O) || (MendYourWays(s_O) == MendYourWays(objAf.ClientLocation).ToLower()))
					{
						objAFs.Add(objAf);
					}
				}

				if (objAFs.Count != 0)
				{	
					DeleteLornenoFilesTemporary(objAFs, bFireEvent);
				}
			}
			oClone = null;
			objAFs = null;
		}

		/// <summary>
		/// Same shallow match as the overload above, deleting through DeleteLornenoFiles, which
		/// moves entries to the recycle list with normal delete events.
		/// </summary>
		public void DeleteLornenoShallowFolder(string Path, string[] SearchPatterns)
		{	
			LornenoFilesEx			objAFs = new LornenoFilesEx();
			LornenoFilesEx			oClone = (LornenoFilesEx)_objActiveLornenoFiles.Clone();

			lock (oClone.SyncRoot)
			{
				string		s_O = Path.ToLower();
				string		s_N;
				string		s_Temp;
				
				foreach (LornenoFile objAf in oClone)
				{
					s_N = objAf.ClientLocation.ToLower();
					s_Temp = s_N.Remove(s_N.Length - objAf.Name.Length, objAf.Name.Length);
					if(MendYourWays(s_Temp) == MendYourWays(s_O) || (MendYourWays(s_O) == MendYourWays(objAf.ClientLocation).ToLower()))
					{
						objAFs.Add(objAf);
					}
				}

				if (objAFs.Count != 0)
				{	
					DeleteLornenoFiles(objAFs);
				}
			}
			oClone = null;
			objAFs = null;
		}

		/// <summary>
		/// A dot anywhere in OldPath makes it count as a file path, and one extra character, taken
		/// to be the separator, is dropped before the rest is appended to NewPath. The prefix test
		/// ignores case. The changed entries are copies and are written back through
		/// UpdateLornenoFiles.
		/// </summary>
		public LornenoFilesEx RenameLornenoFolder(string OldPath, string NewPath)
		{	
			LornenoFilesEx			objAFs = new LornenoFilesEx();
			LornenoFilesEx			oClone = (LornenoFilesEx)_objActiveLornenoFiles.Clone();
			bool					IsFile;

			IsFile = true;
			// A path with no dot at all counts as a folder. The folder branch trims separators
			// instead of dropping a fixed character.
			if(OldPath.IndexOf('.') == -1)
			{
				IsFile = false;
			}

			// Changes are made on cloned entries. The live list only sees them when
			// UpdateLornenoFiles replaces the entries by ID.
			lock (oClone.SyncRoot)
			{
				foreach (LornenoFile objAf in oClone)
				{
					if(objAf.ClientLocation.ToLower().StartsWith(OldPath.ToLower()))
					{
						if(IsFile)
						{
							objAf.ClientLocation = System.IO.Path.Combine(NewPath, objAf.ClientLocation.Substring(OldPath.Length + 1));
						}
						else
						{
							// Example: OldPath "C:\Old", NewPath "D:\New" and entry
							// "C:\Old\sub\a.txt" leave the tail "\sub\a.txt". Trimming gives
							// "sub\a.txt", and Combine gives "D:\New\sub\a.txt".
							objAf.ClientLocation = System.IO.Path.Combine(NewPath, objAf.ClientLocation.Substring(OldPath.Length).TrimStart(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar));
						}
						
						try
						{
							this.SetTag (objAf);

							// Reserved0 here still holds the watch location from before the move,
							// because SetWatchLocation runs after this check. An entry without one
							// makes the whole rename throw before anything is written back.
							if (objAf.Reserved0 == null || objAf.Reserved0.ToString() == String.Empty)
							{
								throw new InvalidLornenoFileException ("Bad arbusfile object as the watchlocation is not set in this object");
							}
							
							this.SetWatchLocation (objAf);
						}
						catch (ConfigWLNotFoundException ex)
						{
							// SetTag and SetWatchLocation throw this when the configuration lists
							// no watch locations. The configuration is reloaded and both calls are
							// retried once, and a second failure propagates out of the method.
							ExceptionPublisher.Publish (ex);
							objConfigMgr = ConfigurationManager.CreateConfiguration ();
							objConfigMgr.Load ();
							this.SetTag (objAf);
							this.SetWatchLocation (objAf);
						}

						objAFs.Add (objAf);
					}
				}

				if (objAFs.Count != 0)
				{	
					// Every ID here came from the active list, so UpdateLornenoFiles replaces each
					// entry in place and persists it one by one.
					this.UpdateLornenoFiles(objAFs);
				}
			}
			oClone = null;
			return objAFs;
		}

        /// <summary>
        /// The first call builds the instance. If the constructor throws, _objALM stays null and
        /// the next call tries again.
        /// </summary>
        public static LornenoListManager CreateLornenoListManager()
        {
			if(_objALM == null)
			{
				_objALM = new LornenoListManager();
			}
			return _objALM;
        }

		public LornenoFile GetLornenoFile (string LornenoFileID)
		{
			// Returns the live entry held in the active list. Changes to it are not written to
			// disk unless one of the update methods is called.
			return this._objActiveLornenoFiles [LornenoFileID];
		}
										
        public LornenoFilesEx GetLornenoFiles ()
		{
			// Returns a Clone of the collection, so callers can enumerate it while the active list
			// changes.
			return ((LornenoFilesEx)this._objActiveLornenoFiles.Clone ());
		}

		public LornenoFilesEx GetRecycleLornenoFiles ()
		{
			return (LornenoFilesEx)this._objRecycleLornenoFiles.Clone();
		} 

		public LornenoFilesEx GetLornenoFiles(LornenoFileState fileState)
		{
			LornenoFilesEx			objAfs = new LornenoFilesEx();

			// Filters on FileState and hands back a clone of the result list.
			lock (_objActiveLornenoFiles)
			{
				foreach (LornenoFile objAf in _objActiveLornenoFiles)
				{
					if (objAf.FileState == fileState)
					{
						objAfs.Add (objAf);
					}
				}
			}
			return ((LornenoFilesEx)objAfs.Clone());
		}

		public LornenoFile GetLornenoFileByPathByRef (string sClientLocation)
		{
			// Returns the live entry, while GetLornenoFileByPath below returns a clone, or null
			// when no entry has the path.
			LornenoFile			objAfs = (LornenoFile)this._objActiveLornenoFiles [LornenoListManager.UNIQUEPROPERTY, sClientLocation];
			
			return objAfs;
		}

        public LornenoFile GetLornenoFileByPath (string clientLocation)
		{
			LornenoFile			objAfs = (LornenoFile)this._objActiveLornenoFiles [LornenoListManager.UNIQUEPROPERTY, clientLocation];
			if (objAfs != null)
			{
				return (LornenoFile)objAfs.Clone ();
			}
			else
			{
				return objAfs;
			}
			
		}

		public LornenoFile GetRecycleLornenoFileByPath (string clientLocation)
		{
			return (LornenoFile)this._objRecycleLornenoFiles [LornenoListManager.UNIQUEPROPERTY, clientLocation];
		}

		public LornenoFilesEx GetRecycleLornenoFilesByPath(string sPath)
		{
			LornenoFilesEx			oAfs = new LornenoFilesEx();
			// Case-insensitive prefix match over the recycle list, taken without a lock. The
			// entries returned are the live recycle entries.
			foreach (LornenoFile objAf in _objRecycleLornenoFiles)
			{
				if(objAf.ClientLocation.ToLower().StartsWith(sPath.ToLower()))
				{
					oAfs.Add(objAf);
				}
			}
			return oAfs;
		}

        public void AddLornenoFiles (LornenoFile[] objAFs)
        {
			LornenoFilesEx			objNAFs = new LornenoFilesEx();
			LornenoFilesEx			objOAFs = new LornenoFilesEx();

			// Both the active list and the input array are locked for the whole batch. Updates are
			// gathered in objOAFs and new entries in objNAFs, then applied together at the end.
			lock (this._objActiveLornenoFiles.SyncRoot)
			{
				lock (objAFs.SyncRoot)
				{
			  
					for (int i = 0; i < objAFs.Length; i++)
					{
						LornenoFile			tempLornenoFile = objAFs [i];
						LornenoFile			objLornenoFile = GetLornenoFileByPath (tempLornenoFile.ClientLocation);

						if (objLornenoFile == null)
						{
							LornenoFile			objTempAF = null;

							try
							{
								// Path lookup in the recycle list returns a clone. If it throws
								// LornenoFileNotFoundException, the incoming object is used as is,
								// which skips the name-and-time search below.
								objTempAF = GetRecycleLornenoFile (tempLornenoFile);
							}
							catch (LornenoFileNotFoundException ex)
							{
								ExceptionPublisher.Publish (ex);
								objTempAF = tempLornenoFile;
							}

							// No path match anywhere. The active list is searched for a file with
							// the same name and UTC creation time, which is taken as the same file
							// under a new path. For example, a file moved from "C:\A\r.doc" to
							// "C:\B\r.doc" keeps its ID and gets the new path.
							if (objTempAF == null)
							{
								//RealFile Check from arbusfiles collection
								LornenoFile			objRealAF = GetRealFile (tempLornenoFile.ClientLocation);
								if (objRealAF != null)
								{
									objRealAF.ClientLocation = tempLornenoFile.ClientLocation;
									this.SetTag (objRealAF);
									this.SetWatchLocation (objRealAF);
									objRealAF.Invalidate();
									// The match came from the active list, so its ID exists and it
									// is queued as an update. The continue skips
									// CreateLornenoFile.
									objOAFs.Add (objRealAF);
									objTempAF = objRealAF;
									continue;
								}
								else
								{
									objRealAF = GetRealFileInRecycleList(tempLornenoFile.ClientLocation);
									if (objRealAF != null)
									{
										objRealAF.ClientLocation = tempLornenoFile.ClientLocation;
										this.SetTag(objRealAF);
										this.SetWatchLocation(objRealAF);
										objRealAF.Invalidate();
										// Found in the recycle list by name and creation time. It
										// returns to the active list with its old ID and is taken
										// out of the recycle list.
										objNAFs.Add(objRealAF);
										this._objRecycleLornenoFiles.Remove(objRealAF);
										objTempAF = objRealAF;
										continue;
									}
								}
							}
							else
							{
								// Path match in the recycle list. The cloned entry keeps its ID
								// through CreateLornenoFile, which then needs its Reserved0 to be
								// set.
								this._objRecycleLornenoFiles.Remove (objTempAF);
							}

							// Still null only when both the path and the name-and-time searches
							// found nothing, so the caller's object becomes the new entry.
							if (objTempAF == null)
							{
								objTempAF = tempLornenoFile;
							}

							// CreateLornenoFile returns null when the file has disappeared from
							// disk, and such a file is skipped without an error.
							LornenoFile			tempAF1 = this.CreateLornenoFile (objTempAF);
							if (tempAF1 != null)
							{
								objNAFs.Add (tempAF1);
							}
						}
						else
						{
							// Existing path match, which is a clone. It is refreshed and queued
							// only when Invalidate returns true.
							if (objLornenoFile.Invalidate ())
							{
								this.SetFileInfoEntries (objLornenoFile, objLornenoFile.ClientLocation);
								this.SetTag (objLornenoFile);
								this.SetWatchLocation (objLornenoFile);
								objOAFs.Add (objLornenoFile);
							}
						}
					}

					if (objNAFs.Count != 0)
					{
						// New entries go into memory first, then to disk in one bulk insert, and
						// are then cleared from the recycle list a second time.
						this._objActiveLornenoFiles.Add (objNAFs);
						this.StoreInActiveList (objNAFs);
						this.DeleteLornenoFilesFromRecycleBin (objNAFs);
						objNAFs.Clear();
						objNAFs = null;
					}
					if (objOAFs.Count != 0)
					{
						// Re-enters the active list's lock from the same thread. Every queued ID
						// is in the active list, so each entry is replaced and persisted.
						this.UpdateLornenoFiles (objOAFs);
						objOAFs.Clear();
						objOAFs = null;
					}
				}
			}
        }

        public void AddLornenoFile (string filePath)
        {
			LornenoFile				newLornenoFile = new LornenoFile();
			newLornenoFile.ClientLocation = filePath;
			// A bare entry with no ID, so CreateLornenoFile assigns a new one. The method returns
			// quietly when the file is not on disk.
			newLornenoFile = this.CreateLornenoFile(newLornenoFile);
			if (newLornenoFile == null)
			{
				return;
			}
			this._objActiveLornenoFiles.Add(newLornenoFile);
			this.StoreInActiveList(newLornenoFile);
			if (this._objRecycleLornenoFiles[newLornenoFile.LornenoFileID] != null)
			{
				this._objRecycleLornenoFiles.Remove(newLornenoFile);
			}
        }

		public void AddRecycleLornenoFile (LornenoFile objAF)
        {
			// Moves the given object back as it is, with no refresh of file times or size from
			// disk.
			this._objActiveLornenoFiles.Add (objAF);
			this.StoreInActiveList (objAF);
			this._objRecycleLornenoFiles.Remove (objAF);
        }

        /// <summary>
		/// Adds lorneno files from watch locations as per cofiguration.
		/// </summary>
		/// <param name="objTempAF">Lorneno File</param>
        public void AddLornenoFile (LornenoFile objTempAF)
        {
			LornenoFile				objAF = null;

			// Lookup order: active list by path, recycle list by path, active list by name and
			// creation time, recycle list by name and creation time, and only then a new entry.
			objAF = GetLornenoFileByPath (objTempAF.ClientLocation);
			if (objAF == null)
			{
				objAF = GetRecycleLornenoFile (objTempAF);
				
				if (objAF == null)
				{
					//RealFile Check in arbusfiles list
					objAF = GetRealFile (objTempAF.ClientLocation);

					// Found in the active list under another path, so the ID exists and
					// UpdateLornenoFile replaces it without calling back into this method.
					if (objAF != null)
					{
						objAF.ClientLocation = objTempAF.ClientLocation;
						this.SetTag (objAF);
						this.SetWatchLocation (objAF);
						objAF.Invalidate();
						this.SetFileInfoEntries (objAF, objAF.ClientLocation);
						this.UpdateLornenoFile (objAF);
					}
					else
					{
						//RealFile Check in recycle list
						objAF = GetRealFileInRecycleList (objTempAF.ClientLocation);

						if (objAF != null)
						{
							objAF.ClientLocation = objTempAF.ClientLocation;
							this.SetTag (objAF);
							this.SetWatchLocation (objAF);
							objAF.Invalidate();
							this.SetFileInfoEntries (objAF, objAF.ClientLocation);
							this._objActiveLornenoFiles.Add (objAF);
							
							try
							{
								// Save failures are published and not thrown, so the entry stays
								// in the in-memory list even if the disk write failed.
								this.StoreInActiveList (objAF);
							}
							catch (ObjectSaveException ex)
							{
								ExceptionPublisher.Publish (ex);
							}
							
							this._objRecycleLornenoFiles.Remove(objAF);
						}
						else
						{
							// CreateLornenoFile returns null when the file is gone from disk, and
							// nothing is added in that case.
							LornenoFile				newLornenoFile = this.CreateLornenoFile (objTempAF);
							if (newLornenoFile == null)
							{
								return;
							}
							this._objActiveLornenoFiles.Add(newLornenoFile);
							
							try
							{
								this.StoreInActiveList(newLornenoFile);
							}
							catch (ObjectSaveException ex)
							{
								ExceptionPublisher.Publish (ex);
							}
						}
					}
				}
				else
				{
					// Recycle path match: the entry is refreshed from disk and returned to the
					// active list with its old ID.
					objAF.Invalidate();
					this.SetFileInfoEntries (objAF, objAF.ClientLocation);
					this.SetTag (objAF);
					this.SetWatchLocation (objAF);
					this._objActiveLornenoFiles.Add (objAF);

					try
					{
						this.StoreInActiveList(objAF);
					}
					catch (ObjectSaveException ex)
					{
						ExceptionPublisher.Publish (ex);
					}
					
					this._objRecycleLornenoFiles.Remove (objAF);
				}
			}
			else
			{
				// Already active by path, so the entry is refreshed from disk and replaced in
				// place through UpdateLornenoFile.
				objAF.Invalidate();
				this.SetFileInfoEntries (objAF, objAF.ClientLocation);
				this.SetTag (objAF);
				this.SetWatchLocation (objAF);
				this.UpdateLornenoFile (objAF);
			}
        }

		public void RemoveRetrievedFile(LornenoFile objLornenoFile)
		{
			// Removes the recycled copy by ID and then again by path, which covers an entry with
			// the same ID and one at the same path under another ID.
			LornenoFile					objAF = this._objRecycleLornenoFiles [objLornenoFile.LornenoFileID];
			if (objAF != null)
			{
				this._objRecycleLornenoFiles.Remove (objAF);
			}
			objAF = null;
			objAF = this.GetRecycleLornenoFileByPath (objLornenoFile.ClientLocation);
			if (objAF != null)
			{
				this._objRecycleLornenoFiles.Remove (objAF);
			}
			objAF = null;
		}

		public void AddRetrievedLornenoFile (LornenoFile objLornenoFile)
		{
			// The recycle list is cleaned first. The entry is then inserted, or updated when its
			// ID is already active.
			this.RemoveRetrievedFile(objLornenoFile);

			if (this._objActiveLornenoFiles [objLornenoFile.LornenoFileID] == null)
			{
				this._objActiveLornenoFiles.Add (objLornenoFile);
				this.StoreInActiveList (objLornenoFile);
			}
			else
			{
				this.UpdateLornenoFile(objLornenoFile);
			}
		}

		public void AddLornenoFileInRecycleList(LornenoFile objLornenoFile)
		{
			if (objLornenoFile == null)
			{
				throw new ArgumentException ("Argument is Invalid");
			}
			
			// Adds to the in-memory recycle list only; the active list and the disk store are not
			// touched. The delete event is raised here whatever _IsPermanentDeletion holds.
			this._objRecycleLornenoFiles.Add (objLornenoFile);

			if (OnDeleteLornenoFile != null)
			{
				this.FireOnDeleteLornenoFile (this, new LornenoListEventArgs (objLornenoFile));
			}
		}

		private LornenoFile GetRecycleLornenoFile(LornenoFile objLornenoFile)
		{
			LornenoFile				oAFTemp = ((LornenoFile)this._objRecycleLornenoFiles[LornenoListManager.UNIQUEPROPERTY, objLornenoFile.ClientLocation]);
			if (oAFTemp != null)
			{
				// Callers get a clone, so changes they make do not reach the recycled entry.
				LornenoFile			oAF = (LornenoFile)oAFTemp.Clone();
				return oAF;
			}
			return oAFTemp;
		}

		public void DeleteLornenoFile(LornenoFile objAF)
        {
			// A clone goes to the recycle list and the original leaves the active list. Only a
			// save failure caused by a SerializationException is rethrown; other
			// ObjectSaveExceptions are dropped.
			LornenoFile					oAF = (LornenoFile)objAF.Clone();
			this._objRecycleLornenoFiles.Add (oAF);
			this._objActiveLornenoFiles.Remove (objAF);
			try
			{
				this.DeleteFromActiveList (objAF);
			}
			catch (ObjectSaveException e)
			{
				if (e.InnerException.GetType() == typeof(System.Runtime.Serialization.SerializationException))
				{
					throw e;
				}
			}
			oAF = null;
        }

		public void DeleteLornenoFilesTemporary (LornenoFilesEx objAFs, bool bFireEvent)
        {
			lock (this._objActiveLornenoFiles.SyncRoot)
			{
				// The flag is set inside the lock and set back to true after the lock is released.
				this._IsPermanentDeletion = bFireEvent;
				try
				{
					// The disk delete runs first. If it fails, the wrapped exception leaves before
					// the in-memory lists change.
					this.DeleteFromActiveList (objAFs);
				}
				catch (ObjectsSaveException e)
				{
					throw new LornenoFileDeleteException("Error writing lorneno file record to disk while deletion.", e);
				}
				this._objRecycleLornenoFiles.Add (objAFs);
				this._objActiveLornenoFiles.Remove (objAFs); 
				objAFs = null;
			}
			this._IsPermanentDeletion = true;
		}

        public void DeleteLornenoFilesPermanently (LornenoFilesEx objAFs, bool bFireEvent)
        {
			lock (this._objActiveLornenoFiles.SyncRoot)
			{
				// Uses the same flag handling as DeleteLornenoFilesTemporary, but the removed
				// entries are not put in the recycle list.
				this._IsPermanentDeletion = bFireEvent;
				try
				{
					this.DeleteFromActiveList(objAFs);
				}
				catch (ObjectsSaveException e)
				{
					throw new LornenoFileDeleteException("Error writing lorneno file record to disk while deletion.", e);
				}
				this._objActiveLornenoFiles.Remove(objAFs);  
				objAFs = null;
			}
			this._IsPermanentDeletion = true;
		}

		public void DeleteLornenoFilesPermanently (LornenoFilesEx objAFs)
		{
			lock (this._objActiveLornenoFiles.SyncRoot)
			{
				this._objActiveLornenoFiles.Remove(objAFs);	// _IsPermanentDeletion is true by default
			}
			// The disk delete runs after the lock is released, and its exceptions propagate
			// unwrapped after the entries have already left memory.
			this.DeleteFromActiveList (objAFs);
		}

		public void DeleteLornenoFileWhileRetrieval (LornenoFile objAF)
		{
			lock (this._objActiveLornenoFiles.SyncRoot)
			{
				// Removes the entry from memory and disk without adding it to the recycle list or
				// changing the deletion flag.
				this._objActiveLornenoFiles.Remove(objAF);
				this.DeleteFromActiveList(objAF);
			}
		}

        public void DeleteLornenoFilesFromRecycleBin (LornenoFilesEx objAFs)
        {
			lock (this._objRecycleLornenoFiles.SyncRoot)
			{
				this._objRecycleLornenoFiles.Remove(objAFs);
			}
        }

		public void DeleteLornenoFiles(LornenoFilesEx objAFs)
		{
			// The lock is taken on a clone's SyncRoot, and the input is cloned as well. The same
			// cloned set goes to the disk delete, the recycle list and the removal.
			LornenoFilesEx						oClonedAfs = (LornenoFilesEx)_objActiveLornenoFiles.Clone();

			lock(oClonedAfs.SyncRoot)
			{
				LornenoFilesEx					oClonedInputAfs = (LornenoFilesEx)objAFs.Clone();

				try
				{
					this.DeleteFromActiveList (oClonedInputAfs);
				}
				catch (ObjectsSaveException e)
				{
					// Only an OutOfMemoryException inside the save failure is rethrown. Other disk
					// failures are ignored, and the entries still move to the recycle list.
					if (e.InnerException.GetType() == typeof(System.OutOfMemoryException))
					{
						throw new LornenoFileDeleteException("Error writing lorneno file record to disk while deletion.", e);
					}
				}
				
				this._objRecycleLornenoFiles.Add(oClonedInputAfs);
				this._objActiveLornenoFiles.Remove(oClonedInputAfs);
				oClonedInputAfs = null;
			}
		}

        /// <summary>
        /// When the ID is not in the active list, this falls back to the full AddLornenoFile
        /// lookup. Save failures other than serialization errors are ignored.
        /// </summary>
        public void UpdateLornenoFile (LornenoFile objLornenoFile)
        {
			if (this._objActiveLornenoFiles [objLornenoFile.LornenoFileID] != null)
			{
				// Replaces the entry stored under this ID with the given object, then persists it.
				this._objActiveLornenoFiles [objLornenoFile.LornenoFileID] = objLornenoFile;
				try
				{
					this.UpdateInActiveList (objLornenoFile);
				}
				catch (ObjectSaveException e)
				{
					if (e.InnerException.GetType() == typeof(System.Runtime.Serialization.SerializationException))
					{
						throw new LornenoFileUpdateException("Error writing lorneno file record to disk while updation.", e);
					}
				}
			}
			else
			{
				this.AddLornenoFile(objLornenoFile);
			}
        }

		/// <summary>
		/// Unlike UpdateLornenoFile, an unknown ID is added directly as given, with no lookup by
		/// path or by name and creation time.
		/// </summary>
		public void UpdateAndAddLornenoFile (LornenoFile objLornenoFile)
		{
			// The whole check-and-write runs under the active list's lock.
			lock (this._objActiveLornenoFiles.SyncRoot)
			{
				if (this._objActiveLornenoFiles [objLornenoFile.LornenoFileID] != null)
				{
					this._objActiveLornenoFiles [objLornenoFile.LornenoFileID] = objLornenoFile;
					try
					{
						this.UpdateInActiveList (objLornenoFile);
					}
					catch (ObjectSaveException e)
					{
						if (e.InnerException.GetType() == typeof(System.Runtime.Serialization.SerializationException))
						{
							throw new LornenoFileUpdateException("Error writing lorneno file record to disk while updation.", e);
						}
					}
				}
				else
				{
					this._objActiveLornenoFiles.Add (objLornenoFile);
					this.StoreInActiveList (objLornenoFile);
					this._objRecycleLornenoFiles.Remove (objLornenoFile);
				}
			}
		}

		public void UpdateLornenoFiles(LornenoFilesEx objAFs)
		{
			// A null or empty batch returns without taking the lock.
			if (objAFs == null || objAFs.Count == 0)
			{
				return;
			}

			LornenoFilesEx		objTempAfs = new LornenoFilesEx();

			lock (_objActiveLornenoFiles.SyncRoot)
			{
				foreach (LornenoFile objAf in objAFs)
				{
					// Known IDs are replaced and persisted one by one; unknown IDs are collected.
					// For example, a batch of 3 with 2 known IDs gives 2 updates and then 1 bulk
					// insert.
					if (this._objActiveLornenoFiles [objAf.LornenoFileID] != null)
					{
						this._objActiveLornenoFiles [objAf.LornenoFileID] = objAf;
						try
						{
							this.UpdateInActiveList (objAf);
						}
						catch (ObjectSaveException e)
						{
							if (e.InnerException.GetType() == typeof(System.Runtime.Serialization.SerializationException))
							{
								throw new LornenoFileUpdateException("Error writing lorneno file record to disk while updation.", e);
							}
						}
					}
					else
					{
						objTempAfs.Add (objAf);
					}
				}
			}

			if (objTempAfs.Count != 0)
			{
				// Unknown IDs are added outside the lock. A BulkInsert failure is published, not
				// thrown, and the entries are then cleared from the recycle list.
				this._objActiveLornenoFiles.Add(objTempAfs);

				try
				{
					this.StoreInActiveList(objTempAfs);
				}
				catch (ObjectsSaveException e)
				{
					ExceptionPublisher.Publish(e);
				}
				
				this.DeleteLornenoFilesFromRecycleBin(objTempAfs);
			}
		}
        
        public long GetTotalData()
        {
			// The totals are read straight from the active collection's counters.
			return _objActiveLornenoFiles.TotalData;
        }

        public long GetArbussedData()
        {
			return _objActiveLornenoFiles.ArbussedData;
        }

		public long GetUnArbussedData()
		{
			return _objActiveLornenoFiles.UnArbussedData;
		}

        public long GetModifiedData()
        {
			return _objActiveLornenoFiles.ModifiedData;
        }

		#region Search Functions

		/// <summary>
		/// Each criterion is off when its argument is null, empty or ComparisonType.Empty. An entry
		/// must pass every enabled check, and the checks stop at the first failure. The live active
		/// entries are enumerated without a lock and returned uncloned.
		/// </summary>
		public LornenoFilesEx Search(string FolderLocation, bool IsDeep, string FileName, ComparisonType datecomparison, DateType datetype, DateTime dtFromDate, DateTime dtToDate, ComparisonType sizecomparison, long MinSize, long MaxSize, string[] Filters, bool IsCaseSensitive )
		{
			LornenoFilesEx				objAFs = new LornenoFilesEx();
			bool						bIsFolderLocationChecked = false;
			bool						bIsFilterChecked = false;
			bool						bIsFileNameChecked = false;
			bool						bIsSizeChecked = false;
			bool						bIsDateChecked = false;

			if(FolderLocation == null || FolderLocation.Length == 0)
			{
				bIsFolderLocationChecked = false;
			}
			else
			{
				bIsFolderLocationChecked = true;
			}
			if(FileName == null || FileName.Length == 0)
			{
				bIsFileNameChecked = false;
			}
			else
			{
				bIsFileNameChecked = true;
			}
			if(Filters == null || Filters.Length == 0)
			{
				bIsFilterChecked = false;
			}
			else
			{
				bIsFilterChecked = true;
			}
			if(datecomparison != ComparisonType.Empty && datetype != DateType.Empty)
			{
				bIsDateChecked = true;
			}
			if(sizecomparison != ComparisonType.Empty)
			{
				bIsSizeChecked = true;
			}
			
			if (_objActiveLornenoFiles != null)
			{
				bool bMatchFound;
				foreach (LornenoFile objAF in _objActiveLornenoFiles)
				{
					bMatchFound = true;
					if(bIsSizeChecked == true)
					{
						// The size is given in whole kilobytes by integer division, so MinSize and
						// MaxSize are in KB. For example, 1536 bytes gives 1.
						bMatchFound = IsPresent(objAF.Size/1024, sizecomparison, MinSize, MaxSize);
					}

					if(bIsFileNameChecked)
					{
						if(bMatchFound)
						{
							bMatchFound = IsPresent(objAF, FileName);
						}
					}

					if(bIsDateChecked)
					{
						if(bMatchFound)
						{
							bMatchFound = IsPresent(objAF, datecomparison, datetype, dtFromDate, dtToDate);
						}
					}
					
					if(bIsFilterChecked == true)
					{
						if(bMatchFound)
						{
							bMatchFound = IsPresent(objAF, Filters);
						}
					}

					if(bIsFolderLocationChecked == true)
					{
						if(bMatchFound)
						{
							bMatchFound = IsPresent(objAF, FolderLocation, IsDeep);
						}
					}

					if(bMatchFound)
					{
						objAFs.Add(objAF);
					}
				}

				
			}
			return objAFs;
		}

		/// <summary>
		/// Between is inclusive on both ends, so 20 passes Between 10 and 20. Exact needs MinSize,
		/// MaxSize and the size all equal. Any other comparison value gives false.
		/// </summary>
		private bool IsPresent(long Size, ComparisonType comparisontye, long MinSize, long MaxSize)
		{
			switch(comparisontye)
			{
				case ComparisonType.Between:
					if(MaxSize >= Size && (MinSize <= Size))
					{
						return true;
					}
					break;

				case ComparisonType.Exact:
					if(Size == MaxSize  &&  Size == MinSize)
					{
						return true;
					}
					break;

				case ComparisonType.Minimun:
					if(Size >= MinSize)
					{
						return true;
					}
					break;

				case ComparisonType.Maximum:
					if(Size <= MaxSize)
					{
						return true;
					}
					break;
			}
			return false;
		}

		private bool IsPresent(LornenoFile objAF, string FileName)
		{
			// Case-insensitive substring match, so "rep" matches "Q1Report.doc".
			if(objAF.Name.ToLower().IndexOf(FileName.ToLower()) >= 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A separator is added to FolderName. With IsDeep, a folder match is any substring match
		/// that ignores case, so subfolders match; without it, only files directly in the folder match.
		/// </summary>
		private bool IsPresent(LornenoFile objAF, string FolderName, bool IsDeep)
		{
			if(FolderName.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) != true)
			{
				FolderName = FolderName + System.IO.Path.DirectorySeparatorChar;
			}

			string		sLocation = objAF.ClientLocation.ToLower();
			// Without IsDeep, no separator may follow the folder prefix. With FolderName
			// "C:\Docs\", which is 8 characters, "c:\docs\a.txt" passes but "c:\docs\sub\a.txt"
			// fails. With IsDeep, the folder may appear anywhere in the path.
			if(IsDeep ? sLocation.IndexOf(FolderName.ToLower()) > -1 : (sLocation.StartsWith(FolderName.ToLower()) && sLocation.IndexOf(System.IO.Path.DirectorySeparatorChar, FolderName.Length) == -1))
			{
				return true;
			}
			return false;
		}

		private bool IsPresent(LornenoFile objAF, string[] Filters)
		{
			foreach(string strExt in Filters)
			{
				// The filters must include the dot, as in ".xls", because GetExtension returns it.
				// This differs from DeleteLornenoFileByType, which expects no dot.
				if(System.IO.Path.GetExtension(objAF.ClientLocation.ToLower()) == strExt.ToLower())
				{
					return true;
				}
			}
			return false;
		}

		private bool IsPresent(LornenoFile objAF, ComparisonType datecomparison, DateType datetype, DateTime dtFromDate, DateTime dtToDate)
		{
			if(datecomparison != ComparisonType.Empty && datetype != DateType.Empty)
			{
				// The date type picks which timestamp is tested. The stored times are UTC, as set
				// by SetFileInfoEntries, while the caller's dates are used as given.
				switch(datetype)
				{
					case DateType.Accessed:
						if(IsPresent(objAF.Accessed, datecomparison, dtFromDate, dtToDate) == true)
						{
							return true;
						}
						break;
					case DateType.Modified:
						if(IsPresent(objAF.Modified, datecomparison, dtFromDate, dtToDate) == true)
						{
							return true;
						}
						break;
					case DateType.Created:
						if(IsPresent(objAF.Created, datecomparison, dtFromDate, dtToDate) == true)
						{
							return true;
						}
						break;
					case DateType.Arbussed:
						if(IsPresent(objAF.LastArbussed, datecomparison, dtFromDate, dtToDate) == true)
						{
							return true;
						}
						break;
				}
			}
			return false;
		}

		/// <summary>
		/// Only the date parts are compared, so a time late on the To day still passes Between.
		/// Exact needs both bounds on the same day as the value.
		/// </summary>
		private bool IsPresent(DateTime DateToCompare, ComparisonType datecomparison, DateTime dtFrom, DateTime dtTo)
		{
			switch(datecomparison)
			{
				case ComparisonType.Between:
					if(dtTo.Date >= DateToCompare.Date && (dtFrom.Date <= DateToCompare.Date))
					{
						return true;
					}
					break;

				case ComparisonType.Exact:
					if(DateToCompare.Date == dtTo.Date  &&  DateToCompare.Date == dtFrom.Date)
					{
						return true;
					}
					break;

				case ComparisonType.Minimun:
					if(DateToCompare.Date >= dtFrom.Date)
					{
						return true;
					}
					break;

				case ComparisonType.Maximum:
					if(DateToCompare.Date <= dtTo.Date)
					{
						return true;
					}
					break;
			}
			return false;
		}

		#endregion Search Functions

		private void Initialize()
		{
			try
			{
				// The configuration must exist first, because LoadActiveLornenoFiles reads
				// Reserved5 and SetTag and SetWatchLocation read watch locations.
				this.objConfigMgr = ConfigurationManager.CreateConfiguration();
			}
			catch (ConfigurationNotInitiliazedException e)
			{
				throw new LornenoListMgrInitException("Unable to initailize LornenoList Mgr", e);
			}

			try
			{
				this.LoadActiveLornenoFiles();
			}
			catch (LornenoListLoadException e)
			{
				throw e;
			}
			
			// The recycle list always starts empty; nothing is read from disk for it.
			this.LoadRecycleLornenoFiles();
		}

		private void LoadActiveLornenoFiles ()
		{
			string				sALpath;

			sALpath = Lorneno.Common.Helper.GetLornenoFilePath();
			// The store is keyed by the LornenoFileID property of LornenoFile records at the
			// helper-supplied path.
			this._fmActiveList = new FileManager (sALpath, typeof(LornenoFile), "LornenoFileID");
			Hashtable			objTALAF = null;
			
			try
			{
				// Loads the active lorneno file list.
				objTALAF = this._fmActiveList.Load();
			}
			catch (LornenoListLoadException alle)
			{
				// When the main list fails to load, the failure is published and the backup, if
				// there is one, becomes the main list by being saved over it. Without a backup, an
				// empty list is saved.
				ExceptionPublisher.Publish (alle);
				if(this._fmActiveList.IsBackListExists() == true)
				{
					try
					{
						objTALAF = this._fmActiveList.LoadBackupList();
					}
					catch (BackupListLoadException blle)
					{
						throw new ActiveListLoadException("Error loading active lorneno list.", blle);
					}
					// This Save runs inside a catch block, so a BackupListSaveException from it is
					// not caught by the sibling catch below and propagates as it is.
					this._fmActiveList.Save (objTALAF);
				}
				else
				{
					objTALAF = new Hashtable();
					this._fmActiveList.Save(objTALAF);    
				}
			}
			catch (BackupListSaveException blse)
			{
				throw new ActiveListLoadException("Unable to save backuplist", blse);
			}

			this._objActiveLornenoFiles = new LornenoFilesEx();
			// The path index is created before any entry is added, so path lookups cover the
			// loaded entries.
			this._objActiveLornenoFiles.AddIndexer(UNIQUEPROPERTY);
			this.AttachActiveLornenoFileEvents();

			LornenoFilesEx	tempLornenoFiles = new LornenoFilesEx();
			// Reserved5 is a one-time flag that is reset to "false" once it has been handled. The
			// list passed to UpdateLornenoFiles is always empty, so that call returns at once.
			bool			bReturn = System.Convert.ToBoolean(this.objConfigMgr.GetReservedConfiguration().Reserved5);

			// The handlers are already attached, so loading raises the collection's add events. No
			// outside listener can have subscribed yet, because the instance is still under
			// construction.
			foreach (LornenoFile tempAF in objTALAF.Values)
			{
				this._objActiveLornenoFiles.Add (tempAF);
			}

			if (bReturn)
			{
				this.UpdateLornenoFiles(tempLornenoFiles);
				ConfigReserved			objConfigReserved = this.objConfigMgr.GetReservedConfiguration();
				// The flag is written back as "false" so the handling runs once. A failed
				// configuration save is only published.
				objConfigReserved.Reserved5 = "false";
				this.objConfigMgr.SetReservedConfiguration (objConfigReserved);

				try
				{
					this.objConfigMgr.Save();
				}
				catch (ConfigurationSaveException csex)
				{
					ExceptionPublisher.Publish (csex);
				}
			}
		}

		private void LoadRecycleLornenoFiles()
		{
			this._objRecycleLornenoFiles = new LornenoFilesEx();
			// Memory only, and indexed on the same path property as the active list.
			this._objRecycleLornenoFiles.AddIndexer(UNIQUEPROPERTY);
		}

		private void AttachActiveLornenoFileEvents()
		{
		  // Every change to the active collection reaches the manager's listeners through these
		  // handlers.
		  this._objActiveLornenoFiles.OnAdd						+= new LornenoFilesHandler(_objActiveLornenoFiles_OnAdd);
		  this._objActiveLornenoFiles.OnBulkAdd					+= new LornenoFilesExHandler(_objActiveLornenoFiles_OnBulkAdd);

		  this._objActiveLornenoFiles.OnDelete					+= new LornenoFilesHandler(_objActiveLornenoFiles_OnDelete);
		  this._objActiveLornenoFiles.OnBulkDelete				+= new LornenoFilesExHandler(_objActiveLornenoFiles_OnBulkDelete);

		  this._objActiveLornenoFiles.OnUpdate					+= new LornenoFilesUpdateHandler(_objActiveLornenoFiles_OnUpdate);
		  this._objActiveLornenoFiles.OnClear						+= new OnClearHandler(_objActiveLornenoFiles_OnClear);
		  this._objActiveLornenoFiles.OnSizeChange				+= new OnSizeChangeHandler(_objActiveLornenoFiles_OnSizeChange);
		  this._objActiveLornenoFiles.OnBulkUpdate				+= new LornenoFilesBulkUpdateHandler(_objActiveLornenoFiles_OnBulkUpdate);
		}

		private void AttachRecycleLornenoFilesEvents()
		{
		}

		/// <summary>
		/// Finds an active entry for the same file under another path: the file name must match and
		/// the stored Created must equal the file's creation time converted to UTC. The first match
		/// from a cloned list is returned as a fresh clone, and null is returned when nothing
		/// matches.
		/// </summary>
		public LornenoFile GetRealFile(string ClientLocation)
		{
			FileInfo			fInfo;

			lock (this._objActiveLornenoFiles.SyncRoot)
			{
				fInfo = new FileInfo(ClientLocation);

				if (fInfo != null)
				{
					LornenoFilesEx	objAfs = this.GetLornenoFiles();
					foreach (LornenoFile tmpAF in objAfs)
					{
						if (fInfo.Name == tmpAF.Name)
						{
							if (tmpAF.Created == fInfo.CreationTime.ToUniversalTime())
							{
								LornenoFile					oClone = (LornenoFile)tmpAF.Clone();
								return oClone;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Same match as GetRealFile, but the object returned comes from GetLornenoFiles rather
		/// than being cloned again here.
		/// </summary>
		public LornenoFile GetRealFileByRef(string ClientLocation)
		{
			FileInfo			fInfo;

			lock (this._objActiveLornenoFiles.SyncRoot)
			{
				fInfo = new FileInfo(ClientLocation);

				if (fInfo != null)
				{
					LornenoFilesEx	objAfs = this.GetLornenoFiles();
					foreach (LornenoFile tmpAF in objAfs)
					{
						if (fInfo.Name == tmpAF.Name)
						{
							if (tmpAF.Created == fInfo.CreationTime.ToUniversalTime())
							{
								return tmpAF;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Same name and UTC creation-time match as GetRealFile, run against a clone of the recycle
		/// list, returning a clone of the first match.
		/// </summary>
		public LornenoFile GetRealFileInRecycleList(string ClientLocation)
		{
			FileInfo			fInfo;

			lock (this._objRecycleLornenoFiles.SyncRoot)
			{
				fInfo = new FileInfo(ClientLocation);

				if (fInfo != null)
				{
					LornenoFilesEx	objAfs = this.GetRecycleLornenoFiles();
					lock (objAfs)
					{
						foreach (LornenoFile tmpAF in objAfs)
						{
							if (fInfo.Name == tmpAF.Name)
							{
								if (tmpAF.Created == fInfo.CreationTime.ToUniversalTime())
								{
									LornenoFile						oClone = (LornenoFile)tmpAF.Clone();
									return oClone;
								}
							}
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Same match as GetRealFileInRecycleList, but the entry is returned from the cloned list
		/// without being cloned again.
		/// </summary>
		public LornenoFile GetRealFileInRecycleListByRef (string ClientLocation)
		{
			FileInfo			fInfo;

			lock (this._objRecycleLornenoFiles.SyncRoot)
			{
				fInfo = new FileInfo(ClientLocation);

				if (fInfo != null)
				{
					LornenoFilesEx	objAfs = this.GetRecycleLornenoFiles();
					lock (objAfs)
					{
						foreach (LornenoFile tmpAF in objAfs)
						{
							if (fInfo.Name == tmpAF.Name)
							{
								if (tmpAF.Created == fInfo.CreationTime.ToUniversalTime())
								{
									return tmpAF;
								}
							}
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Returns null when the file is not on disk. An entry without an ID gets a new ID, the
		/// state None and an empty server location. An entry with an ID keeps its state but must
		/// already carry Reserved0, or it throws.
		/// </summary>
		private LornenoFile CreateLornenoFile (LornenoFile objAF)
		{
			if (this.SetFileInfoEntries (objAF, objAF.ClientLocation))
			{
				if (objAF.LornenoFileID == null || objAF.LornenoFileID == String.Empty)
				{
					objAF.LornenoFileID = Helper.GetNewLornenoFileID();
					objAF.FileState = LornenoFileState.None;
					objAF.ServerLocation = String.Empty;
					this.SetTag (objAF);
					this.SetWatchLocation (objAF);
					objAF.Type = LornenoEntityType.File;
				}
				else
				{
					if (objAF.Reserved0 == null)
					{
						throw new InvalidLornenoFileException ("Bad arbusfile object as it does not had its watch location set");
					}
					
					objAF.ServerLocation = String.Empty;
					this.SetTag (objAF);
					this.SetWatchLocation (objAF);
					objAF.Type = LornenoEntityType.File;
				}
				return objAF;
			}
			return null;
		}

		/// <summary>
		/// True when a configured watch location equals the folder once both are normalized by
		/// MendYourWays. The comparison is case-sensitive, and it throws when no watch locations
		/// are configured.
		/// </summary>
		private bool IsWatched (string strSpecialFolderPath)
		{
            ConfigWatchLocation[]		owl = this.objConfigMgr.GetWatchLocationsConfiguration();
			if (owl == null || owl.Length == 0)
			{
				throw new ConfigWLNotFoundException("Error: Watch location not initialized in the configuration file.");
			}
			for (int i = 0;	i < owl.Length; i++)
			{
                string					s = owl[i].Path;
				if (MendYourWays (s) == MendYourWays (strSpecialFolderPath))
				{
					return true;
				}
			}
			return false;
		}

		public void SetTag (LornenoFile objAF)
		{
			bool						bIsNameSet = false;
			// Only Desktop and MyDocuments are considered, and only when that folder is itself a
			// configured watch location. The first one found wins.
			foreach (System.Environment.SpecialFolder sf in System.Enum.GetValues(typeof (System.Environment.SpecialFolder)))
			{
				if (sf == System.Environment.SpecialFolder.Desktop || sf == System.Environment.SpecialFolder.MyDocuments)
				{
					string					strSpecialFolderPath = System.Environment.GetFolderPath (sf);
					
					if (objAF.ClientLocation.StartsWith(strSpecialFolderPath) && this.IsWatched (strSpecialFolderPath))
					{
						bIsNameSet = true;
						// The tag is the folder's enum name, a semicolon and the folder path
						// length. For example, a desktop at "C:\Home\Desktop" gives "Desktop;15".
						// Any other path gets a null tag.
						objAF.Tag = sf.ToString() + ";" + strSpecialFolderPath.Length;
						break;
					}
				}
			}
			if (!bIsNameSet)
			{
				objAF.Tag = null;
			}
		}

		public void SetWatchLocation (LornenoFile objAF)
		{
			ConfigWatchLocation[]		owl = this.objConfigMgr.GetWatchLocationsConfiguration();
			if (owl == null || owl.Length == 0)
			{
				throw new ConfigWLNotFoundException();
			}
			// An exact match, after normalization, stops the loop. A prefix match is recorded but
			// the loop goes on, so the last prefix match in configuration order wins. When nothing
			// matches, Reserved0 keeps its old value.
			for (int i = 0; i < owl.Length; i++)
			{
				if (MendYourWays (objAF.ClientLocation) == MendYourWays(owl[i].Path))
				{
					// The stored value is the location's path length, a semicolon and its
					// IncludeSubDirectories value. "C:\Docs" with subfolders gives "7;True".
					objAF.Reserved0 = owl[i].Path.Length.ToString() + ";" + owl[i].IncludeSubDirectories.ToString();
					return;
				}
				else if (objAF.ClientLocation.StartsWith(owl[i].Path))
				{
					objAF.Reserved0 = owl[i].Path.Length.ToString() + ";" + owl[i].IncludeSubDirectories.ToString();
				}
			}
		}

		/// <summary>
		/// Returns false, leaving the object unchanged, when the file does not exist on disk.
		/// Otherwise it fills the name, the full path, the UTC times and the size in bytes. Path
		/// failures are wrapped in LornenoFileInitException.
		/// </summary>
		private bool SetFileInfoEntries (LornenoFile objAF, string sClientLocation)
		{
			// A missing file returns false with the object unchanged, which CreateLornenoFile
			// turns into a null result.
			if (!File.Exists(sClientLocation))
			{
				return false;
			}

			FileInfo					oFileInfo = null;
			oFileInfo = new FileInfo (sClientLocation);				
			objAF.Name = oFileInfo.Name;
			try
			{
				objAF.ClientLocation = Path.GetFullPath (sClientLocation);
			}
			catch (System.Security.SecurityException e)
			{
				throw new LornenoFileInitException("Unable to initialize arbusfile object.", e);
			}
			catch (NotSupportedException e)
			{
				throw new LornenoFileInitException("Unable to initialize arbusfile object.", e);
			}
			catch (PathTooLongException e)
			{
				throw new LornenoFileInitException("Unable to initialize arbusfile object.", e);
			}
			objAF.Accessed = oFileInfo.LastAccessTime.ToUniversalTime();
			objAF.Created = oFileInfo.CreationTime.ToUniversalTime();
			objAF.Modified = oFileInfo.LastWriteTime.ToUniversalTime();
			objAF.Size = oFileInfo.Length;
			return true;
		}

		private void StoreInActiveList (LornenoFile objAF)
		{
			this._fmActiveList.Insert (objAF);
		}

		private void StoreInActiveList (LornenoFilesEx objAFs)
		{
			// The collection is copied into an array because the file manager's bulk calls take
			// arrays.
			LornenoFile					[]arrAFs = new LornenoFile [objAFs.Count];
			objAFs.CopyTo(arrAFs,0);
			this._fmActiveList.BulkInsert(arrAFs);
		}

		private void UpdateInBulkActiveList(LornenoFilesEx objAFs)
		{
			LornenoFile			[]arrAFs = new LornenoFile[objAFs.Count];
			objAFs.CopyTo(arrAFs,0);
			this._fmActiveList.BulkUpdate(arrAFs);
		}

		private void UpdateInActiveList (LornenoFile objAF)
		{
			this._fmActiveList.Update (objAF);
		}

		private void DeleteFromActiveList (LornenoFile objAF)
		{
			this._fmActiveList.Delete (objAF);
		}

		private void DeleteFromActiveList (LornenoFilesEx objAFs)
		{
			LornenoFile			[]arrAFs = new LornenoFile [objAFs.Count];
			objAFs.CopyTo(arrAFs,0);
			this._fmActiveList.BulkDelete (arrAFs);
		}

		private void StoreInRecycleBin (LornenoFile objAF)
		{
		} 

		private void DeleteFromRecycleBin (LornenoFile objAF)
		{
		}

		private void UpdateInRecycleBin (LornenoFile objAF)
		{
		}

        /// <summary>
        /// Turns alternate separators into the main one and adds a trailing separator when the path
        /// has no extension. For example, "C:/Docs" becomes "C:\Docs\" and "C:\a.txt" is unchanged.
        /// A folder such as "C:\v1.2" counts as having an extension and gets no separator. Case is
        /// left unchanged.
        /// </summary>
        protected string MendYourWays (string Path)
        {
			Path = Path.Replace (System.IO.Path.AltDirectorySeparatorChar.ToString(), System.IO.Path.DirectorySeparatorChar.ToString());
			if (!System.IO.Path.HasExtension (Path))
			{
				if (!Path.EndsWith (System.IO.Path.DirectorySeparatorChar.ToString()))
				{
					Path = Path + System.IO.Path.DirectorySeparatorChar.ToString();
				}
			}
			return Path;
		}

		/// <summary>
		/// Rechecks every active entry against the given filters and locations. Entries that are
		/// missing, that fail a test, or that throw move to the recycle list through
		/// DeleteLornenoFiles. Entries that pass are written back through UpdateLornenoFiles only
		/// when Invalidate returned true.
		/// </summary>
		public void ValidateLornenoList (Location[] CurrentLocations, string[] CurrentFilters)
		{
			Hashtable					objFilters = new Hashtable();
			foreach (string str in CurrentFilters)
			{
				string					strTempExt = str;
				if (!str.StartsWith("."))
				{
					strTempExt = "." + str;
				}
				// Filters are stored lowercase with a leading dot, so "XLS" and ".xls" give the
				// same key. Passing both makes Hashtable.Add throw before any entry is touched.
				objFilters.Add (strTempExt.ToLower(), strTempExt.ToLower());
			}
			
			LornenoFilesEx					objAFs2 = new LornenoFilesEx();
			LornenoFilesEx					objAFs = (LornenoFilesEx)_objActiveLornenoFiles.Clone();
			
			lock (objAFs.SyncRoot)
			{
				LornenoFilesEx						objAfsTemp = new LornenoFilesEx();
				IEnumerator						iNumerator = objAFs.GetEnumerator();
				
				while(iNumerator.MoveNext())
				{
					LornenoFile				tmpAF = iNumerator.Current as LornenoFile;
					
					try
					{
						LornenoFile				objAF = (LornenoFile)tmpAF.Clone();
						
						// Invalidate runs on a clone. The live entry changes only when the clone
						// is written back through UpdateLornenoFiles.
						bool					isFileExists = objAF.Invalidate();

						if (objAF.FileState == LornenoFileState.NotAvailable)
						{
							objAfsTemp.Add (tmpAF);
							continue;
						}

						bool					isFilterMatched = false;

						if (objFilters [Path.GetExtension(objAF.ClientLocation).ToLower()] != null)
						{
							isFilterMatched = true;
						}

						bool					isLocationMatched = false;

						if (isFilterMatched)
						{
							foreach (Location tmpLocation in CurrentLocations)
							{
								if (tmpLocation.IncludeSubDirectories)
								{
									// The location is normalized with a trailing separator, so
									// "C:\Docs" takes "C:\Docs\x\a.txt" but not "C:\Docs2\a.txt".
									// The test is case-sensitive.
									if (!objAF.ClientLocation.StartsWith(MendYourWays(tmpLocation.Path)))
									{
										continue;
									}
									isLocationMatched = true;
									break;
								}
								else
								{
									// Without subfolders, the entry's parent folder must equal the
									// location. For example, "C:\Docs\a.txt" has the parent
									// "C:\Docs", and both normalize to "C:\Docs\". The second test
									// matches a location that names the file itself.
									if (MendYourWays(Path.GetDirectoryName(objAF.ClientLocation)) == MendYourWays(tmpLocation.Path) || MendYourWays(objAF.ClientLocation) == MendYourWays(tmpLocation.Path))
									{
										isLocationMatched = true;
										break;
									}
								}
							}
						}

						if (!isFilterMatched || !isLocationMatched)
						{
							objAfsTemp.Add(tmpAF);
						}
						else if (isFileExists)
						{
							objAFs2.Add (objAF);
						}
					}
					catch(Exception generalException)
					{
						// Any exception for one entry moves that entry to the recycle list and
						// lets the loop carry on with the rest.
						objAfsTemp.Add(tmpAF);
						ExceptionPublisher.Publish(generalException);
					}
				}

				if (objAfsTemp.Count > 0)
				{
					this.DeleteLornenoFiles(objAfsTemp);
				}

				if (objAFs2.Count > 0)
				{	
					lock (objAFs2.SyncRoot)
					{
						this.UpdateLornenoFiles(objAFs2);
					}
				}
			}
		}

		private void _objActiveLornenoFiles_OnAdd(object sender, LornenoFileEventArgs e)
		{
			if(OnAddLornenoFile != null)
			{
				this.FireOnAddLornenoFile(this, new LornenoListEventArgs(e.LornenoFile));
			}
		}

		private void _objActiveLornenoFiles_OnDelete(object sender, LornenoFileEventArgs e)
		{
			// The single delete event is suppressed while a bulk method has set the flag to false.
			if(OnDeleteLornenoFile != null && this._IsPermanentDeletion == true)
			{
				this.FireOnDeleteLornenoFile(this, new LornenoListEventArgs(e.LornenoFile));
			}
		}

		private void _objActiveLornenoFiles_OnUpdate(object sender, LornenoFilesUpdateEventArgs e)
		{
			if(OnUpdateLornenoFile != null)
			{
				this.FireOnUpdateLornenoFile(this, new LornenoListEventArgs(e.NewLornenoFile));
			}

			if (this.OnLastArbussedTimeChange != null)
			{
				// Follows every single update, whether or not anyone listens to
				// OnUpdateLornenoFile.
				this.FireOnLastArbussedTimeChange (this, this._objActiveLornenoFiles.LastFileArbussedTime);
			}
		}

		private void _objActiveLornenoFiles_OnClear(object sender)
		{
			if(OnClear != null)
			{
				this.FireOnClear (this);
			}
		}

		private void _objActiveLornenoFiles_OnSizeChange(object sender, long TotalSize, long ArbusedSize, long UnarbussedData, long ModifiedData)
		{
			if (OnSizeChange != null)
			{
				this.FireOnSizeChange(this, TotalSize, ArbusedSize, UnarbussedData, ModifiedData);
			}
		}

		private void _objRecycleLornenoFiles_OnAdd(object sender, LornenoFileEventArgs e)
		{

		}

		private void _objRecycleLornenoFiles_OnDelete(object sender, LornenoFileEventArgs e)
		{

		}

		private void _objRecycleLornenoFiles_OnUpdate(object sender, LornenoFilesUpdateEventArgs e)
		{

		}

		private void _objRecycleLornenoFiles_OnClear(object sender)
		{

		}

		private void _objRecycleLornenoFiles_OnSizeChange(object sender, long TotalSize, long ArbussedSize)
		{

		}

		private void _objActiveLornenoFiles_OnBulkAdd(object sender, LornenoFilesEventArgs e)
		{
			if(OnBulkAddLornenoFile != null)
			{
				this.FireOnBulkAddLornenoFile(this, new LornenoListBulkEventArgs(e.LornenoFiles));
			}
		}

		private void _objRecycleLornenoFiles_OnBulkAdd(object sender, LornenoFilesEventArgs e)
		{

		}

		/// <summary>
		/// The flag picks the event for a bulk delete. When it is true the listeners get
		/// OnBulkDeleteLornenoFile; when it is false they get OnBulkPermanentDeleteLornenoFile
		/// instead, even if nobody listens to the first.
		/// </summary>
		private void _objActiveLornenoFiles_OnBulkDelete(object sender, LornenoFilesEventArgs e)
		{
			if(OnBulkDeleteLornenoFile != null && this._IsPermanentDeletion == true)
			{
				this.FireOnBulkDeleteLornenoFile(this, new LornenoListBulkEventArgs(e.LornenoFiles));
			}
			else
			{
				this.FireOnPermanentDeleteLornenoFile(this, new LornenoListBulkEventArgs(e.LornenoFiles));
			}
		}

		private void _objActiveLornenoFiles_OnBulkUpdate(LornenoFilesEx objOldAfs, LornenoFilesEx objNewAfs)
		{
			// The old and new collections are passed on as the arguments, with no sender.
			if (OnBulkUpdateLornenoFile != null)
			{
				this.FireOnBulkUpdateLornenoFile(objOldAfs, objNewAfs);
			}
		}

		private void FireOnAddLornenoFile (object sender, LornenoListEventArgs e)
		{
			// The event is copied into a local before the call, so an unsubscribe on another
			// thread cannot null it between the check and the call.
			LornenoListEventHandler			del = OnAddLornenoFile;
			this.ProcessDelegate(del, sender, e);
		}

		private void FireOnBulkAddLornenoFile (object sender, LornenoListBulkEventArgs e)
		{
			LornenoListBulkEventHandler			del = OnBulkAddLornenoFile;
			this.ProcessDelegate(del, sender, e);
		}
 
		private void FireOnDeleteLornenoFile (object sender, LornenoListEventArgs e)
		{
			LornenoListEventHandler			del = OnDeleteLornenoFile;
			this.ProcessDelegate(del, sender, e);
		}

		private void FireOnPermanentDeleteLornenoFile (object sender, LornenoListBulkEventArgs e)
		{
			LornenoListBulkEventHandler					del = OnBulkPermanentDeleteLornenoFile;
			this.ProcessDelegate(del, sender, e);
		}

		private void FireOnBulkDeleteLornenoFile (object sender, LornenoListBulkEventArgs e)
		{
			LornenoListBulkEventHandler			del = OnBulkDeleteLornenoFile;
			this.ProcessDelegate(del, sender, e);
		}

		private void FireOnUpdateLornenoFile (object sender, LornenoListEventArgs e)
		{
			LornenoListEventHandler				del = OnUpdateLornenoFile;
			this.ProcessDelegate(del, sender, e);
		}
 
		private void FireOnBulkUpdateLornenoFile (LornenoFilesEx objOldAFs, LornenoFilesEx  objNewAFs)
		{
			LornenoListBulkUpdateEventHandler		del = OnBulkUpdateLornenoFile;
			this.ProcessDelegate(del, objOldAFs, objNewAFs);
		}
		
		private void FireOnClear(object sender)
		{
			OnClearHandler						del = OnClear;
			this.ProcessDelegate(del, sender);
		}

		private void FireOnSizeChange(object sender, long TotalSize, long ArbussedSize, long UnarbussedData, long ModifiedData)
		{
			OnSizeChangeHandler					del = OnSizeChange;
			this.ProcessDelegate(del, sender, TotalSize, ArbussedSize, UnarbussedData, ModifiedData);
		}

		private void FireOnLastArbussedTimeChange (object sender, DateTime dtLastArbussedTime)
		{
			OnLastArbussedTimeChangeHandler						del = OnLastArbussedTimeChange;
			this.ProcessDelegate(del, sender, dtLastArbussedTime);
		}

		private void ProcessDelegate(Delegate del, params object[] args)
		{
			Delegate					tempDelegate = del;
			// A null delegate, meaning no subscribers, returns without doing anything.
			if (tempDelegate == null)
			{
				return;
			}

			Delegate[]					members = tempDelegate.GetInvocationList();
			
			// Each subscriber is called separately so each one can be marshalled to its own
			// thread. An exception from one stops the loop, and the later subscribers are not
			// called.
			foreach (Delegate d in members)
			{
				this.InvokeDelegate(d, args);
			}
		}

		private void InvokeDelegate(Delegate del, object[] args)
		{
			//The synchrone object
			ISynchronizeInvoke			synched = del.Target as ISynchronizeInvoke;

			//If the synchone object is not null, take the synchrone way.
			if (synched != null)
			{
				//If required, perform the "invoke" properly
				if(synched.InvokeRequired)
				{
					// When the target object reports InvokeRequired, Invoke runs the handler on
					// its owner thread and blocks this thread until the handler returns.
					synched.Invoke(del,args);
				}
				else
				{
					del.DynamicInvoke(args);
				}
			}
			else // Else, do classic invoke.
			{
				// Targets without ISynchronizeInvoke are called on the current thread.
				// DynamicInvoke throws if the args do not fit the delegate's parameters and wraps
				// any handler exception in TargetInvocationException.
				del.DynamicInvoke(args); 
			}
		}
    }
}
