using System;
using System.IO;
using System.ComponentModel;

using Lorneno.Common;


namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The scanner class enables the Lorneno Client to look at the File System for files that need arbussing.
	/// </summary>
	public class Scanner : AsyncOperation
	{
		#region Private

		/// <summary>
		/// Location[] to hold all the locations to be searched for.
		/// </summary>
		Location[] _SearchPaths;		
		/// <summary>
		/// Location[] to hold all the excluded locations
		/// </summary>
		Location[] _ExcludedLocations;	
		/// <summary>
		/// The file attributes that the scanner need to be aware of
		/// </summary>
		FileAttributes _Attr;
		/// <summary>
		/// THe search file patterns.
		/// </summary>
		static string[] patterns;		
		#endregion

		#region Events

		/// <summary>
		/// OnDirectoryScan Event provides the notification that a Directory has been scanned.
		/// </summary>
		public static event OnScanHandler OnDirectoryScan;				

		/// <summary>
		/// OnFileScan Event provides the notification that a File has been scanned.
		/// </summary>
		public static event OnScanHandler OnFileScan;					
				
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor for the Scanner Class and sets the following
		/// <li>Search Path</li>
		/// <li>The Locations to be excluded to scan</li>
		/// <li>File attributes of the file to be scanned</li>
		/// <li>Search Patterns</li>
		/// </summary>
		public Scanner( Location[] Locations /*location objects to scan*/, string[] SearchPatterns /*file patterns to scan*/,
			Location[] ExcludedLocations, /*locations to be excluded*/ FileAttributes Attr /*file attributes*/, ISynchronizeInvoke CallbackTarget) : base(CallbackTarget)
		{
			// patterns is static, so every Scanner shares it; building a second Scanner replaces
			// the patterns an earlier one is still scanning with.
			patterns = SearchPatterns;
			_SearchPaths = Locations;
			_ExcludedLocations = ExcludedLocations;
			_Attr = Attr;			
		}

		#endregion

		#region Start

		/// <summary>
		/// Scan loop
		/// </summary>
		/// <param name="objLocation">The location to be scanned.</param>
		private void Scan( Location objLocation)
		{
			if(CancelRequested)	return;

			if(!Directory.Exists(objLocation.Path)) return;

			// Paths of 260 characters or more are published as a ScannerException and skipped,
			// along with all their subfolders, instead of being opened.
			if(objLocation.Path.Length >= 260)
			{
				string strMessage  = "Path scanned is longer than 256 characters so this path is not added to scanned list.";
				strMessage +=  Environment.NewLine + "Path:" + objLocation.Path;

				ScannerException objSE = new ScannerException(strMessage);
				ExceptionPublisher.Publish(objSE);
				
				return;
			}


			//create a directory InfoObject.
			DirectoryInfo objDirInfo = new DirectoryInfo( objLocation.Path);

			//get all the files info to list.
			FileInfo[] selectedFilesInfo;
			try
			{
				selectedFilesInfo = objDirInfo.GetFiles();
			}
			catch(UnauthorizedAccessException ex)
			{
				ExceptionPublisher.Publish(ex);
				return;
			}

			//enumerate through the files.
			for(int i = 0; i < selectedFilesInfo.Length; i++)
			{				
				// Cancellation is checked once per file, so a cancel takes effect between files
				// and not partway through the pattern loop.
				if(CancelRequested) return;

				//enumerate through the patterns.
				for(int j = 0; j < patterns.Length; j++)
				{										
					// A file with no extension hits the continue and is skipped for every pattern,
					// "*.*" included; a dot with nothing after it leaves an empty string and is
					// also rejected below.
					string strExtn = "";

					try
					{
						strExtn = selectedFilesInfo[i].Extension;
                        if (strExtn != null && strExtn.Length != 0)
                        {
                            // Drops the leading dot so the extension compares against bare
                            // patterns, e.g. ".TXT" becomes "TXT" and matches "txt" ignoring case.
                            strExtn = strExtn.Remove(0, 1);
                        }
                        else
                        {
                            continue;
                        }
					}
					catch{} 

					// A file matching more than one pattern, e.g. both "*.*" and "txt", raises
					// OnFileScan once per matching pattern.
					if (patterns[j] == "*.*" || string.Compare(patterns[j], strExtn, true) == 0) //pattern matches one of the patterns
					{
						if(strExtn.Length > 0 && IsValidAttribute(selectedFilesInfo[i].Attributes)) //ensure that the file matches with the file attributes.
						{
							if(!IsExcludedLocation(selectedFilesInfo[i].FullName)) //ensure that the file is not in excluded locations.
							{
								//Fire the event
								if(OnFileScan != null) this.FireOnFileScan(selectedFilesInfo[i].FullName); 								
							}							
						}
					}
				}
			}
										
			// Subfolders are scanned only if the top location asks for it; each sub location then
			// forces IncludeSubDirectories on, so the whole tree below is walked.
			if(objLocation.IncludeSubDirectories) //if include subfolders is ON
			{
				//recursive call to get all the sub locations
				DirectoryInfo[] subdirInfo = objDirInfo.GetDirectories();
				for(int i = 0; i < subdirInfo.Length; i++)
				{
					Location objSubLocation = null;					
					// A subfolder whose Location cannot be built is published and skipped, and its
					// siblings are still scanned.
					try
					{
						objSubLocation = new Location(subdirInfo[i].FullName);
					}
					catch(Exception ex)
					{
						ExceptionPublisher.Publish(ex);
						continue;
					}					
					objSubLocation.IncludeSubDirectories = true;
					Scan(objSubLocation);
				}
			}													
		}

		/// <summary>
		/// Scans each search path in order and stops before the next one once a cancel is
		/// requested.
		/// </summary>
		protected override void DoWork()
		{
			foreach(Location objLocation in _SearchPaths)
			{
				if(CancelRequested) break;	
				
				Scan(objLocation);
			}
		}		

		#endregion			

		#region Member Functions

		/// <summary>
		/// Fires the OnDirectoryScan Event.
		/// </summary>
		/// <param name="path">The Path</param>
		private void FireOnDirectoryScan(string path)
		{
			// Copies the event to a local first so a handler removed on another thread cannot make
			// the field null between the check and the call.
			OnScanHandler _OnDirectoryScan = OnDirectoryScan;
			ProcessDelegate(_OnDirectoryScan, path);
		}

		/// <summary>
		/// Fires the OnFileScan Event.
		/// </summary>
		/// <param name="path">The Path</param>
		private void FireOnFileScan(string path)
		{
			OnScanHandler _OnFileScan = OnFileScan;
			ProcessDelegate(_OnFileScan, path);
		}

		/// <summary>
		/// Invokes every delegate in the invocation list of the given delegate.
		/// </summary>
		/// <returns>Returns void</returns>
		public void ProcessDelegate(Delegate del, params object[] args)
		{			
			Delegate _del = del;
			// no invocation!
			if(_del == null) return;			
			Delegate[] delegates = _del.GetInvocationList();
			foreach(Delegate del1 in delegates)
			{
				InvokeDelegate(del1, args);				
			}			
		}

		/// <summary>
		/// This method takes in a delegate and an argument as an array. Invokes accordingly using synchronize if required
		/// </summary>
		private static void InvokeDelegate(Delegate del, object[] args)
		{			
			// A handler whose target is a UI control is marshalled to that control's thread; any
			// other handler runs on the scanning thread.
			ISynchronizeInvoke synchTarget = del.Target as ISynchronizeInvoke;			
			
			if(synchTarget != null)
			{
				if(!synchTarget.InvokeRequired) del.DynamicInvoke(args);
				else synchTarget.Invoke(del, args);
			}
			else del.DynamicInvoke(args);
		}		

		/// <summary>
		/// whether a location is in the list of excluded locations
		/// </summary>
		/// <param name="Location">path</param>
		/// <returns>true/false</returns>
		private bool IsExcludedLocation(string Location)
		{
			if(_ExcludedLocations != null)
			{
				if(_ExcludedLocations.Length > 0)
				{				
					foreach(Location objLocation in _ExcludedLocations)
					{
						// A path that is not an existing file, such as one deleted since the
						// listing, is never treated as excluded.
						if(File.Exists(Location))
						{
							Location cmpLocation = new Location(Location);						
							// The match is a lower-cased test on the excluded folder itself or anything
							// beneath it, so an excluded "C:\Data" does not exclude "C:\Data2\a.txt".
							string strExcludedPath = objLocation.Path.ToLower().TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
							string strFilePath = cmpLocation.Path.ToLower();
							if(strFilePath == strExcludedPath || strFilePath.StartsWith(strExcludedPath + System.IO.Path.DirectorySeparatorChar)) 
							{														
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// whether all attributes in objFA are part of the set attributes
		/// </summary>
		/// <param name="objFA">FileAttributes value</param>
		/// <returns>true/false</returns>
		private bool IsValidAttribute(FileAttributes objFA)
		{
			// A file passes only when every attribute it has is in _Attr, e.g. _Attr =
			// Archive|ReadOnly accepts ReadOnly but rejects Hidden|ReadOnly.
			if(_Attr != (_Attr|objFA))
			{
				return false;
			}
			return true;
		}
		#endregion
	}
}
