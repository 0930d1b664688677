using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;

namespace Lorneno.Common
{
	/// <summary>
	/// This class provides basic functional methods like delegate to the paths of the logs and configuration settings
	/// </summary>
	public class Helper
	{
		private const string TEMPFOLDERPATH			= @"Temp"; 
		private const string ENCRYPTEDFOLDERPATH	= @"Encrypted Files";
		private const string COMPRESSIONIDENTIFIER		= @".Compress";
		
		private const string INDEXFILE						= "Index.arb";
		private const string INDEXFILENAME					= "Index";
		private const string INDEXFILEEXTENSION				= ".arb";
		private const string ENCRYPTIONIDENTIFIER			= @".Encrypt";
		private const string DECRYPTIONIDENTIFIER			= ".Decrypt";
		private const string DECOMPRESSIONIDENTIFIER		= ".DeCompress";
		private const string MASTERINDEXFILEPATH			= @"MasterIndexFile";
		private const string RETRIEVALIDENTIFIER			= ".retrievedfile";
		private const string REFERENCEPOOLIDENTIFIER		= ".RefPool";
		private const string REFERENCEPOOLITEMIDENTIFIER	= ".rpi";
		private const string RECIPEIDENTIFIER				= ".Recipe";
		private const string REFERENCEPOOLFOLDERNAME		= "ReferencePool";
		private const string ZenleRenFOLDERNAME				= "ZenleRen";
		private const string MBKFOLDERNAME				= "CYNENOR";
		
		private const string LOGGEDONUSRPATH			= @"CynenorUsrPath";

		/// <summary>
		/// Empty until SetApplicationDataDirectory is given a non-empty value; while empty,
		/// GetApplicationDataDirectory falls back to the roaming profile folder.
		/// </summary>
		static string strApplicationDir = string.Empty;
		public Helper()
		{}
		public static void SetApplicationDataDirectory(string applicationDirectory)
		{
			// A null or empty argument is ignored, so an override already set cannot be cleared
			// through this method.
			if(applicationDirectory != null && applicationDirectory != string.Empty)
			{
				strApplicationDir = applicationDirectory;
			}
		}

		/// <summary>
		/// Retrieve the application directory under user's application data directory
		/// </summary>
		/// <returns></returns>
		public static string GetApplicationDataDirectory()
		{
			string appDir;
			// With no override, the folder is the roaming application data folder plus ZenleRen
			// and CYNENOR, so every user gets a separate folder.
			if(strApplicationDir == null || strApplicationDir == string.Empty)
			{
				string roaming		= Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				appDir				= Path.Combine(roaming,ZenleRenFOLDERNAME);
				appDir				= Path.Combine(appDir,MBKFOLDERNAME);
			}
			else
			{
				appDir  = strApplicationDir;
			}
			// Called on every lookup, so each path helper built on this method also creates the
			// folder; CreateDirectory does nothing when the folder already exists.
			Directory.CreateDirectory(appDir);
			return appDir;
		}

		public static string GetAllUserApplicationDirectory()
		{
			// Shared by all users of the machine, unlike GetApplicationDataDirectory, so the
			// logged-on user file has one copy per machine.
			string commonSettings = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			string appDirectory	 = Path.Combine(commonSettings,ZenleRenFOLDERNAME);
			appDirectory	 		= Path.Combine(appDirectory,MBKFOLDERNAME);
			Directory.CreateDirectory(appDirectory);
			return appDirectory;
		}

		/// <summary>
		/// Retrieve application Temp directory under the application data directory
		/// </summary>
		/// <returns></returns>
		public static string GetApplicationTempDirectory()
		{
			// Temp sits under the local (non-roaming) folder, not the roaming one, and ignores any
			// override set through SetApplicationDataDirectory.
			string LocalSettings = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			string appTempDir	 = Path.Combine(LocalSettings,ZenleRenFOLDERNAME);
			appTempDir			 = Path.Combine(appTempDir,MBKFOLDERNAME);
			appTempDir			 = Path.Combine(appTempDir,TEMPFOLDERPATH);

			CreatePath(appTempDir);
			return appTempDir;
		}

		/// <summary>
		/// This method returns the path of the PCE filetypes File
		/// </summary>
		/// <returns>string containing the path of the PCE filetypes File</returns>
		public static string GetPCEFileTypesPath()
		{
			return Path.Combine(GetApplicationDataDirectory(),"PCEFileTypes.xml");
		}

		/// <summary>
		/// This method returns the path of the logged on user file
		/// </summary>
		/// <returns>string containing the path of the logged on user file</returns>
		public static string GetLoggedOnUserFilePath()
		{

			return Path.Combine(GetAllUserApplicationDirectory(),LOGGEDONUSRPATH);
		}

		/// <summary>
		/// This method returns the path of the PAE filetypes File
		/// </summary>
		/// <returns>string containing the path of the PAE filetypes File</returns>
		public static string GetPAEFileTypesPath()
		{
			return Path.Combine(GetApplicationDataDirectory(),"PAEFileTypes.xml");
		}

		/// <summary>
		/// This method returns the path of the Exception File. 
		/// </summary>
		/// <returns>string containing the path of the exception file</returns>
		public static string GetExceptionFilePath()
		{
			return Path.Combine(GetApplicationDataDirectory(),"Exceptions.txt");
		}
		/// <summary>
		/// This method returns the path of the configuration settings file (application settings file)
		/// </summary>
		/// <returns>string containing the path of the configuration settings file (application settings file)</returns>
		public static string GetConfigXMLPath()
		{
			return Path.Combine(GetApplicationDataDirectory(),"config.xml");
		}
		public static string GetCheckXMLPath()
		{
			return Path.Combine(GetApplicationDataDirectory(),"Check.xml");
		}
		/// <summary>
		/// This method returns the path of the Monitor Information file (Service settings file).
		///  This the file the monitor service needs for performing its tasks
		/// </summary>
		/// <returns>string containing the path of the Monitor Information file (Service settings file). </returns>
		public static string GetMonitorInformationFilePath()
		{
			string strApplicationDir = GetApplicationDataDirectory();
			// The file name comes from the InformationFile app setting; when that key is absent
			// the indexer returns null and Path.Combine returns the directory alone.
			return Path.Combine(strApplicationDir, System.Configuration.ConfigurationSettings.AppSettings["InformationFile"]);;
		}
		/// <summary>
		/// This methos returns the path of the sync file which is used for locking
		/// </summary>
		/// <returns>string containing the path of the sync file which is used for locking</returns>
		public static string GetSyncFilePath()
		{
			return Path.Combine(GetApplicationDataDirectory(),Constants.SyncFilePath);
		}

		/// <summary>
		/// This method returns the lorneno index file Path
		/// </summary>
		/// <returns></returns>
		public static string GetLornenoFilePath()
		{
			return Path.Combine(GetApplicationDataDirectory(),Constants.FILEMGR_ACTIVE_FILENAME);
		}

		/// <summary>
		/// Return the archive file path
		/// </summary>
		/// <returns></returns>
		public static string GetArchiveFilePath()
		{
			// Gives the same path as GetLornenoFilePath, so both names refer to one file.
			return Path.Combine(GetApplicationDataDirectory(),Constants.FILEMGR_ACTIVE_FILENAME);
		}

		/// <summary>
		/// Return backup file path
		/// </summary>
		/// <returns></returns>
		public static string GetBackupFilePath()
		{
			return Path.Combine(GetApplicationDataDirectory(),Constants.FILEMGR_BACKUP_FILENAME);
		}

		/// <summary>
		/// Return the application temp location followed by a directory separator
		/// </summary>
		/// <returns></returns>
		public static string GetTemporaryLocation()
		{
			// Ends with a separator so callers can append a file name directly, e.g.
			// "...\CYNENOR\Temp\" + "x".
			return GetApplicationTempDirectory()+Path.DirectorySeparatorChar;
		}

		public static string GetTemporaryLocation(char chDriveLetter)
		{
			// Builds the drive root, e.g. 'D' gives "D:\", then "D:\Temp". Unlike the other
			// overload, it never creates the folder.
			string strTemporaryLocation	=	chDriveLetter + Path.VolumeSeparatorChar.ToString() +Path.DirectorySeparatorChar .ToString();
			strTemporaryLocation		= Path.Combine(strTemporaryLocation, TEMPFOLDERPATH);
			
			return strTemporaryLocation;
		}

		public static string GetDecryptFileLocation(string sArchivalFileID)
		{
			// Despite the method name, the suffix is the encryption identifier, e.g.
			// "<temp>\abc.Encrypt".
			return GetApplicationTempDirectory()+Path.DirectorySeparatorChar+sArchivalFileID+ENCRYPTIONIDENTIFIER;
		}

		public static string GetNewArchivalJobID()
		{
			return Guid.NewGuid().ToString();
		}

		public static string GetNewLornenoFileID()
		{
			return Guid.NewGuid().ToString();
		}

		public static string GetNewArchiveFileID()
		{
			return Guid.NewGuid().ToString();
		}
		
		public static string GetCompressedFilePath(char chDrive, string strFileID)
		{
			string strDriveLetter = Char.ToString(chDrive);
			string strVolumeSeparator = Char.ToString(Path.VolumeSeparatorChar);
			string strCompressedFilePath = strDriveLetter + strVolumeSeparator +Path.DirectorySeparatorChar ;
			// Builds "<drive>:\Temp" and creates it, so a file can be written to the returned
			// "<drive>:\Temp\<id>" path straight away.
			strCompressedFilePath	= Path.Combine(strDriveLetter+strVolumeSeparator+Path.DirectorySeparatorChar,TEMPFOLDERPATH);
			Directory.CreateDirectory(strCompressedFilePath);
			strCompressedFilePath	= Path.Combine(strCompressedFilePath,strFileID);
			return strCompressedFilePath;
		}
		
		public static string GetCompressedFilePath(string lornenoFileID)
		{
			// The compression location is the temp folder itself, so compressed files sit next to
			// the index and recipe files.
			CreateCompressionLocation();
			string path = GetApplicationTempDirectory();
			path += Path.DirectorySeparatorChar + lornenoFileID;
			return path;
		}

		public static string GetCompressedLocation()
		{
			return Helper.GetApplicationTempDirectory();
		}

		public static string GetEncryptedFilePath(char chDrive, string strFileID)
		{
			string strDriveLetter = Char.ToString(chDrive);
			string strVolumeSeparator = Char.ToString(Path.VolumeSeparatorChar);
			string strEncryptedFilePath = strDriveLetter + strVolumeSeparator +Path.DirectorySeparatorChar ;
			// Gives "<drive>:\Temp\Encrypted Files"; the nested folder is created before the file
			// path is returned.
			strEncryptedFilePath	= Path.Combine(Path.Combine(strDriveLetter+strVolumeSeparator+Path.DirectorySeparatorChar,TEMPFOLDERPATH),ENCRYPTEDFOLDERPATH);
			Directory.CreateDirectory(strEncryptedFilePath);
			strEncryptedFilePath	= Path.Combine(strEncryptedFilePath,strFileID);
			return strEncryptedFilePath;
		}
		public static string GetEncryptedFilePath(string lornenoFileID)
		{			
			// Unlike GetEncryptedLocation, this overload does not create the Encrypted Files
			// subfolder, only the temp folder above it.
			return Path.Combine(Path.Combine(GetApplicationTempDirectory(), ENCRYPTEDFOLDERPATH), lornenoFileID);
		}
		public static string GetEncryptedLocation()
		{
			CreateEncryptionLocation();
			return Path.Combine(GetApplicationTempDirectory(), ENCRYPTEDFOLDERPATH);
		}

		public static string GetTempFolderPath()
		{
			return GetApplicationTempDirectory();
		}

		public static string GetDeCompressedFilePath(string lornenoFileID)
		{
			CreateCompressionLocation();
			return GetApplicationTempDirectory()+Path.DirectorySeparatorChar+lornenoFileID+DECOMPRESSIONIDENTIFIER;
		}

		public static string GetRetrievedFilePath(string lornenoFileID)
		{
			CreateCompressionLocation();
			return GetApplicationTempDirectory()+Path.DirectorySeparatorChar+lornenoFileID+RETRIEVALIDENTIFIER;
		}

		/// <summary>
		/// check emailID validity
		/// </summary>
		/// <param name="strEmailField"></param>
		/// <returns></returns>
		public static bool IsvalidEmailFormat(string strEmailField)
		{
			Match match = Regex.Match(strEmailField, @"^(( )*([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5}))(( )*[;|,.]( )*(([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5})))*$");
			
			return match.Success;
		}

		#region Managed Code Method Defenitions --get .Net get Directory Method for The same
		public static string GetDecryptedFilePath(string lornenoFileID)
		{
			CreateCompressionLocation();
			// This file sits in the application data directory, not the temp folder, so deleting
			// the temp location leaves it in place.
			return GetApplicationDataDirectory()+Path.DirectorySeparatorChar+lornenoFileID+DECRYPTIONIDENTIFIER;
		}

		public static string GetRecipePath(string lornenoFileID)
		{
			return GetApplicationTempDirectory() + Path.DirectorySeparatorChar + lornenoFileID + RECIPEIDENTIFIER;
		}

		public static string GetReferencePoolDefaultPath()
		{
			return GetApplicationDataDirectory() + Path.DirectorySeparatorChar + REFERENCEPOOLFOLDERNAME;
		}

		public static string GetReferencePoolItemPath(string referencePoolPath, string referencePoolItemID)
		{
			return (referencePoolPath + Path.DirectorySeparatorChar + referencePoolItemID + REFERENCEPOOLITEMIDENTIFIER);
		}

		#endregion

		#region Index file handling
		/// <summary>
		/// Get Index file path in the temp location
		/// </summary>
		/// <returns></returns>
		public static string GetIndexFilePath()
		{
			return GetApplicationTempDirectory() + Path.DirectorySeparatorChar + INDEXFILE;
		}
		public static string GetIndexFilePath(DateTime dtTime)
		{
			// The timestamp keeps successive index files apart, e.g. 5 Mar 2021 14:07:09 gives
			// "Index050321_14-07-09.arb". Two calls within the same second give the same name.
			return GetApplicationTempDirectory()+ Path.DirectorySeparatorChar + INDEXFILENAME+ dtTime.ToString("ddMMyy_HH-mm-ss")+ INDEXFILEEXTENSION;
		}
		/// <summary>
		/// Do not need the complete path
		/// </summary>
		/// <returns></returns>
		public static string GetIndexFileName()
		{
			return INDEXFILE;
		}

		public static string GetTemporaryFolderPath()
		{
			return GetApplicationTempDirectory();
		}
		#endregion

		#region Persistent Storage Temporary Location
		/// <summary>
		/// return the Master Index File Path, this will be the path for the archival job of the corresponding archival job
		/// </summary>
		/// <returns></returns>
		public static string GetMasterIndexFilePath()
		{
			// GetTemporaryLocation already ends with a separator, which Path.Combine accepts
			// without adding a second one.
			return Path.Combine(Path.Combine(Helper.GetTemporaryLocation(), Helper.MASTERINDEXFILEPATH), Helper.INDEXFILE);
		}

		public static string GetMasterIndexFilePath(string strFileName)
		{
			return Path.Combine(Path.Combine(Helper.GetTemporaryLocation(), Helper.MASTERINDEXFILEPATH), strFileName);
		}

		public static string GetMasterIndexFolderPath()
		{
			return Path.Combine(Helper.GetApplicationTempDirectory(), Helper.MASTERINDEXFILEPATH);
		}

		/// <summary>
		/// Create the temporary location
		/// </summary>
		public static void CreateTemporaryLocation()
		{
			string strTempLocation = GetApplicationTempDirectory();
			//Create the folder, only if it doesnt exist
			if(!Directory.Exists(strTempLocation))
				Directory.CreateDirectory(strTempLocation);
		}

		/// <summary>
		/// Create the Encryption Location
		/// </summary>
		public static void CreateEncryptionLocation()
		{
			String strEncryptionLocation = Path.Combine(GetApplicationTempDirectory(), ENCRYPTEDFOLDERPATH);
			//Create the folder, only if it doesnt exist
			if(!Directory.Exists(strEncryptionLocation))
				Directory.CreateDirectory(strEncryptionLocation);
		}

		/// <summary>
		/// Create the Compression Location
		/// </summary>
		public static void CreateCompressionLocation()
		{
			String strCompressionLocation = GetApplicationTempDirectory();
			//Create the folder, only if it doesnt exist
			if(!Directory.Exists(strCompressionLocation))
				Directory.CreateDirectory(strCompressionLocation);
		}

		/// <summary>
		/// Create the Master Index File Location
		/// </summary>
		public static void CreateMasterIndexFileLocation()
		{
			String strMasterIndexLocation = Path.Combine(GetApplicationTempDirectory(), MASTERINDEXFILEPATH);
			//Create the folder, only if it does not exist
			if(!Directory.Exists(strMasterIndexLocation))
				Directory.CreateDirectory(strMasterIndexLocation);
		}

		/// <summary>
		/// Create the Index File Location
		/// </summary>
		public static void CreateIndexFileLocation()
		{
			String strMasterIndexLocation = GetApplicationTempDirectory();
			//Create the folder, only if it does not exist
			if(!Directory.Exists(strMasterIndexLocation))
				Directory.CreateDirectory(strMasterIndexLocation);
		}

		/// <summary>
		/// Delete the Temp Location in the user's application tempate location
		/// </summary>
		public static void DeleteTemporaryLocation()
		{
			// Deletes recursively. The compression and index folders are this same folder, and the
			// encryption and master index folders sit inside it, so all of them go too.
			String strTempLocation = GetApplicationTempDirectory();
			//Delete the folder, only if it exists
			if(Directory.Exists(strTempLocation))
				Directory.Delete(strTempLocation, true);
		}

		/// <summary>
		/// Delete the Encryption location under the Temp location
		/// </summary>
		public static void DeleteEncryptionLocation()
		{
			String strEncryptionLocation = Path.Combine(GetApplicationTempDirectory(), ENCRYPTEDFOLDERPATH);
			//Delete the folder, only if it exists
			if(Directory.Exists(strEncryptionLocation))
				Directory.Delete(strEncryptionLocation, true);
		}

		/// <summary>
		/// Delete the Compression location under the temp location
		/// </summary>
		public static void DeleteCompressionLocation()
		{
			// Same folder as the temp location, so this clears every temporary file, not just
			// compressed ones.
			String strCompressionLocation = GetApplicationTempDirectory();
			//Delete the folder, only if it exists
			if(Directory.Exists(strCompressionLocation))
				Directory.Delete(strCompressionLocation, true);
		}

		/// <summary>
		/// Delete the master index location under the temp location
		/// </summary>
		public static void DeleteMasterIndexFileLocation()
		{
			String strMasterIndexFileLocation = Path.Combine(GetApplicationTempDirectory(), MASTERINDEXFILEPATH);
			//Delete the folder, only if it exists
			if(Directory.Exists(strMasterIndexFileLocation))
				Directory.Delete(strMasterIndexFileLocation, true);
		}

		/// <summary>
		/// Delete the index file location
		/// </summary>
		public static void DeleteIndexFileLocation()
		{
			// The index file folder is the temp folder itself, so this deletes the whole temp
			// tree.
			String strMasterIndexFileLocation = GetApplicationTempDirectory();
			//Delete the folder, only if it exists
			if(Directory.Exists(strMasterIndexFileLocation))
				Directory.Delete(strMasterIndexFileLocation, true);
		}
		#endregion
		#region Private methods

		//**********************************************************************
		/// <summary>
		/// This will return the directory path for the Active List
		/// </summary>
		/// <returns>The directory path for the Activelist as a <see langword="string" />
		/// </returns>
		//**********************************************************************
		private static string GetActiveLornenoListPath()
		{
			return GetApplicationDataDirectory()+Path.DirectorySeparatorChar.ToString()+"LornenoList";
		}

		/// <summary>
		/// This will check for the path if the path is not there it will create the path
		/// </summary>
		public static void CreatePath(string sPath)
		{
			if(!Directory.Exists(sPath))
			{
				Directory.CreateDirectory(sPath);
			}
		}
		#endregion
	}

	/// <summary>
	/// Internationalization helper
	/// </summary>
	public class I18nHelper
	{
		public I18nHelper()
		{

		}
		public static string GetLongDateString(DateTime dt)
		{
			return dt.ToLongDateString();
		}

		public static string GetShortDateString(DateTime dt)
		{
			return dt.ToShortDateString();
		}

		public static string GetLongTimeString(DateTime dt)
		{
			return dt.ToLongTimeString();
		}

		public static string GetShortTimeString(DateTime dt)
		{
			return dt.ToShortTimeString();
		}
	}
}
