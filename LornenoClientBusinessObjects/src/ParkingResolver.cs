/*
 * Sorts file records by what will happen at each record's client path. The lists are overwritable
 * (a file already exists there), writable, non-writable and, only after the overwritable
 * constructor, read-only. Along the way it collects watch locations to create, invalid watch
 * locations, and extensions missing from the configured filters. Initialize loads configuration,
 * the list manager and the filters, then creates the empty collections. Each ResolveParkingList
 * call adds to those collections and nothing clears them. The getters hand out the live
 * collections, so the results build up over every resolve on one instance.
 */
using System;
using Lorneno.Client.Base;
using Lorneno.Common;
using System.IO;
using System.Collections;
using Lorneno.Client.BusinessObjects;


namespace Lorneno.Client.BusinessObjects
{
	public class ParkingResolver
	{
		private ConfigurationManager objConfigMgr = null;
		private LornenoListManager alm = null;
		private LornenoFilesEx OverwritableFiles = null;
        private LornenoFilesEx NonWritableFiles = null;
		private LornenoFilesEx WritableFiles = null;
		private LornenoFilesEx FutureOverwritableFiles=null;
		/// <summary>
		/// Maps a watch-location path to its include-subdirectories flag; a later file with the
		/// same path overwrites the flag.
		/// </summary>
		private Hashtable htWatchLocationsToBeCreated=null;
		private Hashtable htInvalidWatchLocations=null;
		/// <summary>
		/// Holds lowercased extensions without the dot, each at most once, that are not among the
		/// allowed filters.
		/// </summary>
		private ArrayList arrNonAllowedFilters = null;
		private LornenoFilesEx _PassedOverWritableFiles=null;
        private LornenoFilesEx _ReadOnlyAttributeFiles = null;
		/// <summary>
		/// Only when true are overwritable files with the read-only attribute moved to
		/// _ReadOnlyAttributeFiles instead of OverwritableFiles.
		/// </summary>
		private bool _bIsOverwritablefiles = false;
		/// <summary>
		/// Cached by GetPersistedFilters; IsAllowedFilter dereferences it, so Initialize must load
		/// it before any resolve.
		/// </summary>
		private Filters _AllowedFilters=null;


		public ParkingResolver(LornenoFilesEx objOverwritablesFiles)
		{
			// The flag is set before resolving so the read-only split is active for the files
			// passed in; any resolve exception escapes the constructor.
			_bIsOverwritablefiles = true;
			_PassedOverWritableFiles = objOverwritablesFiles;
			Initialize();
            ResolveParkingList(_PassedOverWritableFiles);
		}

		/// <summary>
		/// Resolves nothing and keeps read-only files in OverwritableFiles; the caller must call a
		/// ResolveParkingList overload itself.
		/// </summary>
		public ParkingResolver()
		{
			_bIsOverwritablefiles = false;
			Initialize();

		}
        public void UnInitalize()
        {
        }

		private void Initialize()
		{
			try
			{
				objConfigMgr = ConfigurationManager.CreateConfiguration();
			}
			catch(ConfigurationNotInitiliazedException oce)
			{
				throw new ParkingResolverInitException("Error initializing parking resolver.",oce);
			}

			try
			{
				alm = LornenoListManager.CreateLornenoListManager();
			}
			catch(LornenoListMgrInitException e)
			{
				throw new ParkingResolverInitException("Error initializing parking resolver.",e);
			}

			try
			{
				GetPersistedFilters();
			}
			catch(ConfigFiltersNotFoundException oe)
			{
				throw new ParkingResolverInitException("Error initializing parking resolver.",oe);
			}

			 // The collections are only created after all three loading steps succeed; a failed
			 // step throws ParkingResolverInitException first.
			 OverwritableFiles = new LornenoFilesEx();			 
			 WritableFiles = new LornenoFilesEx();
             NonWritableFiles = new LornenoFilesEx();
			 FutureOverwritableFiles = new LornenoFilesEx();
			 htWatchLocationsToBeCreated = new Hashtable();
			 htInvalidWatchLocations = new Hashtable();
			 arrNonAllowedFilters = new ArrayList();
             _ReadOnlyAttributeFiles = new LornenoFilesEx();
		}

        private void ResolveParkingList(LornenoFile objAF)
        {
            // From here on the record returned by Clone is the one changed and stored, never objAF
            // itself.
            LornenoFile objAFcopy = (LornenoFile)objAF.Clone();

            // Get the feature cheking code here
            string sExt=Path.GetExtension(objAF.Name);
            // GetExtension keeps the dot, so "report.PDF" gives ".PDF", then "PDF", which is
            // compared as "pdf". An extension that fails the check is only reported; the file is
            // still sorted below.
            sExt=sExt.Trim('.');
            if(!IsAllowedFilter(sExt) && !arrNonAllowedFilters.Contains(sExt.ToLower()))
            {
                arrNonAllowedFilters.Add(sExt.ToLower());
            }

            // End of feature checking code
            
            if(objAFcopy.ClientLocation==null || objAFcopy.ClientLocation=="")
            {
                // A record with no client path is sent to the configured default download folder
                // under the Desktop.
                ConfigurationManager obj=ConfigurationManager.CreateConfiguration();
                ConfigRetrieval objConfigRetrieval=obj.GetRetrievalConfiguration();
                string sDestination=objConfigRetrieval.DefaultDownloadFolder;
                if(sDestination==null || sDestination==String.Empty)
                {
                    throw new ParkingResolverException("Error: Default folder for retrieval is not specified in the configuration file.");
                }				
                
                // With Desktop "C:\Users\me\Desktop" and folder "Downloads" this gives
                // "C:\Users\me\Desktop\Downloads", which is 28 characters long.
                string sFullDestination=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) ,sDestination);
                
                objAFcopy.ClientLocation=sFullDestination + Path.DirectorySeparatorChar + objAFcopy.Name;				

                ConfigWatchLocation[] objConfigWLs=objConfigMgr.GetWatchLocationsConfiguration();

                if(objConfigWLs==null || objConfigWLs.Length == 0)
                {
                    // Reserved0 has the form "prefixLength;includeSubdirectories"; with the
                    // example above it becomes "28;true", so the default folder is the watch
                    // location and subfolders are included.
                    objAFcopy.Reserved0=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) ,sDestination).Length + ";true";
                    objAFcopy.Tag = null;
                }
                else
                {
                    // SetWatchLocation leaves Reserved0 unchanged when no configured location
                    // covers the new path, and SetTag may leave Tag null.
                    SetWatchLocation(objAFcopy);
                    SetTag(objAFcopy);
                }
                
                objAFcopy.LastArbussed = objAFcopy.LastArbussed;

                if(IsOverwritable(objAFcopy.ClientLocation))
                {
                    if (_bIsOverwritablefiles == false)
                    {
                        OverwritableFiles.Add(objAFcopy);
                    }
                    else
                    {
                        if (HasReadOnlyAttribute(objAFcopy) == true)
                        {
                            _ReadOnlyAttributeFiles.Add(objAFcopy);
                        }
                        else
                        {
                                OverwritableFiles.Add(objAFcopy);                            
                        }
                    } 
                }
                else
                {
                    WritableFiles.Add(objAFcopy);
                }
                
                // The default folder is always registered with true, whatever the file was sorted
                // into.
                htWatchLocationsToBeCreated[sFullDestination] = true;
                
                // The early return skips tag rendering and the on-disk watch checks below.
                return;				
            }
                        
            if(IsTyped(objAFcopy))
            {				
                // A null result means rendering failed and was published, and the unrendered clone
                // is used instead.
                LornenoFile objAF2=GetRenderedFile(objAFcopy);
                if(objAF2!=null)
                {
                    objAFcopy =null;
                    objAFcopy = objAF2;
                }					
            }

        	// This throws InvalidLornenoFileException when Reserved0 is missing or has no ';'. It
        	// must run before GetWatchType, which indexes the second part without checking.
        	string watchLocation=GetWatchLocation(objAFcopy);
        		
            bool bIncludeSubDirectory=GetWatchType(objAFcopy);
            
            //Check whether the file or parent folder is already under watchlocation
            if(System.IO.Directory.Exists(watchLocation) || System.IO.File.Exists(watchLocation) )
            {
                // A location that exists on disk and is already covered by configuration is sorted
                // without being added to the to-create table.
                if(IsUnderWatch(watchLocation))
                {
                    if(IsOverwritable(objAFcopy.ClientLocation)) // Check for overwritable file
                    {
                        if (_bIsOverwritablefiles == false)
                        {
                            OverwritableFiles.Add(objAFcopy);
                        }
                        else
                        {
                            
                            if (HasReadOnlyAttribute(objAFcopy) == true)
                            {
                                _ReadOnlyAttributeFiles.Add(objAFcopy);
                            }
                            else
                            {
                                OverwritableFiles.Add(objAFcopy);                             
                            }
                        }
                    }
                    else
                    {
                        WritableFiles.Add(objAFcopy);
                    }
                    return;
                }
            }

            //Check for whether the watch location can be created or not
            if(CanCreateWatch(watchLocation))
            {				
                // CanCreateWatch throws ArgumentException for an empty location, which escapes
                // this method; other failures only return false.
                htWatchLocationsToBeCreated[watchLocation] = bIncludeSubDirectory;
                
                //Add the locations here with the above watchlocation as a flag
                if(IsOverwritable(objAFcopy.ClientLocation))
                {
                    if (_bIsOverwritablefiles == false)
                    {
                        OverwritableFiles.Add(objAFcopy);
                    }
                    else
                    {
                        if (HasReadOnlyAttribute(objAFcopy) == true)
                        {
                            _ReadOnlyAttributeFiles.Add(objAFcopy);
                        }
                        else
                        {
                            OverwritableFiles.Add(objAFcopy);
                        }
                    }
                }
                else
                {
                    WritableFiles.Add(objAFcopy);
                }
            }
            else
            {
                //Its a non writable file. Mark it for nonwritable
                htInvalidWatchLocations[watchLocation]=bIncludeSubDirectory;
                // Files whose watch location cannot be created are kept apart and their location
                // is recorded in htInvalidWatchLocations.
                NonWritableFiles.Add(objAFcopy);
            }
        }

      /// <summary>
      /// Returns true at the first pending location that is a prefix of strWL and includes
      /// subdirectories; a prefix match with false keeps the search going. Both sides are
      /// normalized, so "C:\Data" becomes "C:\Data\" and does not match "C:\Database\".
      /// </summary>
      private bool IsParentWatched(string strWL)
        {
            strWL = MendYourWays(strWL); 
            foreach (string watchLocation in htWatchLocationsToBeCreated.Keys)
            {
                if (strWL.StartsWith(MendYourWays(watchLocation)))
                {
                    WatchLocation oWatchLocation=new WatchLocation(watchLocation);
                    bool _bChildIncludeSubDirs =(Boolean)htWatchLocationsToBeCreated[watchLocation];
                    oWatchLocation.IncludeSubDirectories = _bChildIncludeSubDirs;
                    if (_bChildIncludeSubDirs)
                        return true;
                }
               
            }
            
            return false;

        }

        /// <summary>
        /// Unlike IsParentWatched, neither side is normalized here. The result follows Hashtable
        /// key order, which is unspecified.
        /// </summary>
        private string[] GetChilds(string strWL)
        {
            WatchLocations oWatchLocations=new WatchLocations();
            foreach (string watchLocation in htWatchLocationsToBeCreated.Keys)
            {
                if (watchLocation.StartsWith(strWL))
                {
                    WatchLocation oWatchLocation=new WatchLocation(watchLocation);
                    bool _bChildIncludeSubDirs =(Boolean)htWatchLocationsToBeCreated[watchLocation];
                    oWatchLocation.IncludeSubDirectories = _bChildIncludeSubDirs;
                    oWatchLocations.Add(oWatchLocation);
                }
               
            }
            
            return oWatchLocations.ToArray();

        }
  



		/// <summary>
		/// Keeps going after an InvalidLornenoFileException so the other files are still sorted.
		/// Only the last such exception is rethrown, after the loop. Other exception types stop the
		/// loop at once.
		/// </summary>
		public void ResolveParkingList(LornenoFile[] objAFs)
		{
			bool bAnyException = false;
			Exception exOccured = null;

			// Files sorted before a failure stay in the result collections; nothing is rolled
			// back.
			foreach(LornenoFile objAF in objAFs)
			{
				try
				{
					ResolveParkingList(objAF);
				}
				catch(InvalidLornenoFileException e)
				{
					// Every invalid file is published here, because only the last one reaches the
					// caller.
					ExceptionPublisher.Publish(e);					
					bAnyException = true;
					exOccured = e;
				}
			}

			if(bAnyException)
			{
				throw exOccured;
			}
		}

		public void ResolveParkingList(LornenoFilesEx objAFs)
		{
			// An empty collection gives an empty array, and the call adds nothing.
			LornenoFile[] objLornenoFiles = new LornenoFile[objAFs.Count];
			objAFs.CopyTo(objLornenoFiles, 0);

			ResolveParkingList(objLornenoFiles);
		}

		/// <summary>
		/// This and the getters below return the instances this object keeps filling, not copies.
		/// </summary>
		public LornenoFilesEx GetOverwitableFiles()
		{
			return OverwritableFiles;
		}

		public LornenoFilesEx GetNonWritableFiles()
		{
			return NonWritableFiles;
		}

		public LornenoFilesEx GetWritableFiles()
		{
			return WritableFiles;
		}

		public LornenoFilesEx GetFutureOverWritableFiles()
		{
			return FutureOverwritableFiles;
		}
	
		/// <summary>
		/// Keys are folder paths and values are boxed bools for include-subdirectories.
		/// </summary>
		public Hashtable GetWatchLocationsToCreate()
		{
			return htWatchLocationsToBeCreated;
		}

		public Hashtable GetInValidLocations()
		{
			return htInvalidWatchLocations;
		}

		public ArrayList GetNonAllowedFilters()
		{
			return arrNonAllowedFilters;
		}

		/// <summary>
		/// Tag "Desktop;19" means the path was made under a Desktop folder whose path was 19
		/// characters. For "C:\Users\me\Desktop\x\a.txt", Substring(20) drops that folder and its
		/// separator to leave "x\a.txt". On a machine whose Desktop is "E:\Desktop" that becomes
		/// "E:\Desktop\x\a.txt" with Tag "Desktop;10".
		/// </summary>
		private LornenoFile GetRenderedFile(LornenoFile objAF)
		{			
			LornenoFile objAFcopy = (LornenoFile)objAF.Clone();			

			string sTag = objAF.Tag;
			string[] arrTags = sTag.Split(';');			
			
			// This throw is outside the try, so it reaches the caller instead of turning into a
			// null return.
			if(arrTags.Length == 1)
			{
				throw new ParkingResolverException("Error: Not valid tagged file as this file doesn't had the tag location from which it is uploaded.");
			}
			
			Environment.SpecialFolder sf;
			
			try
			{
				// The parse ignores case; an unknown folder name raises ArgumentException, which
				// is published and gives null.
				sf=(Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), arrTags[0], true);

				string ClientLocation=objAFcopy.ClientLocation;
				string strTruncatedClientLocation=ClientLocation.Substring(System.Convert.ToInt32(arrTags[1])+1);
                  
				string strRenderedLocation=Path.Combine(Environment.GetFolderPath(sf),strTruncatedClientLocation);

				objAFcopy.ClientLocation=strRenderedLocation;
				objAFcopy.Tag=sf.ToString() + @";" + Environment.GetFolderPath(sf).Length;
				
				string[] arrReserve=objAF.Reserved0.ToString().Split(';');
				if(arrReserve.Length==1)
				{
					// This is inside the try, so the catch-all below publishes it and returns
					// null; it never reaches the caller.
					throw new InvalidLornenoFileException("Error: Not valid tag as this location is not the special location of system.");
				}
				
				// The prefix length is reset to the local folder length while the subdirectory
				// flag is kept, so GetWatchLocation cuts the rendered path at the local folder.
				objAFcopy.Reserved0 = Environment.GetFolderPath(sf).Length + ";" + arrReserve[1].ToString();
				
				return objAFcopy;
			}
			catch(ArgumentException ae)
			{
				ExceptionPublisher.Publish(ae);
				return null;
			}
			catch(Exception e)
			{
				ExceptionPublisher.Publish(e);
				return null;
			}
		}
		
		/// <summary>
		/// A path with an extension counts as a file and must equal a configured path exactly after
		/// normalizing. Any other path matches when a configured path, not normalized, is a
		/// case-sensitive prefix, as "C:\Data\Sub\" is for "C:\Data".
		/// </summary>
		private bool IsUnderWatch(string path)
		{
			path = MendYourWays(path);
			
			ConfigWatchLocation[] objConfigWatchLocations=objConfigMgr.GetWatchLocationsConfiguration();

			if(objConfigWatchLocations==null)
			{
				throw new ConfigWLNotFoundException("Error: Watch location not initialized in the configuration file.");
			}

			bool bIsFile=false;

			if(Path.HasExtension(path))
			{
				bIsFile=true;
			}

			for(int i=0;i<objConfigWatchLocations.Length;i++)
			{
				// Check whether path is a watchlocation or a physical path
				if(bIsFile)
				{
					if(MendYourWays(path)==MendYourWays(objConfigWatchLocations[i].Path))
						return true;
				}
				else
				{
					// If parent of the path is watchlocation, the below condition will succeed
					if(path.StartsWith(objConfigWatchLocations[i].Path))
						return true;
				}
			}		
			return false;
		}

		public static bool IsTyped(LornenoFile objAF)
		{
			// A non-empty Tag marks a path stored relative to a special folder, which
			// GetRenderedFile can rebuild.
			if(objAF.Tag!=null && objAF.Tag!="")
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// With Reserved0 "7;true" and ClientLocation "C:\Data\a.txt" this returns "C:\Data". A
		/// length past the end of the path makes Substring throw ArgumentOutOfRangeException.
		/// </summary>
		private string GetWatchLocation(LornenoFile objAF)
		{
			if(objAF.Reserved0 == null || objAF.Reserved0.ToString() == string.Empty)
			{
				throw new InvalidLornenoFileException("Invalid lorneno file as its watach location is not being set.");
			}
			string[] arrReserve=objAF.Reserved0.ToString().Split(';');
			if(arrReserve.Length==1)
			{
				throw new InvalidLornenoFileException("Error: Not valid tag as this location is not the special location of system.");
			}

			if(arrReserve[0]!=string.Empty)
			{
				return objAF.ClientLocation.Substring(0,System.Convert.ToInt32(arrReserve[0]));
			}

			// An empty length part gives an empty location, which later makes CanCreateWatch throw
			// ArgumentException.
			return string.Empty;				

		}

		private bool GetWatchType(LornenoFile objAF)
		{
			string[] arrReserve=objAF.Reserved0.ToString().Split(';');
			if(arrReserve.Length==0)
			{
				throw new InvalidLornenoFileException("Error: Not valid tag as this location is not the special location of system.");
			}
			// bool.Parse accepts "true" or "True"; any other non-empty text throws
			// FormatException.
			if(arrReserve[1] != string.Empty && bool.Parse(arrReserve[1]))
			{
				return true;
			}
			return false;
		}
	#region Protected Methods

		/// <summary>
		/// Turns alternate separators into the main one and adds a trailing separator to paths
		/// without an extension, so prefix tests stop at folder boundaries. For example "C:/Data"
		/// becomes "C:\Data\" on Windows. A last segment containing a dot is treated as a file and
		/// gets no separator.
		/// </summary>
		protected string MendYourWays(string Path)
		{
			Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), System.IO.Path.DirectorySeparatorChar.ToString());

			if(!System.IO.Path.HasExtension(Path))
				if(!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				Path += System.IO.Path.DirectorySeparatorChar.ToString();
		
			return Path;
		}
		
	#endregion

	#region Private Methods 
		/// <summary>
		/// Needs an exact match after normalizing; a special folder nested inside a watch location
		/// does not count.
		/// </summary>
		private bool IsWatched(string strSpecialFolderPath)
		{

			ConfigWatchLocation[] objConfigWatchLocations=objConfigMgr.GetWatchLocationsConfiguration();

			if(objConfigWatchLocations==null)
			{
				throw new ConfigWLNotFoundException("Error: Watch location not initialized in the configuration file.");
			}

			for(int i=0;i<objConfigWatchLocations.Length;i++)
			{
				string strWatchLocation=objConfigWatchLocations[i].Path;

				if(MendYourWays(strWatchLocation)==MendYourWays(strSpecialFolderPath))
				{
					return true;
				}					
			}
			return false;
		}

		public void SetTag(LornenoFile objAF)
		{
			bool bIsTaggedFile=false;
			// GetValues is ordered by numeric value, so Desktop is tried before MyDocuments. A
			// folder is used only when it is a prefix of the path and is itself a configured watch
			// location.
			foreach (Environment.SpecialFolder sf in Enum.GetValues(typeof (Environment.SpecialFolder)))
			{
			    if (sf == Environment.SpecialFolder.Desktop ||
					sf == Environment.SpecialFolder.MyDocuments)
				{
					string specialFolder = Environment.GetFolderPath(sf);
				
					if(objAF.ClientLocation.StartsWith(specialFolder))
					{
						if(IsWatched(specialFolder))
						{
							bIsTaggedFile=true;
							// The stored length lets GetRenderedFile strip this folder on another
							// machine.
							objAF.Tag = sf.ToString() + @";" + specialFolder.Length;
							break;
						}
					}
				}
			}
			
			if(!bIsTaggedFile)
			{
				objAF.Tag = null;
			}
			
			return;
		}
		/// <summary>
		/// An exact match after normalizing wins at once. Otherwise the last configured path that
		/// is a raw prefix wins. With "C:\Data" and "C:\Data\Sub" configured, "C:\Data\Sub\a.txt"
		/// gets "11;" plus that entry's flag.
		/// </summary>
		public void SetWatchLocation(LornenoFile objAF)
		{
			ConfigWatchLocation[] objConfigWatchLocations=objConfigMgr.GetWatchLocationsConfiguration();

			if(objConfigWatchLocations==null ||objConfigWatchLocations.Length==0)
			{
				throw new ConfigWLNotFoundException();
			}

			for(int i=0;i<objConfigWatchLocations.Length;i++)
			{
				if(MendYourWays(objAF.ClientLocation) == MendYourWays(objConfigWatchLocations[i].Path))
				{
					objAF.Reserved0=objConfigWatchLocations[i].Path.Length + ";" + objConfigWatchLocations[i].IncludeSubDirectories; 					
					return;
				}
				
				if(objAF.ClientLocation.StartsWith(objConfigWatchLocations[i].Path))
				{
					objAF.Reserved0=objConfigWatchLocations[i].Path.Length + ";" + objConfigWatchLocations[i].IncludeSubDirectories;
				}
			}
		}

		/// <summary>
		/// Only a path with a drive letter, such as "D:\x" (off Windows a rooted path), can pass. The drive must then pass both
		/// the drive-type and the file-system checks. Any exception counts as "cannot create".
		/// </summary>
		private bool CanCreateWatch(string watchLocation)
		{
			if(watchLocation == null || watchLocation == string.Empty || watchLocation.Length == 0)
			{
				throw new ArgumentException("Error: Client location specified in lorneno file is not valid.");				
			}
			
			string[] arrSplit;
			string strDrive;
			bool bIsValidDriveType;

			try
			{
	
				
					// For "D:\x" the split gives "D" and "\x". A path without the separator throws
					// inside the try and counts as "cannot create".
					arrSplit = watchLocation.Split(System.IO.Path.VolumeSeparatorChar);			
    				if(arrSplit.Length == 1)
					{
						throw new InvalidWatchLocationException("Error: Client location specified in lorneno file is not valid.");
					}
                                            
				
				strDrive = arrSplit[0];

				// The drive-type check gets "D:" while the file-system check gets just "D".
				if (DriveManagement.IsValidDriveType(arrSplit[0] + System.IO.Path.VolumeSeparatorChar))
				{
					try
					{
						bIsValidDriveType=DriveManagement.HasValidFileSystem(strDrive);
					}
					catch
					{
						bIsValidDriveType=false;
					}
					
				}
				else
				{
					bIsValidDriveType=false;
				}
				
				return bIsValidDriveType;
			}
			catch
			{
				return false;
			}
			
		}

		private static bool IsOverwritable(string ClientLocation)
		{
			// Only an existing file counts; a path naming a folder returns false.
			return File.Exists(ClientLocation);
			
		}

		private bool IsFutureOverWritable(LornenoFile objAF)
		{
			// Looks up the record the list manager holds for the same client path, if any.
			LornenoFile objGetFile = alm.GetLornenoFileByPath(objAF.ClientLocation);
			if(objGetFile!=null)
			{
				if(objGetFile.FileState==LornenoFileState.RequestedForOverwritingInFuture)
				{
					return true;
				}
			}			
			return false;
		}

		private Filters GetPersistedFilters()
		{				
		   if(_AllowedFilters==null)
		   {
			   ConfigFilter[] objConfigFilters=objConfigMgr.GetFiltersConfiguration();

			   if(objConfigFilters==null)
			   {
				   throw new ConfigFiltersNotFoundException("Error: Watch location not initialized in the configuration file.");
			   }

			   _AllowedFilters = new Filters();

			   for(int i=0;i<objConfigFilters.Length;i++)
			   {
				   Filter objFilter = new Filter();
				   // Names are lowercased so that IsAllowedFilter's lowercased lookup matches. An
				   // empty configuration leaves no filters, and every extension is reported as not
				   // allowed.
				   objFilter.FilterName=objConfigFilters[i].FiltersName.ToLower();
				   _AllowedFilters.Add(objFilter);
			   }
		   }
		   
			return _AllowedFilters;
		}


		private bool IsAllowedFilter(string sFilter)
		{	
			return _AllowedFilters.Contains(sFilter.ToLower());

		}
    #endregion

        public LornenoFilesEx GetReadOnlyAttributeFiles()
        {
            return _ReadOnlyAttributeFiles;
        }
        private bool HasReadOnlyAttribute(LornenoFile objLornenoFile)
        {
            FileInfo objFileInfo = new FileInfo(objLornenoFile.ClientLocation);
            // OR-ing in ReadOnly leaves the attributes unchanged only when the bit is already set.
            // ReadOnly|Archive (0x21) stays 0x21, so the result is true; Archive alone (0x20)
            // becomes 0x21, so the result is false.
            if (((int)FileAttributes.ReadOnly | (int)objFileInfo.Attributes) == ((int)objFileInfo.Attributes))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
	}
}
