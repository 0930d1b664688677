using System;
using System.IO;

using Lorneno.Client.Base;
using Lorneno.Common;
namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Encapsulates FileSystemWatcher of .NET.
	/// For Information about the events refer to FileSystemWatcher class.
	/// </summary>
	public class Watcher:IDisposable
	{
		#region events
		
		public event WatcherEventHandler WatcherFileCreationEvent;

		/// <summary>
		/// Occurs when a file filter is applied.
		/// </summary>
		public event WatcherEventHandler FileCreationEvent;

		/// <summary>
		/// Occurs when a file filter is applied.
		/// </summary>
		public event WatcherEventHandler FileDeletionEvent;

		/// <summary>
		/// Occurs when a file filter is applied.
		/// </summary>
		public event WatcherEventHandler FileChangeEvent;

		/// <summary>
		/// Occurs when a file filter is applied.
		/// </summary>
		public event RenameEventHandler FileRenameEvent;

		/// <summary>
		/// Occurs when a folder is created in watch location.
		/// </summary>
		public event WatcherEventHandler FolderCreationEvent;

		/// <summary>
		/// Occurs when a folder is deleted in watch location.
		/// </summary>
		public event WatcherEventHandler FolderDeletionEvent;

		/// <summary>
		/// Occurs when a folder is changed in watch location.
		/// </summary>
		public event WatcherEventHandler FolderChangeEvent;

		/// <summary>
		/// Occurs when a folder is renamed in watch location.
		/// </summary>
		public event RenameEventHandler FolderRenameEvent;

		/// <summary>
		/// Occurs when internal buffer overflows or when the watcher can no longer access.
		/// </summary>
		public event ErrorEventHandler ErrorEvent;

		/// <summary>
		/// Occurs when the component is disposed by a call to the 
		/// System.ComponentModel.Component.Dispose() method.
		/// </summary>
		public event EventHandler DisposeEvent;

		/// <summary>
		/// Occurs when the attributes of watch location is changed.
		/// </summary>
		public event AttributeChangeEventHandler AttributeChangeEvent;

		/// <summary>
		/// Occurs when the filters iof wactch location is changed.
		/// </summary>
		public event FilterChangeEventHandler FilterChangeEvent;
		
		#endregion 

		#region Declarations

		private FileSystemWatcher _fsWatcher;
		WatchInfo _WatchInfo;

		#endregion

		#region C'tor
		/// <summary>
		/// The constructor needs an object of watchinfo. 
		/// </summary>
		public Watcher(WatchInfo oWI)
		{ 
			// The handlers below keep this instance subscribed to WatchInfo until Dispose detaches
			// them.
			_WatchInfo = oWI;

			_WatchInfo.AddAttributeEvent			+=new AttributeEventHandler(_WatchInfo_AddAttributeEvent);
			_WatchInfo.AddExclusionEvent			+=new ExclusionEventHandler(_WatchInfo_AddExclusionEvent);
			_WatchInfo.AddFilterEvent				+=new FilterEventHandler(_WatchInfo_AddFilterEvent);
			_WatchInfo.AddNotificationEvent			+=new NotificationEventHandler(_WatchInfo_AddNotificationEvent);
									  
			_WatchInfo.DeleteAttributeEvent			+=new AttributeEventHandler(_WatchInfo_DeleteAttributeEvent);
			_WatchInfo.DeleteExclusionEvent			+=new ExclusionEventHandler(_WatchInfo_DeleteExclusionEvent);
			_WatchInfo.DeleteFilterEvent			+=new FilterEventHandler(_WatchInfo_DeleteFilterEvent);
			_WatchInfo.DeleteNotificationEvent		+=new NotificationEventHandler(_WatchInfo_DeleteNotificationEvent);
					 
			//Add event and delete event not working for this version 1.0.0
			_WatchInfo.AddWatcherChangeTypeEvent	+=new WatcherChangeTypeEventHandler(_WatchInfo_AddChangeTypeEvent);
			_WatchInfo.DeleteWatcherChangeTypeEvent +=new WatcherChangeTypeEventHandler(_WatchInfo_DeleteChangeTypeEvent);
			
			// The watcher starts with EnableRaisingEvents false, so no events arrive until Resume
			// or the property enables them.
			_fsWatcher = new FileSystemWatcher();
			
			
			InitializeFileSystemWatcher();
		}

		
		private void InitializeFileSystemWatcher()
		{
			// A fresh watcher replaces the one created in the constructor. The handlers below are
			// attached to this instance only.
			_fsWatcher = new FileSystemWatcher();

			if (_WatchInfo.WatchLocation.Exists) // Checking Watchfolder
			{
				// Perform nessisory operation when watchlocation is a file.
				if(	File.Exists(_WatchInfo.WatchLocation.Path) ) // if watch location is file
				{
					_fsWatcher.Path = _WatchInfo.WatchLocation.Parent; 
					// A file with no parent, such as a root path, leaves Path null and is reported
					// as an invalid location.
					if( _fsWatcher.Path == null)
					{
						Exception innerexception = new InvalidWatchLocationException("Invalid watch location: " + _WatchInfo.WatchLocation.Path);
						WatcherInitializationException ex = new WatcherInitializationException("Error occurred while initializing watcher.",innerexception);
						throw ex;
					}
					_fsWatcher.Filter = _WatchInfo.WatchLocation.Name;
				}
				else // if watch location is folder
				{
					_fsWatcher.Path = _WatchInfo.WatchLocation;
				}
			}
			else
			{
				// A location that does not exist fails construction, wrapped in
				// WatcherInitializationException.
				Exception innerexception = new WatchLocationNotFoundException(_WatchInfo.WatchLocation + " cannot be found.");
				WatcherInitializationException ex = new WatcherInitializationException("Error occurred while initializing watcher.",innerexception);
				throw ex;
			}

			// The notify filters decide which low-level changes produce Changed events at all.
			_fsWatcher.NotifyFilter = _WatchInfo.NotifyFilters;

			if(_WatchInfo.WatchLocation.IncludeSubDirectories)
				_fsWatcher.IncludeSubdirectories = true;
			else
				_fsWatcher.IncludeSubdirectories = false;

			_fsWatcher.Created	+=new FileSystemEventHandler(_fsWatcher_Created);
			_fsWatcher.Changed	+=new FileSystemEventHandler(_fsWatcher_Changed);
			_fsWatcher.Deleted	+=new FileSystemEventHandler(_fsWatcher_Deleted);
			_fsWatcher.Renamed	+=new RenamedEventHandler(_fsWatcher_Renamed);
			_fsWatcher.Error	+=new ErrorEventHandler(_fsWatcher_Error);
			_fsWatcher.Disposed	+=new EventHandler(_fsWatcher_Disposed);
		}

		/// <summary>
		/// Use this method to change the watch location. Location can be file or folder.
		/// </summary>
		public void ChangeWatchLocation(WatchLocation wl)
		{
			_WatchInfo.WatchLocation = wl;
			// Path and Filter follow the new location. IncludeSubdirectories keeps the value set for
			// the previous location.
			if (File.Exists(wl.Path))
			{
				_fsWatcher.Path = wl.Parent;
				_fsWatcher.Filter = wl.Name;
			}
			else
			{
				_fsWatcher.Filter = "*.*";
				_fsWatcher.Path = wl.Path;
			}
		}
		#endregion
		
		#region CALLED_METHODS

		#region FileSystemWatcher Events

		////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when _fsWatcher.Chaged event his.
		/// </summary>
		private void _fsWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			// Exceptions are published and swallowed, because an exception thrown from a watcher
			// callback would escape on a worker thread.
			try
			{
				// The configured change types are checked first, so disabled kinds of change cause
				// no disk access.
				if (	(_WatchInfo.ChangeTypes & WatcherChangeTypes.Changed ) != WatcherChangeTypes.Changed)
					return;

				WatchEventArgs we = new WatchEventArgs (_WatchInfo.WatchLocation, e);
				
				if(this.IsFile(e.FullPath))
				{
					if (FileChangeEvent != null)
					{
						if ((HasValidExtension(e.FullPath) == true) && (IsExcludedLocation(e.FullPath) == false))
						{
							// Reading FileInfo attributes can fail if the file vanished after the
							// existence test; the catch below absorbs that.
							if (IsValidAttribute(new System.IO.FileInfo(e.FullPath).Attributes) == true)
							{

								if (FileChangeEvent != null)
								{
									FileChangeEvent(this,we);
								}
							}
						}
					}
				}
				else if(this.IsDirectory(e.FullPath))
				{
					if (this.FolderChangeEvent != null)
					{
						if (this.IsExcludedLocation(e.FullPath) == false)
						{
							this.FolderChangeEvent(this,we);
						}
					}
				}

			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
		}
		
		////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when _fsWatcher.Created event his.
		/// </summary>
		private void _fsWatcher_Created(object sender, FileSystemEventArgs e)
		{
			try
			{
				if (	(_WatchInfo.ChangeTypes & WatcherChangeTypes.Created ) != WatcherChangeTypes.Created)
					return;

				WatchEventArgs we = new WatchEventArgs (_WatchInfo.WatchLocation, e);

				if(this.IsFile(e.FullPath))
				{
                    // FileCreationEvent with no Filter should get first priority than with filter
                    if (WatcherFileCreationEvent != null)
                    {
                        WatcherFileCreationEvent(this, we);
                    }
                    else if (FileCreationEvent	!=	null)
					{
						if	(this.HasValidExtension(e.FullPath))
						{
							if (this.IsExcludedLocation(e.FullPath) == false)
							{
								if (this.IsValidAttribute(new System.IO.FileInfo(e.FullPath).Attributes))
								{
									FileCreationEvent(this,we);
								}
							}
						}
					}
				}
				else if(this.IsDirectory(e.FullPath))
				{
					if (FolderCreationEvent != null)
					{
						if (this.IsExcludedLocation(e.FullPath) == false)
						{
							this.FolderCreationEvent(this,we);
						}
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}

		}
		
		////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when _fsWatcher.Deleted event his.
		/// </summary>
		private void _fsWatcher_Deleted(object sender, FileSystemEventArgs e)
		{
			try
			{
				if (	(_WatchInfo.ChangeTypes & WatcherChangeTypes.Deleted ) != WatcherChangeTypes.Deleted)
					return;

				WatchEventArgs we = new WatchEventArgs (_WatchInfo.WatchLocation, e);
				
				// This branch is reached only when something with the same path already exists
				// again by the time the handler runs.
				if(this.IsFile(e.FullPath) == true)
				{
					if (FileDeletionEvent != null)
					{
						if (HasValidExtension(e.FullPath) && (IsExcludedLocation(e.FullPath) == false))
						{
							if (IsValidAttribute(new System.IO.FileInfo(e.FullPath).Attributes) == true)
							{
								if (FileDeletionEvent != null)
								{
									FileDeletionEvent(this,we);
								}
							}
						}
					}
				}
				else if(this.IsDirectory(e.FullPath) == true)
				{
					// Folder deletions skip the exclusion check and are always reported.
					if (this.FolderDeletionEvent != null)
					{
						this.FolderDeletionEvent(this,we);
					}
				}
				else if(GetExtension(e.FullPath)!= string.Empty) // if it is file
				{
					if(this.HasValidExtension(e.FullPath))
					{
						if (this.FileDeletionEvent != null)
						{
							this.FileDeletionEvent(this,we);
						}
					}
				}
				else // if it is deleted folder
				{
					if (this.FolderDeletionEvent != null)
					{
						this.FolderDeletionEvent(this,we);
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				System.Console.WriteLine(ex.Message);
			}

		}

		private bool _IsfsWatcher_Delete_Running=false;
		private object objSynObject = new object();
		private delegate void dlgfsWatcher_Deleted(object sender,FileSystemEventArgs e);
		private void fsWatcher_Delete_WorkerBegin()
		{
			if (!_IsfsWatcher_Delete_Running)
			{
				_IsfsWatcher_Delete_Running = true;
			}
		}

		#region Rename event related codes
		
		private object objSyncObjectRename = new object();
		private delegate void dlgfsWatcher_Rename(object sender,System.IO.RenamedEventArgs e);
		

		////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when _fsWatcher.Renamed event his.
		/// </summary>
		private void _fsWatcher_Renamed(object sender, RenamedEventArgs e)
		{			
			// This check sits outside the try block, unlike in the other handlers.
			if (	(_WatchInfo.ChangeTypes & WatcherChangeTypes.Renamed ) != WatcherChangeTypes.Renamed)
				return;
			WatchRenameEventArgs wre;
			try
			{
				// Paths here can throw, for example PathTooLongException. The event is then
				// published and dropped rather than passed on. The built arguments pair the old
				// directory with the old file name (under Mono a move into another folder of the
				// watch also arrives as a rename).
				wre = new WatchRenameEventArgs (_WatchInfo.WatchLocation, new FileSystemEventArgs(WatcherChangeTypes.Renamed

					, System.IO.Path.GetDirectoryName(e.OldFullPath), System.IO.Path.GetFileName(e.OldName)),e);
			}
			catch(System.IO.PathTooLongException ex)
			{
				ExceptionPublisher.Publish(ex);
				Console.WriteLine("File watcher rename event occured : Path Too Long");
				return;
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				Console.WriteLine("File watcher rename event occured : General Exception");
				return;
			}
			try
			{
			if(this.IsFile(e.FullPath))
			{
				if (FileRenameEvent != null)
				{

					// A rename passes if either the old or the new name has a watched extension,
					// so renaming a file into or out of the filter is still reported. Exclusion
					// and attributes are judged on the new path only.
					if ((HasValidExtension(e.OldFullPath) == true || HasValidExtension(e.FullPath) == true)
						&& (IsExcludedLocation(e.FullPath) == false))
					{
	
						if (IsValidAttribute(new System.IO.FileInfo(e.FullPath).Attributes) == true)
						{
							FileRenameEvent(this,wre);
						}
					}
				}
			}
			else if(this.IsDirectory(e.FullPath))
			{
				if (FolderRenameEvent != null)
				{

					if (this.IsExcludedLocation(e.FullPath) == false)
					{
						FolderRenameEvent(this,wre);
					}

				}
			}
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
		}
		#endregion 

		/// <summary>
		/// Takes the text after the last separator and returns the piece between the first and
		/// second dot. "a.tar.gz" gives "tar", "readme" gives an empty string, and ".profile" gives
		/// an empty string because the first piece is empty. The result is used only to tell files
		/// from folders after a deletion.
		/// </summary>
		private string GetExtension(string path)
		{
			int lastdir =path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			string name = path.Substring(lastdir);

			string fname= string.Empty;
			if(name.StartsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				fname = name.Trim(System.IO.Path.DirectorySeparatorChar);
			else
				fname = name;  // some times it is returning file name without directory name!!!
			
			string[] retval=fname.Split('.');
			if(retval.Length == 1)
				return string.Empty;
			else if(retval[0]==string.Empty)
				return string.Empty;
			else
				return retval[1];
		}

		#region Check FileAttribute
		bool IsValidAttribute(FileAttributes objFA)
		{
			// An item is rejected when all of its attribute bits already lie within the configured
			// set, so that set lists attributes to ignore. With Hidden|System configured, a Hidden
			// file gives (Hidden|System)|Hidden == Hidden|System and is dropped, while a
			// Hidden|Archive file passes. The two raw values are also always rejected, whatever
			// the configuration.
			if (((_WatchInfo.FileAttributes | objFA) == _WatchInfo.FileAttributes) || System.Convert.ToInt32(objFA)==34 || System.Convert.ToInt32(objFA)==8226)
			{
				return false;
			}
			return true;
		}
		#endregion
		

		////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when _fsWatcher.Error event his.
		/// </summary>
		private void _fsWatcher_Error(object sender, ErrorEventArgs e)
		{
			// Exceptions from ErrorEvent subscribers are published, not rethrown into the
			// watcher's thread.
			if (this.ErrorEvent != null)
			{
				try
				{
					this.ErrorEvent(this,e);
				}
				catch(Exception ex)
				{
					ExceptionPublisher.Publish(ex);
				}
			}
		}
		
		////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when _fsWatcher.Disposed event his.
		/// </summary>
		private void _fsWatcher_Disposed(object sender, EventArgs e)
		{
			// Unlike the other handlers, an exception from a DisposeEvent subscriber propagates to
			// the caller of Dispose.
			if (this.DisposeEvent != null)
			{
				this.DisposeEvent(this,e);
			}
		}
		#endregion
		

		#region _of_WatchInfo_events

		private void _WatchInfo_AddAttributeEvent(object sender, FileAttributes oFA)
		{
			AttributeEventArgs e =new AttributeEventArgs(oFA,AttributeChangeType.Add);
			if (this.AttributeChangeEvent != null)
			{
				this.AttributeChangeEvent(this,e);
			}
		}

		private void _WatchInfo_AddExclusionEvent(object sender, WatchLocation oWL)
		{
			// Nothing now!
		}

		private void _WatchInfo_AddFilterEvent(object sender, Filter oFilter)
		{
			FilterEventArgs e =new FilterEventArgs(oFilter,FilterChangeType.Add);
			if (this.FilterChangeEvent != null)
			{
				this.FilterChangeEvent(this,e);
			}
		}

		private void _WatchInfo_AddNotificationEvent(object sender, NotifyFilters oNF)
		{
			// Nothing now!
		}

		
		private void _WatchInfo_DeleteAttributeEvent(object sender, FileAttributes oFA)
		{
			AttributeEventArgs e =new AttributeEventArgs(oFA,AttributeChangeType.Remove);
			if (this.AttributeChangeEvent != null)
			{
				this.AttributeChangeEvent(this,e);
			}
		}

		private void _WatchInfo_DeleteExclusionEvent(object sender, WatchLocation oWL)
		{
			// Nothing now!
		}

		private void _WatchInfo_DeleteFilterEvent(object sender, Filter oFilter)
		{
			FilterEventArgs e =new FilterEventArgs(oFilter,FilterChangeType.Remove);
			if (this.FilterChangeEvent != null)
			{
				this.FilterChangeEvent(this,e);
			}
		}

		private void _WatchInfo_DeleteNotificationEvent(object sender, NotifyFilters oNF)
		{
			// Nothing now!
		}

		private void _WatchInfo_AddChangeTypeEvent(object sender, WatcherChangeTypes oWC)
		{
			// Nothing now!
		}

		private void _WatchInfo_DeleteChangeTypeEvent(object sender, WatcherChangeTypes oWC)
		{
			// Nothing now!
		}

		#endregion
		
		#region logical Methods
		private bool IsFile(string Path)
		{
			// Both tests touch the disk at event time, so an item removed since the event was
			// raised matches neither.
			return File.Exists(Path);
		}

		private bool IsDirectory(string Path)
		{
			return Directory.Exists(Path);
		}

		#region watch control
		/// <summary>
		/// to pause watcher. use this if you want to pause the watch temporarily.
		/// </summary>
		public void Pause()
		{
			_fsWatcher.EnableRaisingEvents = false;
		}

		/// <summary>
		/// To Resume watch use Resume() method.
		/// </summary>
		public void Resume()
		{
			_fsWatcher.EnableRaisingEvents = true;
		}

		/// <summary>
		/// Gets or sets EnableRaisingEvents of watch.
		/// </summary>
		public bool EnableRaisingEvents
		{
			get
			{
				return _fsWatcher.EnableRaisingEvents;
			}
			set
			{
				_fsWatcher.EnableRaisingEvents = value;
			}
		}
		#endregion
		
		#region filter related

		private bool HasValidExtension(string strPath)
		{
			// The extension is matched lower-case and without its dot, so "Report.TXT" is looked
			// up as "txt". A name without an extension is looked up as an empty string.
			return _WatchInfo.ContainFilter(System.IO.Path.GetExtension(strPath).ToLower().Trim('.'));
		}
		#endregion
		
		#region excusions
		private bool IsExcludedLocation(string Location)
		{
			foreach(WatchLocation wl in _WatchInfo.ExcludedWatchLocations)
			{
				// Exclusion is tested only for paths that still exist, so vanished items are never
				// treated as excluded. The existence test does not depend on wl, yet it runs once
				// for each exclusion.
				if (System.IO.File.Exists(Location) || System.IO.Directory.Exists(Location))
				{
					WatchLocation wlLocation = new WatchLocation(Location);

					// This is a case-insensitive match on the excluded folder itself or anything
					// beneath it, so an exclusion of C:\Data does not cover C:\Database.
					string excludedPath = wl.Path.ToLower().TrimEnd(System.IO.Path.DirectorySeparatorChar);
					string currentPath = wlLocation.Path.ToLower();
					if (currentPath == excludedPath || currentPath.StartsWith(excludedPath + System.IO.Path.DirectorySeparatorChar))
					{
						return true;
					}
				}
			}
			return false;
		}
		#endregion
		
		#endregion
		#region Descructor
		#region  IDisposable Members
		private void DetachEvents()
		{
			if (_fsWatcher != null)
			{
				_fsWatcher.Created	-=new FileSystemEventHandler(_fsWatcher_Created);
				_fsWatcher.Changed	-=new FileSystemEventHandler(_fsWatcher_Changed);
				_fsWatcher.Deleted	-=new FileSystemEventHandler(_fsWatcher_Deleted);
				_fsWatcher.Renamed	-=new RenamedEventHandler(_fsWatcher_Renamed);
				_fsWatcher.Error	-=new ErrorEventHandler(_fsWatcher_Error);
				_fsWatcher.Disposed	-=new EventHandler(_fsWatcher_Disposed);
			}

			if (_WatchInfo != null)
			{
				_WatchInfo.AddAttributeEvent			-=new AttributeEventHandler(_WatchInfo_AddAttributeEvent);
				_WatchInfo.AddExclusionEvent			-=new ExclusionEventHandler(_WatchInfo_AddExclusionEvent);
				_WatchInfo.AddFilterEvent				-=new FilterEventHandler(_WatchInfo_AddFilterEvent);
				_WatchInfo.AddNotificationEvent			-=new NotificationEventHandler(_WatchInfo_AddNotificationEvent);
				
				_WatchInfo.DeleteAttributeEvent			-=new AttributeEventHandler(_WatchInfo_DeleteAttributeEvent);
				_WatchInfo.DeleteExclusionEvent			-=new ExclusionEventHandler(_WatchInfo_DeleteExclusionEvent);
				_WatchInfo.DeleteFilterEvent			-=new FilterEventHandler(_WatchInfo_DeleteFilterEvent);
				_WatchInfo.DeleteNotificationEvent		-=new NotificationEventHandler(_WatchInfo_DeleteNotificationEvent);
				
				//Add event and delete event not working for this version 1.0.0
				_WatchInfo.AddWatcherChangeTypeEvent	-=new WatcherChangeTypeEventHandler(_WatchInfo_AddChangeTypeEvent);
				_WatchInfo.DeleteWatcherChangeTypeEvent -=new WatcherChangeTypeEventHandler(_WatchInfo_DeleteChangeTypeEvent);
			}
		}
		public void Dispose()
		{
			if (_fsWatcher != null)
			{
				// Raising is switched off before disposal so no new callbacks start meanwhile. The
				// Disposed event raised by Dispose still reaches DisposeEvent, because handlers
				// are detached only afterwards.
				_fsWatcher.EnableRaisingEvents = false;
				_fsWatcher.Dispose();
			}
			// Unsubscribing from WatchInfo stops it from keeping this instance reachable and
			// calling into it after disposal.
			DetachEvents();
			// After Dispose, Pause, Resume, EnableRaisingEvents and ChangeWatchLocation all throw
			// NullReferenceException, and the WatchInfo property returns null.
			_fsWatcher = null;
			_WatchInfo = null;
		}
		#endregion

		#endregion
		#endregion
		#region PROPERTIES
		public WatchInfo WatchInfo
		{
			get
			{
				return _WatchInfo;
			}
		}
		#endregion
	}
}
