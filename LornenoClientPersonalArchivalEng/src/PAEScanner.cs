using System;
using System.IO; 
using System.Threading;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Common;
using System.ComponentModel;
using System.Collections;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{		
	/// <remarks>
	/// see also
	/// PAEScanner:OnDirectoryScan : Notify subscriber the directory being scanned
	/// PAEScanner:OnFileScan : Notify subscriber the file being scanned.
	/// 
	/// </remarks>
	public class PAEScanner : AsyncOperation 
	{    		
		/// <summary>
		/// Static events are shared by every scanner instance, so a subscriber hears from all
		/// scans, not just one.
		/// </summary>
		public static event OnScanHandler OnDirectoryScan ;
		public static event OnScanHandler OnFileScan ;
		/// <summary>
		/// Patterns are held in a static field, so building a second scanner replaces the patterns
		/// used by any scan still running.
		/// </summary>
		Location[] _SearchPaths = null;		
		ArrayList arrScannedFiles = new ArrayList();		
		Location[] _ExcludedLocations = null;		
		FileAttributes _Attr;
		/// <summary>
		/// Constructor to set various attrbiutes namely 
		/// 1) array of locations to be scanned for matching file pattern. Optimistically here we don't check for the seval way of file 
		/// overlapping among the each incoming location as checked by the client.
		/// 2) SearchPatterns, i.e array of strings of File type extensions
		/// 3) Excluded location list as iut is in the configuration managar.
		/// 4) File based attribute which are not valid to consider while scaning for qulified files candidates for PArk.
		/// </summary>
		public PAEScanner(Location[] Locations, string[] SearchPatterns, Location[] ExcludedLocations ,FileAttributes Attr, ISynchronizeInvoke CallbackTarget ):base(CallbackTarget)
			{				
				patterns = SearchPatterns;		
				_SearchPaths = Locations;
				_ExcludedLocations = ExcludedLocations;							
				_Attr = Attr;
			}			
		/// <summary>
		/// This is the core Implementation function in which  we perform
		/// the scan based on all other intializations.
		/// </summary>		
		void Scan(Location objLocation)
		{												
			// Cancellation is checked at entry and per file, so a cancelled scan stops within one
			// file or directory step.
			if (base.CancelRequested) return ;				
			if(!Directory.Exists(objLocation.Path))
				return;			
			// Paths of 260 characters or more are reported and skipped, together with everything
			// beneath them.
			if(objLocation.Path.Length>=260)
			{
				string msg = "Path scanned is longer than 256 characters so this path is not added to scanned list." + Environment.NewLine + "Path:" + objLocation.Path;
				PAEScannerException ex  = new PAEScannerException(msg) ;
				ExceptionPublisher.Publish(ex);
				return;
			}
			DirectoryInfo dir = new DirectoryInfo(objLocation.Path);		
			FileInfo[] Files = null ;
			// A folder whose files cannot be listed, for example for lack of read access, is
			// skipped silently.
			try
			{
				Files = dir.GetFiles();
			}
			catch
			{
                // don't do anything here because this folder doesnt have read access.
				return ;
			}
			
			for (int Count = 0; Count < Files.Length; Count++)
			{					
				if (base.CancelRequested) return;
				for (int iCurrentSearchPattern = 0; iCurrentSearchPattern < patterns.Length; iCurrentSearchPattern++)
				{					
					string strExt = "" ;
					// Extension includes the leading dot, e.g. ".TXT", so the first character is
					// removed to give "TXT" before comparison; a file with no extension ends up
					// with an empty string.
					try
					{
						strExt = Files[Count].Extension;
						if(strExt != null || strExt != string.Empty)
							strExt = strExt.Remove(0,1);
					}
					catch
					{}
					// Comparison ignores case, and an empty extension never matches, even against
					// an empty pattern.
					if ( patterns[iCurrentSearchPattern].ToLower() == strExt.ToLower() && strExt.Length != 0 
						&& IsValidAttribute(Files[Count].Attributes) && !IsExcludedLocation(Files[Count].FullName))
					{
						ArchivalFile objTemp = new ArchivalFile();						
						objTemp.ClientLocation = Files[Count].FullName;
						arrScannedFiles.Add(objTemp);
						// Stops at the first matching pattern, so a file is added once even if
						// several patterns match it.
						break;
					}
				}//ends for check extension									
			}
		
			// Subdirectories found here are always scanned with IncludeSubDirectories set, so the
			// whole tree below is walked, not only one level.
			if (objLocation.IncludeSubDirectories)
			{
				DirectoryInfo[] arrDirectories = dir.GetDirectories();
				for (int CountP = 0; CountP < arrDirectories.Length; CountP++)
				{
					try
					{
						// Brief sleep between subdirectories yields the processor during long
						// recursive scans.
						Thread.Sleep(1);
					}
					catch{}
					Location objL = null;
					try
					{
						objL = new Location(arrDirectories[CountP].FullName);  
					}
					catch (Exception ex)
					{
						ExceptionPublisher.Publish(ex);							
						continue;
					}
					objL.IncludeSubDirectories = true;
					Scan(objL);
				}
			}
		}

		protected override void DoWork()
		{			
			
			// Locations are scanned in order, and results accumulate in one list with no removal
			// of duplicates between overlapping locations.
			foreach (Location objLocation in _SearchPaths)
			{					
				if (base.CancelRequested) break;
				Scan(objLocation);
			}					
		}

		/// <summary>
		/// Returns the live list the scan is filling, not a copy.
		/// </summary>
		public ArrayList GetScannedFiles()
		{
			return arrScannedFiles;
		}

		#region Events and event manipulation
		#region Events and Handler
		
		static string[] patterns ;
		private void FireOnDirectoryScan(String path) 
		{			
			OnScanHandler otemp = OnDirectoryScan;
			// otemp will be null if no listeners currently exist
			if (otemp != null)						
			ProcessDelegate(otemp,path);			
			
		}
		private void FireOnFileScan(String path) 
		{						
			OnScanHandler otemp = OnFileScan;
			// otemp will be null if no listeners currently exist
			if (otemp != null)
				ProcessDelegate(otemp,path);						
		}
  
		public delegate void OnScanHandler(string path);


		/// <summary>
		/// Each subscriber is invoked on its own, so a target implementing ISynchronizeInvoke is
		/// marshalled to its thread and other handlers are called directly.
		/// </summary>
		public void ProcessDelegate(Delegate del ,params object[] args)
		{
			Delegate target = del;
			// Null Delegate, not even any targets
			if (target == null) return;
			// get the array of the attached delegates
			Delegate[] delegateArray = target.GetInvocationList();

			foreach (Delegate el in delegateArray)
			{ 
				// invoke each delegate	
		
				InvokeDelegate (el,args); 				
			}
		}
		private void InvokeDelegate (Delegate del,object [] args)
		{
			// del.Target is the object we will invoke on
			ISynchronizeInvoke target =del.Target as ISynchronizeInvoke;		

			if (target == null) // normal delegate
			del.DynamicInvoke(args); // simple invocation
			else // synchronizing object 
			{
				if (target.InvokeRequired) // true in a multithreaded environment
				target.Invoke (del, args); // gives proper synchronization
				else del.DynamicInvoke(args); // simple invocation
			}
		}

		#endregion 
		#endregion

		#region private methods
   
		/// <summary>
		/// Checks whether the file being scanned lies under one of the excluded locations.
		/// </summary>
		/// <param name="Location">string based param containing the path of the file being scanned across, absolute path!</param>
		/// <returns>true if the file lies under an excluded location.</returns>
		bool IsExcludedLocation(string Location)
		{
			// A file counts as excluded when its path begins with an excluded path, ignoring case;
			// a null or empty exclusion list excludes nothing.
			if(_ExcludedLocations!=null && _ExcludedLocations.Length>0)
			{								
				foreach(Location objExcludedLocation in _ExcludedLocations)
				{
					if(File.Exists(Location))
					{
						Location objLocation = new Location(Location);
						string strExcludedPath = objExcludedLocation.Path.ToLower().TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
						string strFilePath = objLocation.Path.ToLower();
						if(strFilePath == strExcludedPath || strFilePath.StartsWith(strExcludedPath + Path.DirectorySeparatorChar))
							return true;														
					}
				}
							
			}
			return false;
		}
		/// <summary>
		/// Checks the attributes of a scanned file against the attributes that are not valid for scanning.
		/// A file is invalid when all of its attributes are contained in the invalid attribute set,
		/// or when it is both hidden and archived (34).
		/// </summary>
		/// <param name="objFA"></param>
		/// <returns></returns>
		bool  IsValidAttribute(FileAttributes objFA)
		{
			// Invalid when every attribute of the file already lies in _Attr, i.e. OR-ing adds no
			// new bit; the fixed value 34 is also rejected.
			if (_Attr == (_Attr | objFA) || System.Convert.ToInt32(objFA)==34)
				return false;										
			return true;			
		}		
		#endregion
	}
}
