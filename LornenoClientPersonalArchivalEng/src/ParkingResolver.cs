using System;
using System.Collections.Generic;
using System.Collections;

using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using System.IO;
using Lorneno.Common;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class ParkingResolver
	{
        private const string ERR_CONFIGMGR_FILTERSNOTFOUND = "Error: Filters not initialized in the configuration file.";
        private const string ERR_ARCHIVEFILE_INVALIDCLIENTLOCATION = "Error: Client location specified in archive file is not valid.";

		/// <summary>
		/// Each resolved file lands in at most one of these lists, depending on watch status,
		/// existence on disk and write times.
		/// </summary>
		ArchivalFiles OverwritableFiles , WritableFiles, NonWritableFiles ;
		Hashtable htWatchLocationsToBeCreated = null ;
		Hashtable htInvalidWatchLocations = null ;
		Filters _AllowedFilters = null ;
		ExclusionFilters _NonAllowedFilters = null ;
		Filters _FiltersToAdd = null ;
		private ArchivalFiles _OverWritableAndOldFiles = null;		
		private ArchivalFiles _PassedOverWritableFiles = null;
		private ArchivalFiles _ReadOnlyAttributeFiles = null;

		bool _bIsOverwritablefiles = false;
		public ParkingResolver() 
		{			
			_bIsOverwritablefiles = false;
			Initialize();
		}

		/// <summary>
		/// This constructor resolves the passed files at once, with the read-only check switched
		/// on.
		/// </summary>
		public ParkingResolver(ArchivalFiles objOverwritablesFiles) 
		{			
			_bIsOverwritablefiles = true;
			_PassedOverWritableFiles = objOverwritablesFiles;
			Initialize();
			// calling the processing logic...		
			ResolveParkingList(_PassedOverWritableFiles);
			
		}
		private void Initialize()
		{
			OverwritableFiles = new ArchivalFiles() ;
			WritableFiles = new ArchivalFiles() ;	
			NonWritableFiles =  new ArchivalFiles();
			htInvalidWatchLocations = new Hashtable();
			htWatchLocationsToBeCreated = new Hashtable();
			_AllowedFilters = new Filters() ;
			_NonAllowedFilters = new ExclusionFilters();
			_FiltersToAdd = new Filters();
			_OverWritableAndOldFiles = new ArchivalFiles();
			_ReadOnlyAttributeFiles = new ArchivalFiles();

		}
		
		/// <summary>
		/// Re-resolves the files given to the constructor with the read-only check off; with the
		/// parameterless constructor that list is null and the null check throws.
		/// </summary>
		public void ResolveParkingList()
		{
			_bIsOverwritablefiles = false;
			ResolveParkingList(_PassedOverWritableFiles);
		}
		public void ResolveParkingList(ArchivalFiles objArchivalFiles )
		{
			Lorneno.Common.ArgumentValidation.CheckForNullReference(objArchivalFiles,"Files to render");
			if(objArchivalFiles.Count > 0)
			{
				// An empty collection does nothing; otherwise the files are copied to an array so
				// each one is resolved in turn.
				ArchivalFile[] arrArchivalFiles = new ArchivalFile[objArchivalFiles.Count];
				objArchivalFiles.CopyTo(arrArchivalFiles,0);
				ResolveParkingList(arrArchivalFiles);
			}
		}

		public void ResolveParkingList(ArchivalFile[] arrArchivalFiles )
		{			
			Lorneno.Common.ArgumentValidation.CheckForNullReference(arrArchivalFiles,"Files to render");
			if(arrArchivalFiles.Length > 0)
			{
				// declare a flag to catch any file with Invalid Exceptions
				bool bError = false ;
				Exception ex = null ;
			
				// Get the allowed filters of the archival job
				Filters objAFs = GetAllowedFilters(arrArchivalFiles[0].ArchivalJobID);
				if(objAFs != null)
					_AllowedFilters = objAFs ;
				// and its excluded ones
				ExclusionFilters objEFs = GetExclusionFilters(arrArchivalFiles[0].ArchivalJobID);
				if(objEFs != null)
					_NonAllowedFilters = objEFs ;
				
				
				// loop through all files
				for (int i=0;i<arrArchivalFiles.Length;i++)
				{
					// try to resolve the parking all the Archive files 					
						//each archive file
					try
					{
						ResolveParkingList(arrArchivalFiles[i]);						
					}
					catch(InvalidArchivalFileException invEx)
					{
						ExceptionPublisher.Publish(invEx);
						// set the error flag 
						bError = true ;
                        // Only the last invalid file's exception is rethrown, after every file has
                        // been tried; earlier ones are only published.
                        ex = invEx;
					}
				}
				if(bError)
					throw ex ;
			}
		}

		/// <summary>
		/// Works on a clone, so the caller's object is never changed; the collections receive the
		/// clone or its rendered form.
		/// </summary>
		public void ResolveParkingList(ArchivalFile objArchivalFile )
		{
			Lorneno.Common.ArgumentValidation.CheckForNullReference(objArchivalFile,"ArchivalFile to render");		
			
			// make a copy of the file since we plan to modify it.
			ArchivalFile objNewArchivalFile = (ArchivalFile)objArchivalFile.Clone() ;
			
			// ** step 1 to add the file extension to the filters to add list
			string strExt = Path.GetExtension(objNewArchivalFile.Name);
			strExt = strExt.Trim(new char[]{'.'});
			// An extension is queued at most once per resolver, and never when already allowed or
			// excluded.
			if(!this.IsAllowedFilter((Filter)strExt) && !this.IsExcludedFilter((Filter)strExt) && !_FiltersToAdd.Contains(strExt.ToLower()))			
			{
				Filter oFilter = new Filter(strExt);
				oFilter.FilterID = Guid.NewGuid().ToString();
				oFilter.ArchivalJobID = objNewArchivalFile.ArchivalJobID;
				_FiltersToAdd.Add(oFilter);
			}
			
			 // ** step2 to resolve client location of the file which are tagged files
			 //
			if(IsTyped(objNewArchivalFile))
			{
				// A tagged file whose special folder cannot be rendered keeps its stored client
				// location.
				ArchivalFile oAF = GetRenderedFile(objNewArchivalFile);
				if(oAF!=null)
				objNewArchivalFile=oAF ;
			}
			// ** step3 resolve watch location out of the client location
			// get WatchType as well
			string watchLocation ;
			bool watchType ;
			watchLocation = GetWatchLocation(objNewArchivalFile) ;
			// get the type of the watch location say
			// whether includesubdirectories to true or 
			// false
			watchType = this.GetWatchType(objNewArchivalFile);
			bool  bCanWatch = false;
					
			// check if the watch location exists physically on
			// the client drive
			if(System.IO.Directory.Exists(watchLocation) || System.IO.File.Exists(watchLocation))
			{							
				// get the info from the database regading	if	the file is already being watched 		
				if(this.IsUnderWatch(watchLocation ,objNewArchivalFile.ArchivalJobID))
				{
					bCanWatch = true ;
				}
			}
										
			// ***** bCanWatch is false when the source location is not
			// present and database returned nothing 
			// *** True when the path exists and data retrieved is properly from the source locations table
			if(!bCanWatch)
			{													
				// Check if I can create watch location 
				if(CanCreateWatch(watchLocation))
				{
                    // Set it true here
                    bCanWatch = true; 

						SourceLocation objSourceLocation = new SourceLocation();
						// The job ID comes from the original file, which the clone shares.
						objSourceLocation.ArchivalJobID = objArchivalFile.ArchivalJobID;
						objSourceLocation.Path = watchLocation ;
						objSourceLocation.IncludeSubDirectories = watchType ;

						string key = watchLocation;
                        // Keyed by path, so repeated files under one watch location keep a single
                        // entry, the last written.
                        htWatchLocationsToBeCreated[key] = objSourceLocation;
				}
				else
				{					
					// keep the invalid locations here to store in the local database
					SourceLocation objSourceLocation = new SourceLocation();
					objSourceLocation.ArchivalJobID =objArchivalFile.ArchivalJobID;
					objSourceLocation.Path = watchLocation ; 
					objSourceLocation.IncludeSubDirectories = watchType ;

					// FXCOP violation set the value directly rather than using the 'Add' method
					string key = watchLocation ;
					htInvalidWatchLocations[key] = objSourceLocation ;

					// Add this object as well into the 
					// this collection for archiving into 
					// the database
					// This has been added so that all logs could
					// be put into the database
					NonWritableFiles.Add(objNewArchivalFile);
					
				}
			}
			// bCanWatch == True
			if(bCanWatch)
			{
				//when this file is overwritable, then we should keep over writable
				//Files archival or non - archival here and remove them from writable files
				//
				if(  IsOverwritable(objNewArchivalFile.ClientLocation)) 
				{	
					
					if(_bIsOverwritablefiles)
					{
						if(HasReadOnlyAttribute(objNewArchivalFile))
						{
							_ReadOnlyAttributeFiles.Add(objNewArchivalFile);                     
						}
						else
						{
							ArchivalListManager objArchivalListMananger = ArchivalListManager.CreateArchivalListManager();                     
							// Archive or Non - Archive		
							ArchivalFile objTemp = objArchivalListMananger.GetArchiveFileByPath(objNewArchivalFile.ClientLocation,objNewArchivalFile.ArchivalJobID);
							if(objTemp == null)
								OverwritableFiles.Add(objNewArchivalFile);
							else if(objTemp.ArchivalSetWriteTime <= objNewArchivalFile.ArchivalSetWriteTime)
								OverwritableFiles.Add(objNewArchivalFile) ;
							else 
								_OverWritableAndOldFiles.Add(objNewArchivalFile);
						}
					}
					else
					{
						ArchivalListManager objArchivalListMananger = ArchivalListManager.CreateArchivalListManager();                     
						// Archive or Non - Archive		
						ArchivalFile objTemp = objArchivalListMananger.GetArchiveFileByPath(objNewArchivalFile.ClientLocation,objNewArchivalFile.ArchivalJobID);
						if(objTemp == null)
							OverwritableFiles.Add(objNewArchivalFile);
						else if(objTemp.ArchivalSetWriteTime <= objNewArchivalFile.ArchivalSetWriteTime)
							OverwritableFiles.Add(objNewArchivalFile) ;
						else 
							_OverWritableAndOldFiles.Add(objNewArchivalFile);
					}
				}
				else
				{
					WritableFiles.Add(objNewArchivalFile);
				}
			}
		}

		/// <summary>
		/// check if the file part of the client location , take out and check if file exists.
		/// </summary>
		/// <param name="ClientLocation"></param>
		/// <returns></returns>
		static bool IsOverwritable(string ClientLocation)
		{				
			// Only a file at that exact path counts; a directory at that path does not.
			return File.Exists(ClientLocation);
		}

		private Filters GetAllowedFilters(string sArchivalJObID)
		{
			// transferred the filter part to ArchivalJobManager
            ArchivalJobManager objArchipalJobManager = new ArchivalJobManager();

			Filter[] arrFilters = objArchipalJobManager.GetFilters(sArchivalJObID);
			// Null or empty filters from the job return null, so the caller keeps its current
			// allowed list.
			if(arrFilters!=null && arrFilters.Length != 0)
			{
				Filters x = new Filters() ;
				for (int i = 0 ; i<arrFilters.Length ; i++)
				{
					Filter oNewFilter = new Filter(arrFilters[i].FilterName);
					oNewFilter.FilterName = arrFilters[i].FilterName ;
					oNewFilter.FilterID = arrFilters[i].FilterID ;
					oNewFilter.ArchivalJobID = arrFilters[i].ArchivalJobID ;
					x.Add(oNewFilter);
				}
				objArchipalJobManager = null ;
				return x ;
			}
			else
				return null ;			
		}

		private ExclusionFilters GetExclusionFilters(string sArchivalJobID)
		{
			// transferred the filter part to ArchivalJobManager
            ArchivalJobManager objArchipalJobManager = new ArchivalJobManager();

			ExclusionFilter[] arrFilters = objArchipalJobManager.GetExclusionFilters(sArchivalJobID);
			if(arrFilters!=null && arrFilters.Length != 0)
			{
				ExclusionFilters arrExFilters = new ExclusionFilters();
				for (int i = 0 ; i<arrFilters.Length ; i++)
				{
                    ExclusionFilter oNewFilter = new ExclusionFilter(arrFilters[i].FilterName);
					oNewFilter.FilterID = arrFilters[i].FilterID ;
					oNewFilter.ArchivalJobID = arrFilters[i].ArchivalJobID ;
					arrExFilters.Add(oNewFilter);
				}
				objArchipalJobManager = null ;
				return arrExFilters ;
			}
			else
				return null ;			
		}

		private string GetWatchLocation(ArchivalFile objAF)
		{
			// Reserved0 holds "length;includeSubDirectories"; e.g. "10;True" on
			// "C:\\Data\\Sub\\a.txt" gives watch location "C:\\Data\\Su" and type true.
			if(objAF.Reserved0 != null && objAF.Reserved0.ToString() != string.Empty)
			{
				// The watch location is retrieved from DB
				// The database contains the string (length , true is)
				string Reserved0 = objAF.Reserved0.ToString();
				string[] arrReserved0 = Reserved0.Split(System.Convert.ToChar(";"));
				if(arrReserved0.Length==1)
				{
					throw new InvalidArchivalFileException("Error: Not valid tag as this location is not the special location of system.");
				}
				if(arrReserved0[0]!=string.Empty)
					return objAF.ClientLocation.Substring(0 , System.Convert.ToInt32(arrReserved0[0]));				
				else 
					return string.Empty ;
			}
			else
				throw new InvalidArchivalFileException("Invalid Archive file as its watach location is not being set.") ;				 
		}

		private bool GetWatchType(ArchivalFile objAF)
		{
			string Reserved0 = objAF.Reserved0.ToString();
			string[] arrReserved0 = Reserved0.Split(System.Convert.ToChar(";"));
			if(arrReserved0.Length==1)
			{
				throw new InvalidArchivalFileException("Error: Not valid tag as this location is not the special location of system.");
			}
			// An empty second part means false; any other text must parse as a boolean or this
			// throws.
			return (arrReserved0[1]!=string.Empty && bool.Parse(arrReserved0[1]));

		}

		public static bool IsTyped(ArchivalFile objAF)
		{
			// check if the file has a tag
			if(objAF.Tag != null && objAF.Tag != "")  			
				return true ;
			return false ;			
		}

		/// <summary>
		/// Renders the client location of a tagged file against its special folder.
		/// This method does not use any Recursive function from 
		/// DriveManagement class, So no shared folders check
		/// </summary>
		/// <param name="objAF"> An Archival object</param>
		/// <returns>An ArchivalFile object to return a file which has been rendered.</returns>
		private ArchivalFile GetRenderedFile(ArchivalFile objAF)
		{
			Lorneno.Common.ArgumentValidation.CheckForNullReference(objAF,"Archival File object to render");			
			string tag = objAF.Tag;

			// First step, parse the tag to find out the special folders
			// the objFile could be tagged for.
			// classic example could be Desktop , MyDocuments (System.Environment.GetFolderPath)
			string[] arrTempTag = tag.Split(System.Convert.ToChar(";"));			
			if(arrTempTag.Length==1)
			{
				throw new Lorneno.Client.BusinessObjects.ParkingResolverException("Error: Not valid tagged file as this file doesn't had the tag location from which it is uploaded.");
			}
			ArchivalFile objNewAF = (ArchivalFile)objAF.Clone();
			try
			{
				Environment.SpecialFolder FolderType = (Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder) ,arrTempTag[0],true);							
				// Return the path to the file relative to the special folder
				string PathToAppend = objAF.ClientLocation ;  
				// E.g. prefix length 10 on "C:\\Desktop\\a.txt" skips 11 characters, leaving
				// "a.txt".
				PathToAppend = PathToAppend.Substring(System.Convert.ToInt32(arrTempTag[1])+1);

				string strFinalPath = Path.Combine(Environment.GetFolderPath(FolderType) , PathToAppend);				
				objNewAF.ClientLocation = strFinalPath;		
				// Tag and Reserved0 are rewritten with the local folder's length so later
				// watch-location cuts match the rendered path.
				objNewAF.Tag = FolderType.ToString() + ";" + Environment.GetFolderPath(FolderType).Length;

				string Reserved0 = objAF.Reserved0.ToString();
				string[] arrReserved0 = Reserved0.Split(System.Convert.ToChar(";"));
				if(arrReserved0.Length==1)
				{
					throw new InvalidArchivalFileException("Error: Not valid tag as this location is not the special location of system.");
				}
				objNewAF.Reserved0 = Environment.GetFolderPath(FolderType).Length + ";" + arrReserved0[1];				
				
				return objNewAF;								
			}
			catch(ArgumentException ex)
			{
				ExceptionPublisher.Publish(ex);
				return null;
			}
			catch (Exception ex)
			{
				// probably the folder type not available , invalid type
				ExceptionPublisher.Publish(ex);
				return null;
			}
            
		}

		/// <summary>
		/// These both functions check the attributes for the client location of the file.
		/// </summary>
		/// <param name="sPath"></param>
		/// <param name="sArchivalJobID"></param>
		/// <returns></returns>
		private bool IsUnderWatch(String sPath , string sArchivalJobID)
		{
			// check with the database if the path containing the passed watchLocation is under watch
            ArchivalJobManager objArchipalJobManager = new ArchivalJobManager();
			// The job ID is not used; any source location matching the path counts as watched.
			if(objArchipalJobManager.ContainsSourceLocations(sPath) != null)
				return true ;
			return false ;			
		}

		private bool IsAllowedFilter(Filter objFilter)
		{
			return _AllowedFilters.Contains(objFilter);
		}

        private bool IsExcludedFilter(Filter objFilter)
        {
            return _NonAllowedFilters.Contains((string)objFilter);
        }

		/// <summary>
		/// This is some more checking on whether we can create the watch on the given path.
		/// </summary>
		/// <param name="watchLocation"></param>
		/// <returns></returns>
		bool CanCreateWatch(String watchLocation)
		{			
			// Empty or null locations throw rather than returning false, which aborts resolution
			// of this file.
			if(watchLocation == null || watchLocation == string.Empty || watchLocation.Length==0)			
				throw new InvalidArchivalFileException(ERR_ARCHIVEFILE_INVALIDCLIENTLOCATION) ;

			// Check if the client File System is valid for enlisting the 
			// file for archival purpose and the client location is underwritten
			// by the client to create a watch
			//Get the drive string which is under operation
			string[] arrDrive = watchLocation.Split(Path.VolumeSeparatorChar);			
			if(arrDrive.Length==1)
				throw  new InvalidWatchLocationException(ERR_ARCHIVEFILE_INVALIDCLIENTLOCATION) ;
			string sDrive = arrDrive[0];
			if(DriveManagement.IsValidDriveType(arrDrive[0]+Path.VolumeSeparatorChar))
			{
				try
				{
					// Any failure checking the file system is treated as not watchable.
					return DriveManagement.HasValidFileSystem(sDrive);                    
				}
				catch
				{}
			}
			return false ;
		}
        protected string MendYourWays(string Path)
        {
            // Paths without an extension get a trailing separator so they read as folders, e.g.
            // "C:/a/b" becomes "C:\\a\\b\\".
            Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(),System.IO.Path.DirectorySeparatorChar.ToString());
            if (!System.IO.Path.HasExtension(Path))
                if (!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    Path = Path + System.IO.Path.DirectorySeparatorChar.ToString();

            return Path;
        }
        public ArchivalFiles GetOverwitableFiles()
		{
			return OverwritableFiles;
		}

		public ArchivalFiles GetNonWritableFiles()
		{
			return NonWritableFiles;
		}

		public ArchivalFiles GetWritableFiles()
		{
			return WritableFiles;
		}

		public Hashtable GetWatchLocationsToCreate()
		{
			return htWatchLocationsToBeCreated;
		}
		
		public Hashtable GetInValidLocations()
		{
			return htInvalidWatchLocations;
		}

		/// <summary>
		/// Returns the newly met extensions queued during resolution, not the job's existing
		/// allowed filters.
		/// </summary>
		public ArrayList GetAllowedFilters()
		{
			ArrayList arrExtension = new ArrayList();
			foreach (Filter objFilter in _FiltersToAdd)
			{
				arrExtension.Add(objFilter.FilterName);
			}
			return arrExtension;
		}


		/// <summary>
		/// This function is used to return the list of files which are to be
		/// ieither archived or create a new file  
		/// </summary>
		/// <returns></returns>
		public ArchivalFiles  GetOverWritablesOldFiles()
		{
			return _OverWritableAndOldFiles;
		}
		
		/// <summary>
		/// Returns a collectio of files which has read_only attribute.
		/// </summary>
		/// <returns></returns>
		public ArchivalFiles GetReadOnlyAttributeFiles()
		{
			return _ReadOnlyAttributeFiles;
		}
		
        	/// <summary>
		/// This function chcks if the archivedFile can be overwrritten.
		/// </summary>
		/// <param name="objArchivalFile"></param>
		/// <returns>boolean</returns>
		private bool HasReadOnlyAttribute(ArchivalFile objArchivalFile)
		{
            
			FileInfo objFileInfo = new FileInfo(objArchivalFile.ClientLocation);
			// XOR of the attributes with themselves OR 1 is zero only when bit 1, ReadOnly, is
			// already set.
			if(((int)objFileInfo.Attributes ^ (1 | (int)objFileInfo.Attributes))==0)
			{
				return true;
			}
            
            return false;						
		}
	}
}
