/*
 * Keeps a list of Watcher objects for folders that callers register, and passes their file and
 * folder events on through the manager's own public events. Alongside it, on Windows, one
 * recursive watcher per valid drive looks for folder deletions, renames and creations anywhere on
 * that drive. When a watched folder or one of its parents is deleted, its watcher is torn down and
 * its WatchInfo is stored in htDeletedWatcher under the lower-cased path. When that path is
 * created again, the drive watcher re-adds the watch from the stored info. When a watched folder
 * is renamed, its watcher is moved to the new path. Both lists and that table are shared between
 * caller threads and the watcher event handlers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.IO;
using Lorneno.Common;
using Lorneno.Client.Base;
using System.Resources;
using System.Reflection;


namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// WatchManager
	/// </summary>
	public partial class WatchManager
	{
		#region Member Decalartions

		#region private members
		/// <summary>list of all the watchers</summary>
		private ArrayList arrWatcher = new ArrayList();

		/// <summary>Driver watchers </summary>
		private ArrayList arrDriveWatcher = new ArrayList();

		/// <summary> Subscribers to Watcher events</summary>
		private ArrayList arrSubscribers = new ArrayList();

		/// <summary>
		/// Filled by GetDrives and returned as is by GetValidDrives; it stays null until
		/// CreateDriveWatcher has run once.
		/// </summary>
		private ArrayList _arrValidDrives;
		/// <summary>
		/// Maps a lower-cased watch path to the WatchInfo of a watcher that was removed by
		/// DeleteWatch or by a drive-level folder deletion. The drive creation handlers read it to
		/// rebuild the watch, and AddWatch drops the entry once the watch exists again.
		/// </summary>
		private Hashtable htDeletedWatcher = null;
		/// <summary>
		/// One shared lookup for the localized messages of the wrapped exceptions; each message key
		/// is also passed to the exception as its code.
		/// </summary>
		private static System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("Lorneno.Client.BusinessObjects.Resource",Assembly.GetExecutingAssembly());

		#endregion
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor. Creates the drive watchers.
		/// </summary>
		public WatchManager()
		{
			// The table has to exist before the drive watchers start, because their creation
			// handlers read it as soon as events are raised.
			htDeletedWatcher = new Hashtable();
			// Drive tracking starts during construction, so a new manager already reacts to folder
			// deletions, renames and creations before any watch is added.
			CreateDriveWatcher();
		}


		/// <summary>
		/// Fetches the valid local drives.
		/// </summary>
		private void GetDrives()
		{
			try
			{
				// Any failure is published and then rethrown, so CreateDriveWatcher and the
				// constructor fail with it.
				_arrValidDrives = DriveManagement.GetValidLogicalDrives();
			}
			catch(Exception  oException)
			{
				ExceptionPublisher.Publish(oException);
				throw oException;
			}
		}
		
		/// <summary>
		/// Creates the drive watcher.
		/// </summary>
		public void CreateDriveWatcher()
		{
			// RemoveDrivewatcher sets the list to null, so this lets drive watchers be built again
			// afterwards.
			if(arrDriveWatcher == null)
			{
				arrDriveWatcher = new ArrayList();
			}
			GetDrives();
			WatchLocation wl;
			WatchInfo wi;
			Watcher oDriveWatcher;
			// With no valid drives no drive watcher is created, and deletion, rename and
			// recreation tracking stays inactive. Off Windows a drive is a mount point such as
			// "/", whose recursive watch would take an inotify watch for every folder of the
			// system, so there no drive watcher is created either.
			if(_arrValidDrives.Count == 0 || Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				return;
			}
			// Every drive gets one watcher that includes subdirectories, so a change in any folder
			// on the drive reaches the handlers below.
			foreach(string drive in _arrValidDrives)
			{
				wl = new WatchLocation(drive);
				wl.IncludeSubDirectories = true;
				wi = new WatchInfo(wl);
				// File name changes are included so that the file creation handler can re-add a
				// watch whose watched path is a single file.
				wi.AddNotifyFilter(NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite);
				wi.AddChangeType(WatcherChangeTypes.Created | WatcherChangeTypes.Deleted | WatcherChangeTypes.Renamed);
				try
				{
					// A WatcherInitializationException from one drive is only published and the
					// loop moves on to the next drive. Any other exception is wrapped and thrown,
					// which stops the drives that are still left.
					oDriveWatcher = new Watcher(wi);
					oDriveWatcher.FolderDeletionEvent += new WatcherEventHandler(this.oDriveWatcher_FolderDeletionEvent);
					oDriveWatcher.FolderRenameEvent += new RenameEventHandler(this.oDriveWatcher_FolderRenameEvent);
					oDriveWatcher.FolderCreationEvent += new WatcherEventHandler(this.oDriveWatcher_FolderCreationEvent);
					oDriveWatcher.WatcherFileCreationEvent += new WatcherEventHandler(this.oDriveWatcher_WatcherFileCreationEvent);
					// The watcher goes into the list only after raising has been turned on, so a
					// failure here leaves it out of the list.
					oDriveWatcher.EnableRaisingEvents = true;
					    
					arrDriveWatcher.Add(oDriveWatcher);
				}
				catch(ThreadAbortException te)
				{					
					throw new WatcherInitializationException(resourceManager.GetString("ERR_WATCHERINITLIZATION"),te, "ERR_WATCHERINITLIZATION", null, false, null);					
				}
				catch(WatcherInitializationException we)
				{
					ExceptionPublisher.Publish(we);
				}
				catch(Exception e)
				{
					throw new WatcherInitializationException(resourceManager.GetString("ERR_WATCHERINITLIZATION"), e, "ERR_WATCHERINITLIZATION", null, false, null);
				}				
			}
		}


		/// <summary>
		/// Removes all Drive  watcher.
		/// </summary>
		public void RemoveDrivewatcher()
		{		
			// Detaches the three folder handlers, stops and disposes each drive watcher, and then
			// nulls the list. CreateDriveWatcher has to run before RemoveAllDriveWatchers or
			// AddAllDriveWatchers are used again, because both of those lock the list.
			if(arrDriveWatcher != null && arrDriveWatcher.Count != 0)
			{
				foreach(Watcher watcher in arrDriveWatcher)
				{
					watcher.FolderDeletionEvent -= new WatcherEventHandler(this.oDriveWatcher_FolderDeletionEvent);
					watcher.FolderRenameEvent -= new RenameEventHandler(this.oDriveWatcher_FolderRenameEvent);
					watcher.FolderCreationEvent -= new WatcherEventHandler(this.oDriveWatcher_FolderCreationEvent);
					watcher.EnableRaisingEvents = false;
					watcher.Dispose();
				}

				arrDriveWatcher.Clear();
				arrDriveWatcher = null;
			}
		}


		/// <summary>
		/// Returns the valid drives in the local system.
		/// </summary>
		/// <returns></returns>
		public ArrayList GetValidDrives()
		{
			// Returns the stored list itself rather than a copy; it is null if no drive scan has
			// run.
			return _arrValidDrives;
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Adder method.
		/// Add a new watch by specifying the list of 
		/// directories to watch and the events.
		/// If a different event is to be watched for 
		/// a specified directory another method needs to be added
		/// </summary>
		public void AddWatch(WatchInfo oWI)
		{
			
			// The watcher is built before the duplicate check, so a WatchInfo that cannot be
			// turned into a watcher fails with ERR_WATCHERADD even when the path is already
			// registered.
			Watcher watcher = null;
			try
			{			
				watcher = new Watcher(oWI);
			}
			catch(System.Threading.ThreadAbortException te)
			{				
				throw new WatcherInitializationException(resourceManager.GetString("ERR_WATCHERADD"),te, "ERR_WATCHERADD", null, false, null);
			}
			catch(Exception e)
			{
				throw new WatcherInitializationException(resourceManager.GetString("ERR_WATCHERADD"), e, "ERR_WATCHERADD", null, false, null);
			}
			//Syncronize the wather collection.
			lock(arrWatcher.SyncRoot)
			{
				// Paths are compared after MendYourWays normalizes them. For example, "C:/Docs"
				// and "C:\Docs\" both become "C:\Docs\" on Windows. A match makes the method
				// return with nothing added, no handlers attached and no creation event raised.
				foreach(Watcher wc in arrWatcher)
				{
					if(MendYourWays((string)wc.WatchInfo.WatchLocation) == MendYourWays((string)oWI.WatchLocation))
						
						return;
					
				}
					// The watcher is added inside the lock, so two threads adding the same path
					// cannot both get past the check.
					arrWatcher.Add(watcher);
			}
			// Handlers are attached only after the watcher is in the list, so an event arriving at
			// once can be matched against arrWatcher by the drive handlers.
			watcher.FileChangeEvent += new WatcherEventHandler(this.oWatcher_FileChangeEvent);
			watcher.FileCreationEvent += new WatcherEventHandler(this.oWatcher_FileCreationEvent);
			watcher.FileDeletionEvent += new WatcherEventHandler(this.oWatcher_FileDeletionEvent);
			watcher.FileRenameEvent += new RenameEventHandler(this.oWatcher_FileRenameEvent);

			watcher.FolderChangeEvent += new WatcherEventHandler(this.oWatcher_FolderChangeEvent);
			// Folder creation, deletion and rename events are relayed only for recursive watches;
			// DeleteWatch and AddAllWatchers follow the same rule.
			if (watcher.WatchInfo.WatchLocation.IncludeSubDirectories)
			{
				
				watcher.FolderCreationEvent += new WatcherEventHandler(this.oWatcher_FolderCreationEvent);
				watcher.FolderDeletionEvent += new WatcherEventHandler(this.oWatcher_FolderDeletionEvent);
				watcher.FolderRenameEvent += new RenameEventHandler(this.oWatcher_FolderRenameEvent);
			}
        
			// The dispose handler is empty, and the error handler is defined outside the code
			// shown here.
			watcher.DisposeEvent += new EventHandler(this.oWatcher_DisposeEvent);
			watcher.ErrorEvent += new ErrorEventHandler(this.oWatcher_ErrorEvent);
			
			try
			{
				// Failing to start raising is wrapped as ERR_WATCHERADD. By this point the watcher
				// is already in arrWatcher with its handlers attached.
				watcher.EnableRaisingEvents = true;
			}
			catch(ThreadAbortException te)
			{
				throw new WatcherInitializationException(resourceManager.GetString("ERR_WATCHERADD"), te, "ERR_WATCHERADD", null, false, null);
			}
			catch(Exception e)
			{
				throw new WatcherInitializationException(resourceManager.GetString("ERR_WATCHERADD"), e, "ERR_WATCHERADD", null, false, null);
			}
			//WatcherCreatedEvent
			if (OnWatcherCreation != null)
				OnWatcherCreation(this, new WatcherEventArgs(oWI));

			// When a drive handler re-adds a deleted watch, this clears its remembered entry so a
			// later creation at the same path does not add it again. When nothing is stored under
			// the key, the call does nothing.
			htDeletedWatcher.Remove(oWI.WatchLocation.Path.ToLower());

		}

		/// <summary>
		/// Copies the list into a typed array, so callers can iterate over it while watchers are
		/// added or removed.
		/// </summary>
		public Watcher[] GetWatchers()
		{
			object[] obj = arrWatcher.ToArray();
			Watcher[] watchers = new Watcher[obj.Length];
			for(int i=0;i<obj.Length;i++)
			{
				watchers[i] = (Watcher) obj[i];
			}
			return watchers;
		}
		/// <summary>
		/// Deletes a particular watch
		/// </summary>
		/// <param name="wl"></param>
		public void DeleteWatch(WatchLocation wl)
		{
			ArrayList coll = new ArrayList();
			// Works on a snapshot so the scan does not hold the list lock. Matching uses the
			// lower-cased path after MendYourWays, so "c:\docs" matches a watcher on "C:\Docs\".
			Watcher[] watchers = new Watcher[arrWatcher.Count];
			arrWatcher.CopyTo(watchers, 0);
	
			for(int i = 0; i < watchers.Length ; i++)
			{	
				Watcher watcher = watchers[i];
				if(MendYourWays(wl.Path.ToLower()) == MendYourWays(watcher.WatchInfo.WatchLocation.Path.ToLower()))				
				{					
					coll.Add(watcher);
					// Stops at the first match, so at most one watcher is removed per call.
					break;
				}
			}
			// The order is: detach handlers, remove from the list, raise OnWatcherDeletion,
			// remember the info for re-creation, and then dispose. A dispose failure is thrown as
			// WatcherDeletionException after the watcher is already gone from the list.
			lock(coll.SyncRoot)
			{
				foreach(Watcher watcher in coll)
				{					
					//close the watcher
					watcher.FileChangeEvent -= new WatcherEventHandler(this.oWatcher_FileChangeEvent);
					watcher.FileCreationEvent -= new WatcherEventHandler(this.oWatcher_FileCreationEvent);
					watcher.FileDeletionEvent -= new WatcherEventHandler(this.oWatcher_FileDeletionEvent);
					watcher.FileRenameEvent -= new RenameEventHandler(this.oWatcher_FileRenameEvent);

					watcher.FolderChangeEvent -= new WatcherEventHandler(this.oWatcher_FolderChangeEvent);
					if (watcher.WatchInfo.WatchLocation.IncludeSubDirectories)
					{
						watcher.FolderCreationEvent -= new WatcherEventHandler(this.oWatcher_FolderCreationEvent);
						watcher.FolderDeletionEvent -= new WatcherEventHandler(this.oWatcher_FolderDeletionEvent);
						watcher.FolderRenameEvent -= new RenameEventHandler(this.oWatcher_FolderRenameEvent);
					}
					watcher.DisposeEvent -= new EventHandler(this.oWatcher_DisposeEvent);
					watcher.ErrorEvent -= new ErrorEventHandler(this.oWatcher_ErrorEvent);

					arrWatcher.Remove(watcher);

					//WatcherDeletedEvent
					if (OnWatcherDeletion != null)
						OnWatcherDeletion(this, new WatcherEventArgs(watcher.WatchInfo));

					try
					{
						// The watch is remembered so that recreating this path on a watched drive
						// can restore it through the drive creation handlers.
						htDeletedWatcher[watcher.WatchInfo.WatchLocation.Path.ToLower()] = watcher.WatchInfo;
					}
					catch(Exception)
					{
						System.Console.WriteLine("Error adding the deleted watcher");
					}

					try
					{
						watcher.Dispose();
					}
					catch(ThreadAbortException te)
					{						
						throw new WatcherDeletionException(resourceManager.GetString("ERR_WATCHER_DISPOSE"), te, "ERR_WATCHER_DISPOSE", null, false, null);
					}
					catch(Exception e)
					{
						throw new WatcherDeletionException(resourceManager.GetString("ERR_WATCHER_DISPOSE"), e, "ERR_WATCHER_DISPOSE", null, false, null);
					}
				}
			}
		}


		/// <summary>
		/// Removes all the watchers in the watchmanager's watcher collection 
		/// </summary>
		public void RemoveAllWatchers()
		{			
			// Only detaches the relay handlers. The watchers stay in the list, keep raising events
			// and are not disposed, and AddAllWatchers reattaches the handlers.
			lock(arrWatcher.SyncRoot)
			{
				foreach (Watcher watcher in arrWatcher)
				{
					watcher.FileChangeEvent -= new WatcherEventHandler(this.oWatcher_FileChangeEvent);
					watcher.FileCreationEvent -= new WatcherEventHandler(this.oWatcher_FileCreationEvent);
					watcher.FileDeletionEvent -= new WatcherEventHandler(this.oWatcher_FileDeletionEvent);
					watcher.FileRenameEvent -= new RenameEventHandler(this.oWatcher_FileRenameEvent);

					watcher.FolderChangeEvent -= new WatcherEventHandler(this.oWatcher_FolderChangeEvent);
					watcher.FolderCreationEvent -= new WatcherEventHandler(this.oWatcher_FolderCreationEvent);
					watcher.FolderDeletionEvent -= new WatcherEventHandler(this.oWatcher_FolderDeletionEvent);
					watcher.FolderRenameEvent -= new RenameEventHandler(this.oWatcher_FolderRenameEvent);
				}
			}
		}


		/// <summary>
		/// Deletes the watchers in teh watchmanager's watcher collection 
		/// </summary>
		public void DeleteAllWatchers()
		{			
			// Detaches, stops and disposes every watcher, and empties the list. No
			// OnWatcherDeletion event is raised and nothing is put into htDeletedWatcher, so these
			// watches will not come back when their folders are recreated.
			lock(arrWatcher.SyncRoot)
			{
				foreach (Watcher watcher in arrWatcher)
				{
					watcher.FileChangeEvent -= new WatcherEventHandler(this.oWatcher_FileChangeEvent);
					watcher.FileCreationEvent -= new WatcherEventHandler(this.oWatcher_FileCreationEvent);
					watcher.FileDeletionEvent -= new WatcherEventHandler(this.oWatcher_FileDeletionEvent);
					watcher.FileRenameEvent -= new RenameEventHandler(this.oWatcher_FileRenameEvent);

					watcher.FolderChangeEvent -= new WatcherEventHandler(this.oWatcher_FolderChangeEvent);
					watcher.FolderCreationEvent -= new WatcherEventHandler(this.oWatcher_FolderCreationEvent);
					watcher.FolderDeletionEvent -= new WatcherEventHandler(this.oWatcher_FolderDeletionEvent);
					watcher.FolderRenameEvent -= new RenameEventHandler(this.oWatcher_FolderRenameEvent);

					watcher.EnableRaisingEvents = false;
					watcher.Dispose();
				}
			}
            arrWatcher.Clear();
		}

		/// <summary>
		/// Remove the drive watchers
		/// </summary>
		public void RemoveAllDriveWatchers()
		{			
			// Detaches the three drive folder handlers but keeps the drive watchers running, which
			// pauses deletion, rename and re-creation tracking until AddAllDriveWatchers runs.
			lock(arrDriveWatcher.SyncRoot)
			{
				foreach (Watcher driveWatcher in arrDriveWatcher)
				{
					driveWatcher.FolderDeletionEvent -= new WatcherEventHandler(this.oDriveWatcher_FolderDeletionEvent);
					driveWatcher.FolderRenameEvent -= new RenameEventHandler(this.oDriveWatcher_FolderRenameEvent);
					driveWatcher.FolderCreationEvent -= new WatcherEventHandler(this.oDriveWatcher_FolderCreationEvent);
				}
			}
		}


		/// <summary>
		/// Restarts the drive specific watchers removed with RemoveAllDriveWatchers
		/// </summary>
		public void AddAllDriveWatchers()
		{
			// Adds the handlers without removing them first, so calling this twice without
			// RemoveAllDriveWatchers in between runs each drive handler twice per event.
			lock(arrDriveWatcher.SyncRoot)
			{
				foreach (Watcher driveWatcher in arrDriveWatcher)
				{
					driveWatcher.FolderDeletionEvent += new WatcherEventHandler(this.oDriveWatcher_FolderDeletionEvent);
					driveWatcher.FolderRenameEvent += new RenameEventHandler(this.oDriveWatcher_FolderRenameEvent);
					driveWatcher.FolderCreationEvent += new WatcherEventHandler(this.oDriveWatcher_FolderCreationEvent);
				}
			}
		}
		
		/// <summary>
		/// Adds all events to the watcher
		/// </summary>
		public void AddAllWatchers()
		{			
			// Each handler is removed before it is added again, so calling this several times, or
			// without RemoveAllWatchers first, still leaves one handler per event.
			lock(arrWatcher.SyncRoot)
			{
				foreach (Watcher watcher in arrWatcher)
				{
					// Remove handler before adding it - AVOID DOUBLE HANDLER EXECUTION
					watcher.FileChangeEvent -= new WatcherEventHandler(this.oWatcher_FileChangeEvent);
					watcher.FileCreationEvent -= new WatcherEventHandler(this.oWatcher_FileCreationEvent);
					watcher.FileDeletionEvent -= new WatcherEventHandler(this.oWatcher_FileDeletionEvent);
					watcher.FileRenameEvent -= new RenameEventHandler(this.oWatcher_FileRenameEvent);

					watcher.FolderChangeEvent -= new WatcherEventHandler(this.oWatcher_FolderChangeEvent);
					watcher.FolderCreationEvent -= new WatcherEventHandler(this.oWatcher_FolderCreationEvent);
					watcher.FolderDeletionEvent -= new WatcherEventHandler(this.oWatcher_FolderDeletionEvent);
					watcher.FolderRenameEvent -= new RenameEventHandler(this.oWatcher_FolderRenameEvent);

					watcher.FileChangeEvent += new WatcherEventHandler(this.oWatcher_FileChangeEvent);
					watcher.FileCreationEvent += new WatcherEventHandler(this.oWatcher_FileCreationEvent);
					watcher.FileDeletionEvent += new WatcherEventHandler(this.oWatcher_FileDeletionEvent);
					watcher.FileRenameEvent += new RenameEventHandler(this.oWatcher_FileRenameEvent);

					watcher.FolderChangeEvent += new WatcherEventHandler(this.oWatcher_FolderChangeEvent);
					// The folder handlers are reattached only for recursive watches, as in
					// AddWatch.
					if (watcher.WatchInfo.WatchLocation.IncludeSubDirectories)
					{
						watcher.FolderCreationEvent += new WatcherEventHandler(this.oWatcher_FolderCreationEvent);
						watcher.FolderDeletionEvent += new WatcherEventHandler(this.oWatcher_FolderDeletionEvent);
						watcher.FolderRenameEvent += new RenameEventHandler(this.oWatcher_FolderRenameEvent);
					}
				}
			}
		}
		#endregion

		#region Pause/Resume

		/// <summary>
		/// Temporarily block wathcher events from getting fired.
		/// </summary>
		/// <param name="wl">watch location</param>
		public void Pause(WatchLocation wl)
		{			
			// Pause compares the plain lower-cased paths, without MendYourWays, so "C:\Docs" and
			// "C:\Docs\" are treated as different here.
			ArrayList coll = new ArrayList();
			foreach (Watcher watcher in this.arrWatcher)
			{
				// Every watcher with an equal path is paused, not only the first one.
				if(wl.Path.ToLower() == watcher.WatchInfo.WatchLocation.Path.ToLower())
				{
					coll.Add(watcher);
				}
			}
			foreach (Watcher watcher in coll)
			{
				((Watcher)arrWatcher[arrWatcher.IndexOf(watcher)]).Pause();
			}
		}


		/// <summary>
		/// Restarts a paused wathcer
		/// </summary>
		/// <param name="wl"></param>
		public void Resume(WatchLocation wl)
		{
			// The matches are collected under the list lock. Each one is then resumed through its
			// current position in arrWatcher.
			ArrayList coll = new ArrayList();
			lock(arrWatcher.SyncRoot)
			{
				foreach (Watcher watcher in arrWatcher)
				{
					if(wl.Path.ToLower() == watcher.WatchInfo.WatchLocation.Path.ToLower())
					{
						coll.Add(watcher);
					}
				}
			}
            
            lock(coll.SyncRoot)
			{
				foreach (Watcher watcher in coll)
				{
					((Watcher)arrWatcher[arrWatcher.IndexOf(watcher)]).Resume();
				}
			}
		}


		#endregion

		#region Events
        
		//File
		private void oWatcher_FileChangeEvent(object sender, WatchEventArgs e)
		{
			// Subscribers receive the manager as sender, not the watcher that raised the event.
			if(OnFileChange!=null)
			{
				OnFileChange(this, e);
			}
		}
		
		private void oWatcher_FileCreationEvent(object sender, WatchEventArgs e)
		{
			if(OnFileCreate!=null)
			{
				// File creation passes on the original watcher as sender, unlike the other relayed
				// events, which pass the manager.
				OnFileCreate(sender, e);
			}
		}


		private void oWatcher_FileDeletionEvent(object sender, WatchEventArgs e)
		{
			if(OnFileDelete!=null)
			{
				OnFileDelete(this, e);
			}
		}


		private void oWatcher_FileRenameEvent(object sender, WatchRenameEventArgs e)
		{
			if(OnFileRename!=null)
			{
				OnFileRename(this, e);
			}
		}	
		
		//Folder

		private void oWatcher_FolderChangeEvent(object sender, WatchEventArgs e)
		{
			if(OnFolderChange!= null)
				OnFolderChange(this, e);
		}

		private void oWatcher_FolderCreationEvent(object sender, WatchEventArgs e)
		{
			if(OnFolderCreate!=null)
			{
				OnFolderCreate(this, e);
			}
		}


		private void oWatcher_FolderDeletionEvent(object sender, WatchEventArgs e)
		{
			if(OnFolderDelete!=null)
			{
				OnFolderDelete(this, e);
			}
		}

		private void oWatcher_FolderRenameEvent(object sender, WatchRenameEventArgs e)
		{
			if(OnFolderRename!=null)
			{
				OnFolderRename(this, e);
			}
		}

		private void oWatcher_DisposeEvent(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Does the same teardown as DeleteWatch, but raises no deletion event and remembers
		/// nothing for re-creation. The watcher leaves the list only after Dispose succeeds.
		/// </summary>
		private void DeleteWatcher(Watcher objWatcher)
		{
			objWatcher.FileChangeEvent -= new WatcherEventHandler(this.oWatcher_FileChangeEvent);
			objWatcher.FileCreationEvent -= new WatcherEventHandler(this.oWatcher_FileCreationEvent);
			objWatcher.FileDeletionEvent -= new WatcherEventHandler(this.oWatcher_FileDeletionEvent);
			objWatcher.FileRenameEvent -= new RenameEventHandler(this.oWatcher_FileRenameEvent);

			objWatcher.FolderChangeEvent -= new WatcherEventHandler(this.oWatcher_FolderChangeEvent);
			objWatcher.FolderCreationEvent -= new WatcherEventHandler(this.oWatcher_FolderCreationEvent);
			objWatcher.FolderDeletionEvent -= new WatcherEventHandler(this.oWatcher_FolderDeletionEvent);   
			objWatcher.FolderRenameEvent -= new RenameEventHandler(this.oWatcher_FolderRenameEvent);
			objWatcher.DisposeEvent -= new EventHandler(this.oWatcher_DisposeEvent);
			objWatcher.ErrorEvent -= new ErrorEventHandler(this.oWatcher_ErrorEvent);
			try
			{
				objWatcher.Dispose();
			}
			catch(ThreadAbortException te)
			{				
				throw new WatcherDeletionException(resourceManager.GetString("ERR_WATCHER_DISPOSE"), te, "ERR_WATCHER_DISPOSE", null, false, null);
			}
			catch(Exception e)
			{
				throw new WatcherDeletionException(resourceManager.GetString("ERR_WATCHER_DISPOSE"), e, "ERR_WATCHER_DISPOSE", null, false, null);
			}
			arrWatcher.Remove(objWatcher);
		}

		//drives watcher events


		private bool IsWatchLocationDeleted(WatchLocation objWatchLocation)
		{
			// The path is read, but the result does not depend on it.
			String sPath = objWatchLocation.Path;
			return true;

		}

		/// <summary>
		/// Runs for a folder created anywhere on a watched drive. If that path was remembered when
		/// its watch was deleted, the watch is marked as recreated and added again.
		/// </summary>
		private void oDriveWatcher_FolderCreationEvent(object sender, WatchEventArgs e)
		{
			Trace.WriteLine("Folder is recreated");
			if(htDeletedWatcher!=null && htDeletedWatcher.Count != 0)
			{
				// The key is lower-cased to match the keys written by DeleteWatch and the drive
				// deletion handler, so a difference in letter case still finds the entry.
				WatchInfo oWI = (WatchInfo) htDeletedWatcher[e.Path.ToLower()];
				if(oWI != null)
				{
					oWI.IsReCreated = true;
					// AddWatch removes the entry from htDeletedWatcher, so later creations at the
					// same path re-add nothing. If a watcher for the path already exists, AddWatch
					// returns early and the entry stays.
					AddWatch(oWI);
				}
			}
			
		}

		/// <summary>
		/// Does the same lookup for created files, which restores watches whose path named a file
		/// rather than a folder.
		/// </summary>
		private void oDriveWatcher_WatcherFileCreationEvent(object sender, WatchEventArgs e)
		{
			Trace.WriteLine("Shallow file is recreated");
			if(htDeletedWatcher!=null && htDeletedWatcher.Count != 0)
			{
				WatchInfo oWI = (WatchInfo) htDeletedWatcher[e.Path.ToLower()];
				if(oWI != null)
				{
					oWI.IsReCreated = true;
					AddWatch(oWI);
				}
			}
		}

		/// <summary>
		/// Runs on the drive watcher's thread for every deleted folder. It removes every registered
		/// watch on the deleted folder or below it, because their directories no longer exist.
		/// </summary>
		private void oDriveWatcher_FolderDeletionEvent(object sender, WatchEventArgs e)
		{
			Trace.WriteLine("Event caught from the drive watcher : " + e.Path + "--------------");
			try
			{
				ArrayList arrrWatchers = new ArrayList();
				lock(arrWatcher.SyncRoot)
				{
					foreach(Watcher w in arrWatcher)
					{
						string sWatchPath = w.WatchInfo.WatchLocation.Path.ToLower();
						// The trailing separator keeps the prefix match to real subfolders. When
						// "C:\Data" is deleted, "c:\data" and "c:\data\sub" match, but
						// "c:\database" does not.
						if(sWatchPath == e.Path.ToLower() || sWatchPath.StartsWith(e.Path.ToLower().TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar.ToString()))
						{
							arrrWatchers.Add(w);
						}
					}

					if(arrrWatchers.Count != 0)
					{
                        lock(arrrWatchers.SyncRoot)
						{
							foreach( Watcher watcher in arrrWatchers)
							{
								watcher.FileChangeEvent -= new WatcherEventHandler(this.oWatcher_FileChangeEvent);
								watcher.FileCreationEvent -= new WatcherEventHandler(this.oWatcher_FileCreationEvent);
								watcher.FileDeletionEvent -= new WatcherEventHandler(this.oWatcher_FileDeletionEvent);
								watcher.FileRenameEvent -= new RenameEventHandler(this.oWatcher_FileRenameEvent);

								watcher.FolderChangeEvent -= new WatcherEventHandler(this.oWatcher_FolderChangeEvent);
								watcher.FolderCreationEvent -= new WatcherEventHandler(this.oWatcher_FolderCreationEvent);
								watcher.FolderDeletionEvent -= new WatcherEventHandler(this.oWatcher_FolderDeletionEvent);
								watcher.FolderRenameEvent -= new RenameEventHandler(this.oWatcher_FolderRenameEvent);
								watcher.DisposeEvent -= new EventHandler(this.oWatcher_DisposeEvent);
								watcher.ErrorEvent -= new ErrorEventHandler(this.oWatcher_ErrorEvent);
								try
								{
									if (OnWatcherDeletion != null)
									{
										Trace.WriteLine("Watcher Deletion Event fired for:  " + watcher.WatchInfo.WatchLocation.Path.ToString());
										OnWatcherDeletion(this, new WatcherEventArgs(watcher.WatchInfo));
									}
									Thread.Sleep(2);
								}
								catch(System.Exception te)
								{									
									ExceptionPublisher.Publish(te);
								}
								try
								{
									// The info is stored under the watch path's own lower-cased
									// key, which can be a child of the deleted folder. Each
									// affected watch can then be restored on its own when its
									// exact path is recreated.
									htDeletedWatcher[watcher.WatchInfo.WatchLocation.Path.ToLower()] = watcher.WatchInfo;
								}
								catch(Exception)
								{
									System.Console.WriteLine("Error adding the deleted watcher");
								}

								try
								{
									// A dispose failure is thrown before the watcher is removed
									// from arrWatcher. The outer catch wraps it again in a second
									// WatcherDeletionException.
									watcher.Dispose();
								}
								catch(ThreadAbortException te)
								{									
									throw new WatcherDeletionException(resourceManager.GetString("ERR_WATCHER_DISPOSE"), te, "ERR_WATCHER_DISPOSE", null, false, null);
								}
								catch(Exception ce)
								{
									throw new WatcherDeletionException(resourceManager.GetString("ERR_WATCHER_DISPOSE"), ce, "ERR_WATCHER_DISPOSE", null, false, null);
								}
								
								arrWatcher.Remove(watcher);	
							}
						}												
					}					
					else
					{
						Trace.WriteLine("No watcher found with the same path");
					}
				}
			}
			catch(Exception ee)
			{				
				// Every failure inside the handler, including an already wrapped one, reaches the
				// drive watcher's event raiser as a WatcherDeletionException.
				throw new WatcherDeletionException(resourceManager.GetString("ERR_WATCHER_DISPOSE"), ee, "ERR_WATCHER_DISPOSE", null, false, null);
			}			
		}

		/// <summary>
		/// Moves a registered watcher whose exact path was renamed to the new path, and tells
		/// subscribers the old and new watch details. Watches below the renamed folder are not
		/// matched here.
		/// </summary>
		private void oDriveWatcher_FolderRenameEvent(object sender, WatchRenameEventArgs e)
		{
			
			ArrayList arrRenamedWatchers = new ArrayList();
			WatchInfo wicl = null;
			lock(arrWatcher.SyncRoot)
			{
				foreach(Watcher wtemp in arrWatcher)
				{
					// Only an exact match counts, and the break stops at the first one, so at most
					// one watcher is moved per rename.
					if(wtemp.WatchInfo.WatchLocation.Path.ToLower() == e.Path.ToLower())
					{
						wicl = new WatchInfo(wtemp.WatchInfo.WatchLocation);
						wicl.WatchLocation = wtemp.WatchInfo.WatchLocation;
						wicl.WatchLocation.IncludeSubDirectories = wtemp.WatchInfo.WatchLocation.IncludeSubDirectories;
						arrRenamedWatchers.Add(wtemp);
						break;
					}
				}
			}
			

			// The watcher is looked up again under the list lock, because another thread may have
			// changed the list since the scan.
			lock(arrRenamedWatchers.SyncRoot)
			{
				// Looping through all the currently effected watchers
				lock(arrWatcher.SyncRoot)
				{
					foreach( Watcher watchertemp in arrRenamedWatchers)
					{
						Watcher watcher = (Watcher) arrWatcher[arrWatcher.IndexOf(watchertemp)];
						try
						{
							// The new location keeps the old watcher's recursive setting.
							WatchLocation wl = new WatchLocation(e.NewPath);
							wl.IncludeSubDirectories = watcher.WatchInfo.WatchLocation.IncludeSubDirectories;
							watcher.ChangeWatchLocation(wl);
						}
						catch(ThreadAbortException te)
						{							
							throw new WatcherInitializationException(resourceManager.GetString("ERR_WATCHER_RENAME"), te, "ERR_WATCHER_RENAME", null, false, null);
						}
						catch(Exception ee)
						{
							throw new WatcherInitializationException(resourceManager.GetString("ERR_WATCHER_RENAME"), ee, "ERR_WATCHER_RENAME", null, false, null);
						}
						if (OnWatcherRename != null)
						{
							// The new WatchInfo is cloned from the renamed watcher and given
							// the renamed path; subscribers receive the old info (wicl) and the
							// new one together.
							WatchInfo oWI = (WatchInfo) watcher.WatchInfo.Clone();
							oWI.WatchLocation = new WatchLocation(e.NewPath);
							oWI.WatchLocation.IncludeSubDirectories = wicl.WatchLocation.IncludeSubDirectories;
							OnWatcherRename(this, new WatcherRenameEventArgs(wicl, oWI));
						}
					}
				}
			}
		}
		
		#endregion

		#region  Public Events

		//File
		/// <summary>
		/// File create event.
		/// </summary>
		public event WatcherEventHandler OnFileCreate;

		/// <summary>
		/// File delete event.
		/// </summary>
		public event WatcherEventHandler OnFileDelete;

		/// <summary>
		/// File change event.
		/// </summary>
		public event WatcherEventHandler OnFileChange;
		
		/// <summary>
		/// File rename event.
		/// </summary>
		public event RenameEventHandler OnFileRename;

		//Folder
		/// <summary>
		/// Folder create event.
		/// </summary>
		public event WatcherEventHandler OnFolderCreate;

		/// <summary>
		/// folder delete event.
		/// </summary>
		public event WatcherEventHandler OnFolderDelete;

		/// <summary>
		/// folder change event..
		/// </summary>
		public event WatcherEventHandler OnFolderChange;

		/// <summary>
		 /// folder rename event..
		 /// </summary>
		public event RenameEventHandler OnFolderRename;
		
		/// <summary>
		/// Watcher creation event..
		/// </summary>
		public event EventHandler OnWatcherCreation;

		/// <summary>
		/// watcher rename event..
		/// </summary>
		public event EventHandler OnWatcherRename;

		/// <summary>
		/// watcher deletion event..
		/// </summary>
		public event EventHandler OnWatcherDeletion;

		/// <summary>
		/// watcher error event..
		/// </summary>
		public event EventHandler OnWatcherError;

		#endregion
		#region  Make Path correct
		
		/// <summary>
		/// Normalizes a directory path for comparison in AddWatch and DeleteWatch. A path naming an
		/// existing file is returned unchanged, so file watches still compare equal.
		/// </summary>
		private string MendYourWays( string Path)
			{
				////////////////// Making the path correct depending upon the operating system
				if(File.Exists(Path))
					return Path;
				// Turns alternate separators into the platform separator. On Windows,
				// "C:/Docs/Reports" becomes "C:\Docs\Reports".
				Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(),System.IO.Path.DirectorySeparatorChar.ToString());
				// Adds a trailing separator if there is none, so "C:\Docs" and "C:\Docs\"
				// normalize to the same string.
				if(!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
					Path= Path + System.IO.Path.DirectorySeparatorChar.ToString();
				return Path;
			}
		#endregion


	}
}
