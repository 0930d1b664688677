/*
 * Holds the application's shared strings: captions for starting and stopping each long-running
 * operation, error message texts grouped by the component that reports them, list delimiters and
 * file-name parts. The only computed member reads the current AppDomain's base directory each time
 * it is asked. Several messages are composite format strings whose {0}, {1} placeholders must be
 * filled with string.Format, passing as many arguments as the text has placeholders.
 */
using System;
using System.Windows.Forms;

namespace Lorneno.Common
{	
	public class Constants
	{
		/// <summary>
		/// Not cached: each access reads AppDomain.CurrentDomain.BaseDirectory, the folder the
		/// running application was loaded from, so callers get the same value every time within one
		/// process.
		/// </summary>
		public static string ApplicationPath
		{
			get
			{
				return AppDomain.CurrentDomain.BaseDirectory;
			}
		}

		/// <summary>
		/// Captions come in start and stop pairs per operation: arbussing, retrieval,
		/// synchronization and scanning. Because they are const, each value is compiled into every
		/// assembly that references it, so a changed text only shows up there after that assembly
		/// is rebuilt.
		/// </summary>
		public const string STARTARBUSSING ="Lorneno Now";
		public const string STOPARBUSSING ="Stop Arbussing";		
		public const string STARTRETRIEVAL ="Retrieve All";
		/// <summary>
		/// The selective captions are the short forms, "Retrieve" and "Sync", beside the "All"
		/// forms used for the full operation.
		/// </summary>
		public const string STARTSELECTIVERETRIEVAL ="Retrieve";
		public const string STOPRETRIEVAL ="Stop Retrieving";

		public const string STARTSYNCHRONIZATION ="Sync All";
		public const string STARTSELCTIVESYNCHRONIZATION ="Sync";
		public const string STOPSYNCHRONIZATION ="Stop Sync";		
		public const string STOPSCANNING ="Stop Scannning";
		public const string STARTSCANNING ="Rescan";
		
		
		/// <summary>
		/// Messages of the list manager are plain texts with no placeholders, so they can be shown
		/// or logged as they stand.
		/// </summary>
		public const string ERR_ARBUSLISTMGR_INIT = "Error initializing lorneno list manager.";
		public const string ERR_ARBUSLISTMGR_ARBUSLIST_LOAD = "Error loading active lorneno list.";
		public const string ERR_ARBUSLISTMGR_ARBUSFILE_INSERT = "Error writing lorneno file record to disk while insertion.";
		public const string ERR_ARBUSLISTMGR_ARBUSFILE_DELETE = "Error writing lorneno file record to disk while deletion.";
		public const string ERR_ARBUSLISTMGR_ARBUSFILE_UPDATE = "Error writing lorneno file record to disk while updation.";
		/// <summary>
		/// Three differently named delimiters all hold ";", so text split by one splits the same
		/// way with another; changing only one of them makes them disagree.
		/// </summary>
		public const string ARCHIVELISTMGR_WATCHDELIMITER = ";";
		public const string ARBUSLISTMGR_WATCHDELIMITER = ";";
		public const string ERR_ARBUSLISTMGR_INVALID_ARBUSFILE = "Invalid lorneno file as its watach location is not being set.";

		public const string ERR_ArchivalListMGR_ArchiveFile_DELETE = "";
		public const string ERR_ArchivalListMGR_ArchiveFile_UPDATE = "";
		
		public const string ERR_ArchiveLISTMGR_INIT = "Error initializing Archive list manager.";
		public const string ERR_ArchiveLISTMGR_ArchiveLIST_LOAD = "Error loading active Archive list.";
		public const string ERR_ArchiveLISTMGR_ArchiveFILE_INSERT = "Error writing Archive file record to disk while insertion.";
		public const string ERR_ArchiveLISTMGR_ArchiveFILE_DELETE = "Error writing Archive file record to disk while deletion.";
		public const string ERR_ArchiveLISTMGR_ArchiveFILE_UPDATE = "Error writing Archive file record to disk while updation.";
		public const string ARCHIVALLISTMGR_WATCHDELIMITER = ";";
		public const string ERR_ArchiveLISTMGR_INVALID_ArchiveFILE = "Invalid Archive file as its watach location is not being set.";
		public const string ERR_ArchivalListMGR_ArchivalList_LOAD = "";

		/// <summary>
		/// File manager messages are plain texts; the names that follow are parts meant to be
		/// joined into file names.
		/// </summary>
		public const string ERR_FILEMGR_BACKUPLIST_LOAD = "Error loading backup lorneno list";
		public const string ERR_FILEMGR_BACKUPLIST_SAVE = "Error saving backup lorneno list";
		public const string ERR_FILEMGR_ARBUSLIST_LOAD = "Error loading  lorneno list";
		public const string ERR_FILEMGR_ARBUSLIST_SAVE = "Error saving  lorneno list";
		public const string FILEMGR_SEPERATOR = "_";
		public const string FILEMGR_BULKIDENTIFIER = ".Bulk";
		/// <summary>
		/// Written out as a literal rather than built from FILEMGR_ACTIVE_FILENAME plus ".bak", so
		/// renaming the active list file leaves this backup name unchanged.
		/// </summary>
		public const string FILEMGR_BACKUP_FILENAME = "ActiveLornenoList.bak";
		public const string FILEMGR_ACTIVE_FILENAME = "ActiveLornenoList";

		public const string ERR_FILEMGR_UPDATE_OPERATION = "";

		public const string ERR_CONFIGMGR_INIT = "Error creating configuration manager.";
		public const string ERR_CONFIGMGR_WLSNOTFOUND = "Error: Watch location not initialized in the configuration file.";
		public const string ERR_CONFIGMGR_UnauthorizedAccess ="Error: Access to path is denied.";
		public const string ERR_CONFIGMGR_FileNotFound ="Error: Schema of the object to be serialized is not valid.";
		public const string ERR_CONFIGMGR_InvalidOperation ="Error: XMLSerializer object to serialize the object is not of valid type.";
		public const string ERR_CONFIGMGR_SerializationException ="Error: Unable to serialize the object.";
		public const string ERR_CONFIGMGR_IOException ="Error: Unable to serialize the object.";

		/// <summary>
		/// Kept separate from the lower-case ".bak" in FILEMGR_BACKUP_FILENAME; on a case-sensitive
		/// file system the two are different extensions.
		/// </summary>
		public const string CONFIGMGR_BACKUP_IDENTIFIER = ".Bak";

		/// <summary>
		/// Takes one argument, the operation name: string.Format(ERR_DISKFULL, "save") gives "Disk
		/// is full while save operation. Please free some space from drive &amp; then try again."
		/// </summary>
		public const string ERR_DISKFULL = "Disk is full while {0} operation. Please free some space from drive & then try again.";

		public const string ERR_PARKINGLOTMGR_INIT = "Error creating parking lot manager.";
		public const string ERR_SERVERIMAGE_RETRIEVE = "Error retrieving server image from Lorneno Server.";
		public const string ERR_PARKINGLOTMGR_INVALIDROW = "Data row in server image retrieved from lorneno server is not valid.";
		
		/// <summary>
		/// This message and the next have identical text, so the shown message alone does not tell
		/// which of the two updates failed.
		/// </summary>
		public const string ERR_PARKINGLOTMGR_UPDATECLIENTIMAGE_DLTPERMANENTLY = "Error while updating client image when server image is retrived from the server.";
		public const string ERR_PARKINGLOTMGR_UPDATECLIENTIMAGE_ADD = "Error while updating client image when server image is retrived from the server.";

		public const string ERR_PARKINGRESOLVER_INIT = "Error initializing parking resolver.";
		public const string ERR_PARKINGRESOLVER_INVALIDTAGGEDFILE = "Error: Not valid tagged file as this file doesn't had the tag location from which it is uploaded.";
		public const string ERR_PARKINGRESOLVER_INVALIDTAG = "Error: Not valid tag as this location is not the special location of system.";
		public const string ERR_PARKINGRESOLVER_DEFAULTFOLDERNAME = "Error: Default folder for retrieval is not specified in the configuration file.";
		public const string ERR_ARBUSFILE_INVALIDCLIENTLOCATION = "Error: Client location specified in lorneno file is not valid.";
									
		public const string ERR_PROXY_INIT = "Error initializing the proxy objects. Arguments passed to initilaize the proxy object are not valid.";

		/// <summary>
		/// Three arguments in this order: name, size, client location; each field starts on a new
		/// line after \r\n and a leading space.
		/// </summary>
		public const string ERR_ARBUSSING_FILE_DETAILS ="File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}";		
		public const string ERR_ARBUSSING_SPACEEXCEDED ="Space Excceded while arbussing the file.";
		public const string ERR_ARBUSSING_COMPRESSION ="Error occured while compressing file.";
		/// <summary>
		/// One argument, the place where arbussing failed.
		/// </summary>
		public const string ERR_ARBUSSING ="Error occured while arbussing in {0}.";
		public const string ERR_ARBUSSING_COMPRESSION_READ ="Error occured in reading data from compressed file.";		
		public const string ERR_ARBUSSING_SUGGESTIONS ="This might be problem with your network. Contact system admin.";
		public const string ERR_ARBUSSING_SUGGESTION_ENDARBUS ="There might be some mismatch in your server space.";
		public const string ERR_ARBUSSING_CONFIGURATION ="Error occured while saving configuration.";
		public const string ERR_IO_ARBUSSING_SUGGESTION_READ ="Restart the application & try arbussing this file.";
		public const string ERR_ARBUSSING_ENCRYPTION ="Error occured while encrypting file";
		
		/// <summary>
		/// {0} takes the name of the method in which retrieval failed.
		/// </summary>
		public const string ERR_RETRIEVALMGR_RETRIEVAL = "Error occured in the retrieving data from lorneno server in method {0}";		
		public const string ERR_RETRIEVAL_FILE_DETAILS ="File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}";
		public const string ERR_RETRIEVAL_UPDATEARBUSLIST="Error occured while updating the entry to arbusfile in Active Arbuslist.";		
		public const string ERR_RETRIEVAL_DECOMPRESS_DELETE="Error occured while deleting decompressed file.";
		/// <summary>
		/// Four arguments, with client location before size: name, client location, size,
		/// compressed size, unlike ERR_RETRIEVAL_FILE_DETAILS where size comes second.
		/// </summary>
		public const string ERR_RETRIEVAL_DECOMPRESS="Error occured while decompressing file. \r\n Lorneno File Details: \r\n Name:{0} \r\n ClientLocation: {1} \r\n Size: {2} \r\n CompressedSize: {3}";
		public const string ERR_RETRIEVAL_COPY="Error occured while copying retrieved file to original location.\r\n Lorneno File Details: \r\n Name:{0} \r\n ClientLocation: {1} \r\n Size: {2} \r\n CompressedSize: {3}";

		/// <summary>
		/// One argument naming the step during which retrieval failed.
		/// </summary>
		public const string ERR_RETRIEVAL="Error occured while retrieval while {0}.";
		
		/// <summary>
		/// Only the message text; the 256-character limit it names is not checked here.
		/// </summary>
		public const string ERR_SCANNER_PATHTOOLONG="Path scanned is longer than 256 characters so this path is not added to scanned list.";
        /// <summary>
        /// Stores files which are deleted from watch location.
        /// </summary>
		public const string SyncFilePath="SYNC_ARBUSFILES";
		
		private const string ERR_WATCHMANAGER_DRIVEWATCHER="Unable to create drive watcher.";

		
	}
}
