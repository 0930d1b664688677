using System;
using System.IO;
using System.Configuration;
using Lorneno.Common;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects.Utility;
using Lorneno.Utility.Compression;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects.Validators;
using Lorneno.Utility.Encryption;
using Lorneno.Client.Resources;
using System.Text;
using System.ComponentModel;
using System.Collections;
using System.Reflection;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// The class for Managing the Archival Process.
	/// This class object is used for Creating the Archive sets for a requested Archival Job.
	/// This class creates an ArchivalSet containing all the valid and compressed
	/// files and then writes it to given destination media.
	/// </summary>
	public class ArchivalManager :  IDisposable
	{
		private const string INCREMENTALCDSUFFIX = "I";
		private const string FULLCDSUFFIX = "F";
		
		private const string INCREMENTALNONREMOVABLESUFFIX = "_INC";
		private const string FULLNONREMOVABLESUFFIX = "_FULL";
		private const string STATE_PREPARING = "Preparing";
		private const string REMOVABLEMEDIA_LABEL = "MBACKARCHIVE";

		public delegate void StartArchivingHandler (object sender, ArchivalJobEventArgs evtArg);
		public delegate void CompleteArchivingHandler (object sender, ArchivalJobEventArgs evtArg);
		public delegate void ArchivalSetWriteHandler(object sender, ArchivalSetEventArgs evtArg);

		public delegate void ProcessProgressHandler (object sender, ProcessProgressEventArgs evtArg);

		public delegate void FileProcessCompeletedHandler(object sender, ArchivalFileEventArg evtArg);

		public delegate void ArchiveJobHandler(ArchivalOperation objArchivalOperation);
		
		public static event EventHandler OnPreparingStarted;
		public static event EventHandler OnPreparingCompleted;
		public static event EventHandler OnCompressionStarted;
		public static event MediaWriter.ProgressDelegate OnCompressionProgress;
		public static event EventHandler OnCompressionCompleted;
		public static event FileProcessCompeletedHandler OnFileCompressed;
		public static event EventHandler OnEncryptionStarted;
		public static event MediaWriter.ProgressDelegate OnEncryptionProgress;
		public static event EventHandler OnEncryptionCompleted;
		public static event FileProcessCompeletedHandler OnFileEncrypted;
		public static event FileProcessCompeletedHandler OnFileEncryptionStarted;
		public static event FileProcessCompletedHandler OnFileArchived;
		public static event ArchivalSetWriteHandler OnStartWritingArchivalSet;
		public static event ArchivalSetWriteHandler OnArchivalSetCompleted;
		public static event StartArchivingHandler OnStartArchiving;
		public static event CompleteArchivingHandler OnCompleteArchiving;
		public static event ProcessProgressHandler OnArchivingProgress;
		public static event EventHandler OnCancelArchiving;
		public static event MediaWriter.ProcessStateChangedHandler OnWritingStateChanged;
		public static event EventHandler OnMasterIndexFileMissing;
		public static event FileErrorHandler OnFileError;
		public static event Client.BusinessObjects.ProcessErrorHandler OnImpersonationError;

		private  MediaAccessErrorHandler dlgDestinationMediaAccessError    =    null;
		private  UserInputHandler        dlgDestinationNotExists          =    null;
		private  MediaEraseWarningHandler dlgMediaEraseWarning            =    null;
		private  MediaRequirementHandler dlgMediaRequirement              =    null;
		private  UserInputHandler        dlgInsertMedia                   =    null;
		private	 GetTempDriveHandler dlgGetTempDrive                      =    null;
		private  UserInputHandler        dlgShouldCancelArchiving         =    null;

		private ArchivalOperation objArchivalOperation;
		private DateTime dtArchivalTime                           =    new DateTime();
		private ArchivingState objArchivingState;
		private IndexFile objMasterIndexFile;
		private bool bArchivalSetLeft;
		private int iCurrentArchivalSet;
		private ArchivalFiles objArchivalSetFiles;
		private SortedArchivalFiles objArchivalFiles;
		private ArchivalFiles errorArchivalFiles;
		private bool bContinueArchiving;
		
		private ArchivalJob objArchivalJob;
		private ArchivalMedia objArchivalMedia;
		private long lnTotalArchivalSize;
		private long lnCurrentProgress;
		private long lnPreviousProgress;
		private long lnEstimateArchivalSetSize;
		private int compressionEstimation;
		private int encryptionOverhead;
		private int encryptionChunkSize;
		private char chTempDrive;
		private string strCurrentArchive;
		private ArchivalFiles filesLeftDueToSpaceExceeded;
		private bool bEraseMedia;
		private bool bHasConfirmedCancel;
		

		/// <summary>
		/// AVAILABLEBYTES
		/// </summary>
		[System.Runtime.InteropServices.DllImport(@"Kernel32.dll")]
		private static extern bool GetDiskFreeSpaceEx(string strPath, out long lpFreeBytesAvailable, out long lpTotalNumberOfBytes, out long lpTotalNumberOfFreeBytes);

		/// <summary>
		/// Property to get Total size of Data to be archived
		/// </summary>
		public long TotalData
		{
			get 
			{ 
				return objArchivalSetFiles.TotalData + errorArchivalFiles.TotalData;
			}
		}

		/// <summary>
		/// Property to get Size of Data archived successfully till now.
		/// </summary>
		public long ArchivedData
		{
			get 
			{
				return objArchivalSetFiles.TotalData;
			}
		}

		/// <summary>
		/// Property to get total no of files to be archived
		/// </summary>
		public int TotalFiles
		{
			get 
			{ 
				return objArchivalSetFiles.Count + errorArchivalFiles.Count;
			}
		}

		/// <summary>
		/// Property to get no of files archived successfully till now.
		/// </summary>
		public int ArchivedFiles
		{
			get 
			{
				return objArchivalSetFiles.Count;
			}
		}



		/// <summary>
		/// This is the only constructor of this Initial class.
		/// It creates and initializes ArchivalManager instance with
		/// their default values.
		/// </summary>
		public ArchivalManager()
		{
			bContinueArchiving = false;
			bArchivalSetLeft = true;
			objArchivalSetFiles = new ArchivalFiles();
			errorArchivalFiles = new ArchivalFiles();
			filesLeftDueToSpaceExceeded = new ArchivalFiles();
			chTempDrive = '\0';
			objArchivalSetFiles.AddIndexer("ClientLocation");
		}

		/// <summary>
		/// Initializes the delegates which are required by the ArchivalManager
		/// for their proper operation.
		/// </summary>
		/// <param name="destinationMediaAccessError">AccessErrorHandler</param>
		/// <param name="destinationNotExists">UserInputHandler</param>
		/// <param name="mediaEraseWarning">MediaEraseWarningHandler</param>
		/// <param name="mediaRequirement">MediaRequirementHandler</param>
		/// <param name="insertMedia">UserInputHandler</param>
		/// <param name="ShouldCancelArchiving">UserInputHandler</param>
		public void  InitializeDelegates (MediaAccessErrorHandler destinationMediaAccessError,
									UserInputHandler destinationNotExists,
									MediaEraseWarningHandler mediaEraseWarning,
									MediaRequirementHandler mediaRequirement,
									UserInputHandler insertMedia,
									GetTempDriveHandler getTempDrive,
									UserInputHandler ShouldCancelArchiving)
		{
			ArgumentValidation.CheckForNullReference (destinationMediaAccessError, "destinationMediaAccessError Delegate");
			ArgumentValidation.CheckForNullReference (destinationNotExists, "destinationNotExists Delegate");
			ArgumentValidation.CheckForNullReference (mediaEraseWarning, "mediaEraseWarning Delegate");
			ArgumentValidation.CheckForNullReference (mediaRequirement, "mediaRequirement Delegate");
			ArgumentValidation.CheckForNullReference (insertMedia, "insertMedia Delegate");				
			ArgumentValidation.CheckForNullReference (getTempDrive, "GetTempDrive Delegate");

			dlgDestinationMediaAccessError	=	destinationMediaAccessError;
			dlgDestinationNotExists			=	destinationNotExists;
			dlgMediaEraseWarning			=	mediaEraseWarning;
			dlgMediaRequirement				=	mediaRequirement;
			dlgInsertMedia					=	insertMedia;
			dlgGetTempDrive					=	getTempDrive;
			dlgShouldCancelArchiving		=	ShouldCancelArchiving;
		}

		/// <summary>
		/// Startes an Asynchronous archive Job process to be performed on a different thread.
		/// </summary>
		/// <param name="archivalOperation">Job to be Archived</param>
		/// <param name="objAsyncCallback">Callback delegate To be called after process is Finished</param>
		/// <returns>AsyncResult containing the state of Process</returns>
		public IAsyncResult BeginArchiveJob (ArchivalOperation archivalOperation, AsyncCallback objAsyncCallback)
		{
			ArgumentValidation.CheckForNullReference (archivalOperation, "ArchivalOperation");
			if (dlgDestinationMediaAccessError == null)
			{
				throw new InvalidOperationException  ("Must Call Initialize before calling Begin Invoke");
			}

			IAsyncResult objIAsyncResult;

			if (! bContinueArchiving)
			{
				objArchivalOperation = archivalOperation;
				ArchiveJobHandler objArchiveJobHandler = new ArchiveJobHandler (ArchiveJOB);
				objIAsyncResult = objArchiveJobHandler.BeginInvoke (objArchivalOperation, objAsyncCallback, objArchiveJobHandler);
				return objIAsyncResult;
			}
			else
			{
				throw new InvalidOperationException ("Cannot Archive another job as another operation is in progress");
			}
		}

		/// <summary>
		/// Property to get and set the Boolean variable which holds whether the BackArchive Process is still running or not.
		/// </summary>
		public bool IsArchiving
		{
			get
			{
				return bContinueArchiving;
			}
			set
			{
				if(value == false)
				{
					bContinueArchiving = false;
				}
				else
				{
					bContinueArchiving = true;
				}
			}
		}

		/// <summary>
		/// Completes the  Archive Jop Started with the BeginArchiveJob method.
		/// </summary>
		/// <param name="objIAsyncResult">IAsyncResult object containing the state of the Process</param>
		public void EndArchiveJob (IAsyncResult objIAsyncResult)
		{
			ArgumentValidation.CheckForNullReference (objIAsyncResult, "IAsyncResult " );
			ArchiveJobHandler objArchiveJobHandler = (ArchiveJobHandler) objIAsyncResult.AsyncState;
			objArchiveJobHandler.EndInvoke (objIAsyncResult);
		}


		private static DateTime GetDateTimeUptoSeconds()
		{
			DateTime dtTemp = DateTime.Now.ToUniversalTime();
			DateTime dtRetValue = new DateTime(dtTemp.Year, dtTemp.Month, dtTemp.Day, dtTemp.Hour, dtTemp.Minute, dtTemp.Second);
			return dtRetValue;
		}


		private static bool IsFileOpen(string strFilePath)
		{	
			// Linux has no share locks to test for; a file that cannot be opened for reading
			// counts as open.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				try
				{
					new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite).Close();
					return false;
				}
				catch (IOException)
				{
					return true;
				}
				catch (UnauthorizedAccessException)
				{
					return true;
				}
			}
			IntPtr hFile = Win32Interop.CreateFileW(strFilePath,
				Win32Interop.EFileAccess.GenericRead,  
				Win32Interop.EFileShare.Read, IntPtr.Zero,
				Win32Interop.ECreationDisposition.OpenExisting,
				Win32Interop.EFileAttributes.BackupSemantics,IntPtr.Zero);
							
			bool bRetValue;
			if (hFile.ToInt32() == -1)
			{
				bRetValue = false;
			}
			else
			{
				bRetValue = true;
				Win32Interop.CloseHandle(hFile);
			}
						
			// Opposite mening since this function should tell whether the 
			// file is open (locked) or not.
			return !bRetValue;
		}

		private static string GetRelativePathFromWatchLocation (string strDirectoryPath, string strWatchLocationTag)
		{
			string strRetValue                            =    String.Empty;
			int iWatchLocationDepth                       =    0;

				
			string[] strTemp;
			strTemp                                       =    strWatchLocationTag.Split ((";")[0]);
			iWatchLocationDepth                           =    Convert.ToInt32 (strTemp[0]);

			// Find last index of '\\' which is the 1 element greater than the
			// deepest directory in the watch location.
			iWatchLocationDepth                           =    strDirectoryPath.LastIndexOf (Path.DirectorySeparatorChar, 
				iWatchLocationDepth-2, iWatchLocationDepth-2);

			// remove the last '\' from the path
			iWatchLocationDepth                           =    iWatchLocationDepth+1;
			strRetValue                                   =    strDirectoryPath.Substring(iWatchLocationDepth, strDirectoryPath.Length - iWatchLocationDepth);  
        
			return strRetValue;
		}

		public static string GetSourceLocationPath (string strDirectoryPath, string strWatchLocationTag)
		{
			int iWatchLocationDepth                       =    0;
			string strRetValue                            =    String.Empty;			
			
			string[] strTemp;
			strTemp                                       =    strWatchLocationTag.Split((";")[0]);
			iWatchLocationDepth                           =    Convert.ToInt32 (strTemp[0]);
			
			strRetValue                                   =    strDirectoryPath.Substring(0,iWatchLocationDepth);
			return strRetValue;
		}

		//Updated for Netwok browsing
		private static string GetDirectoryName (string strLocation)
		{
			int nLength;
			int nIndex;
			string strRetValue                            =    String.Empty;

			nLength                                       =    strLocation.Length;

			// if the absolute path starts with a directory separator
			// remove it.
			if (strLocation[0] == Path.DirectorySeparatorChar)
			{
				strLocation.Remove(0,1);
			}
			// if the absolute path ends with a directory separator
			// remove it.
			if (strLocation[nLength-1] == Path.DirectorySeparatorChar)
			{
				strLocation = strLocation.Remove(nLength-1, 1);
			}

			nIndex                                        =    strLocation.LastIndexOf(Path.DirectorySeparatorChar) + 1;
			if (nIndex > 0)
			{
				strRetValue                               =    strLocation.Substring (nIndex, strLocation.Length - nIndex);
			}
			//This condition refers to the case when the user browses the drive
			//e.g. C:/ in that case nIndex will never be > 0
			else if(strLocation[1] == ':')
			{
				strRetValue                               = strLocation.Substring(0,1) + "\\";
			}
			else
			{
				strRetValue                               =    String.Empty;
			}
			return strRetValue;
		}

		//This method should return the parent folder name from the given file
		private static string GetDirectoryNameFromFile (string strFilePath)
		{
			string strRetValue                            =    String.Empty;
			int iIndex                                    =    strFilePath.LastIndexOf(Path.DirectorySeparatorChar);
			if (iIndex != -1)
			{
				strRetValue                               =    strFilePath.Substring (0, iIndex);
				iIndex                                    =    strRetValue.LastIndexOf (Path.DirectorySeparatorChar);
				if (iIndex != -1)
				{
					strRetValue                           =    strRetValue.Substring(iIndex+1);
				}
			}
			return strRetValue;
		}

		private static void LogError (Exception exError, string strSource)
		{
			try
			{
				ArchivalJobManager objArchivalJobManager              =    new ArchivalJobManager();

				objArchivalJobManager.LogError (exError, strSource);
			}
				// Logger cannot Publish Exceptions as it will end up in an infinite
				// recursive loop because in Publish() Method.

			catch (ArchivalJobManagerInitException manInitEx)
			{
				ExceptionPublisher.Publish (manInitEx);
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish (ex);
			}
		}

		private static void LogError (Exception exError, string strSource, ArchivalJobManager objArchivalJobManager)
		{
			try
			{
				ExceptionPublisher.Publish (exError);
				if (objArchivalJobManager != null)
				{
					objArchivalJobManager.LogError (exError, strSource);
				}
			}
				// Logger cannot Publish Exceptions as it will end up in an infinite
				// recursive loop because in Publish() Method.

			catch (ArchivalJobManagerException manEx)
			{
				ExceptionPublisher.Publish (manEx);
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish (ex);
			}
		}

		private static void LogProcessStart (ArchivingState objArchivingState)
		{
			try
			{
				ArchivalJobManager objArchivalJobManager      =   new ArchivalJobManager();
				LogProcessStart (objArchivalJobManager, objArchivingState);
			}
			catch (ArchivalJobManagerInitException manEx)
			{
				ExceptionPublisher.Publish (manEx);
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
		}

		private static void LogProcessStart(ArchivalJobManager objArchivalJobManager, ArchivingState objArchivingState)
		{
			LogInformation objLogInfo = new LogInformation();

			objLogInfo.Event = objArchivingState.ToString() + " Started";
			objLogInfo.MachineName = Environment.MachineName;
			objLogInfo.Source = "ArchivalManager";
			objLogInfo.LogEntryID = Guid.NewGuid().ToString();
			objLogInfo.Description = objArchivingState.ToString() + " Started";
			objLogInfo.LogEntryTime = DateTime.Now.ToUniversalTime();
			try
			{
				objArchivalJobManager.AddLog (objLogInfo);
			}
				// Logger cannot Publish Exceptions as it will end up in
				// infinite recursive loop because of Publish() Method in
				// ExceptionPublisher -- error occurs only if backarchive process
				// not able to open sql connection on database
			catch (ArchivalJobManagerException manEx)
			{
				ExceptionPublisher.Publish (manEx);
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish (ex);
			}
		}

		private static void LogProcessFinish (ArchivingState objArchivingState)
		{
			try
			{
				ArchivalJobManager objArchivalJobManager      =   new ArchivalJobManager();
				LogProcessFinish (objArchivalJobManager, objArchivingState);
			}
			catch (ArchivalJobManagerInitException manEx)
			{
				ExceptionPublisher.Publish (manEx);
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}	
		}

		private static void LogProcessFinish(ArchivalJobManager objArchivalJobManager, ArchivingState objArchivingState)
		{
			if (objArchivalJobManager != null)
			{
				LogInformation objLogInfo = new LogInformation();

				objLogInfo.Event                      =   objArchivingState.ToString() + " Finished";
				objLogInfo.MachineName                =   Environment.MachineName;
				objLogInfo.Source                     =   "ArchivalManager";
				objLogInfo.LogEntryID                 =   Guid.NewGuid().ToString();
				objLogInfo.Description                =   objArchivingState.ToString() + " Finished";
				objLogInfo.LogEntryTime               =   DateTime.Now.ToUniversalTime();

				try
				{
					objArchivalJobManager.AddLog (objLogInfo);
				}
					// Logger cannot Publish Exceptions as it will end up in
					// infinite recursive loop because of Publish() Method in
					// ExceptionPublisher -- error occurs only if backarchive process
					// not able to open sql connection on database
				catch (ArchivalJobManagerException manEx)
				{
					ExceptionPublisher.Publish (manEx);
				}
				catch (Exception ex)
				{
					ExceptionPublisher.Publish (ex);
				}
			}
		}

		private static void LogProcessStopped(ArchivalJobManager objArchivalJobManager, ArchivingState objArchivingState)
		{
			if (objArchivalJobManager != null)
			{
				LogInformation objLogInfo = new LogInformation();

				objLogInfo.Event = objArchivingState.ToString() + " Stopped";
				objLogInfo.MachineName = Environment.MachineName;
				objLogInfo.Source = "ArchivalManager";
				objLogInfo.LogEntryID = Guid.NewGuid().ToString();
				objLogInfo.Description = objArchivingState.ToString() + " Stopped";
				objLogInfo.LogEntryTime = DateTime.Now.ToUniversalTime();

				try
				{
					objArchivalJobManager.AddLog (objLogInfo);
				}
					// Logger cannot Publish Exceptions as it will end up in
					// infinite recursive loop because of Publish() Method in
					// ExceptionPublisher -- error occurs only if backarchive process
					// not able to open sql connection on database
				catch (ArchivalJobManagerException manEx)
				{
					ExceptionPublisher.Publish (manEx);
				}
				catch (Exception ex)
				{
					ExceptionPublisher.Publish (ex);
				}
			}
		}

		private static string GetRootDirectoryName(string strFilePath)
		{
			string strRetValue                            =    String.Empty;
			if (strFilePath[0] == Path.DirectorySeparatorChar)
			{
				strFilePath                               =    strFilePath.Remove (0,1);
			}
			int iIndex                                    =    strFilePath.IndexOf(Path.DirectorySeparatorChar);
			if(iIndex != -1)
			{
				strRetValue                               =    strFilePath.Substring(0, iIndex);
			}
			return strRetValue;
		}

		private static string GetDirectoryPathFromRoot(string strFilePath)
		{
			string strRetValue                            =    String.Empty;
			if (strFilePath[0] == Path.DirectorySeparatorChar)
			{
				strFilePath                               =    strFilePath.Remove (0,1);
			}
			int iIndex                                    =    strFilePath.IndexOf(Path.DirectorySeparatorChar)+1;
			int iLength                                   =    strFilePath.Length;
			if(iIndex != -1)
			{
				strRetValue                               =    strFilePath.Substring(iIndex,iLength-iIndex);
			}
			
			return strRetValue;
		}

		// Determines whether archiving process should be continued
		// firstly checks whether the processing has been stoped by setting
		// bContinueArchiving to false and then call the delegate to perform
		// user input if cancel archiving should be done
		private bool ShouldContinueArchiving()
		{
			bool bRetValue;

			if (bContinueArchiving == false)
			{
				if (dlgShouldCancelArchiving != null && bHasConfirmedCancel == false)
				{
					bRetValue                             =   !(InvokeReturnDelegate(dlgShouldCancelArchiving,this,EventArgs.Empty));
					if (bRetValue == true)
					{
						bContinueArchiving                =   true;
					}
					else
					{
						// Confirmed cancel for archving process
						bHasConfirmedCancel               =   true;
					}
				}
				else
				{
					bRetValue                             =   false;
				}
			}
			else
			{
				bRetValue                                 =   true;
			}
			return bRetValue;
		}

		// estimates local disk usage required for archiving job
		private long EstimateLocalDiskUsage(long lnTotalDataToArchive,
			bool isCompressionRequired, bool isEncryptionRequired)
		{
			long lnLocalSpaceRequired;
			lnLocalSpaceRequired                          =    0;
			if (isCompressionRequired)
			{
				lnLocalSpaceRequired += lnTotalDataToArchive;
			}
			if (isEncryptionRequired)
			{
				lnLocalSpaceRequired += lnTotalDataToArchive;
			}
			return lnLocalSpaceRequired;
		}

		private void ArchiveJOB(ArchivalOperation objArchivalOperation)
		{
			long lnAvailableSpace                         =    0;

			ArchivalJobManager objArchivalJobManager      =    null;
			bool bIsArchiveTypeChanged;
			long lnDataToReqArchive                       =    0;
			
			int iTotalFiles                               =    0;
			Hashtable htArchivalSetFiles;
			MediaType objMediaType;
			string strArchivalJobID                       =    objArchivalOperation.ArchivalJobID;
			bool IsScheduled                              =    objArchivalOperation.IsScheduled;
			ArchivalType archivalType                     =    objArchivalOperation.ArchivalType;
			
			bIsArchiveTypeChanged = false;
                        
			try
			{
				iTotalFiles                               =    this.GetArchivalFilesCount (strArchivalJobID, archivalType);
				if (iTotalFiles == 0)
				{
					FireOnCompleteArchiving (this, strArchivalJobID);
					return;
				}

			}
			catch(ArchivalListMgrInitException manEx)
			{
				throw new ArchivingException ("Could not Retrieve the List of files to be Archived", manEx);
			}
			catch(ArchivalListManagerException lmEx)
			{
				throw new ArchivingException ("Could not Retrieve the List of files to be Archived", lmEx);
			}
			bContinueArchiving                            =    true;

			// variable to determine whether operation has already been confirmed to be cancelled
			// by user
			bHasConfirmedCancel                           =    false;

			try
			{
				objArchivalJobManager                     =    new ArchivalJobManager();
			}
			catch (ArchivalJobManagerInitException)
			{
				throw new ArchivingException ("Error occured whike intializing ArchivalJobManager");
			}

			objArchivingState                             =    ArchivingState.Preparing;
			LogProcessStart (objArchivalJobManager, objArchivingState);
			FireOnPreparingStarted (this);

			try
			{
				objArchivalJob                            =    objArchivalJobManager.GetArchivalJob (strArchivalJobID);
				if(objArchivalJob != null)
				{
					objArchivalMedia                      =    objArchivalJobManager.GetArchivalMedia (objArchivalJob.ArchivalMediaID);
				}
				else
				{
					throw new ArchivalJobNotFoundException  ("Could not found any Archival Job corresponding to the given ArchivalJobID");
				}
			}
			catch (ArchivalJobManagerException manEx)
			{
				LogError (manEx, "ArchivalManager, GetArchivalMedia", objArchivalJobManager);
				throw new ArchivingException ("Error occured while getting ArchivalMedia for the ArchivalJob");
			}

			if (objArchivalMedia == null)
			{
				throw new ArchivalMediaNotFoundException ("Could not find any Archival Media corresponding to the given Archival Job");
			}

			// Raise Invalid operation exception if MediaType is None as we cannot archive
			// Job with this MediaType.
			if(objArchivalMedia.ArchivalMediaType == MediaType.None)
			{
				throw new InvalidArchivalMediaException ("Invalid Media Type. ");
			}

			// setting to max space available on media, actual space required will be asertained
			// progressively
			// handles removable media
			if ((objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE) || (objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE))
			{
				// checks for space exceeding max available space on CD/DVD
				lnAvailableSpace                          =    GetRemovableMediaSpace (objArchivalMedia.ArchivalMediaType);   
			}
			else
			{
				// calls validate media and get media space handled for various media
				lnAvailableSpace                          =    GetMediaSpace (strArchivalJobID, objArchivalMedia, out objMediaType);
				if(lnAvailableSpace == 0)
				{
					// Cancel archiving operation
					FireOnCancelArchiving (this);
					return;
				}
			}

			// Reading master index file incase of incremental archiving
			if (archivalType == ArchivalType.Incremental)
			{
				objMasterIndexFile = GetMasterIndexFile (strArchivalJobID);
				// This check is provided if archiving is sheduled and media has changed from non
				// removable to removable in that case master index file obviousely will not be found
				// in these cases we should automatically change the operation to Full
				if (objMasterIndexFile == null)
				{
					FireOnMasterIndexFileMissing (this);
					if((objArchivalMedia.ArchivalMediaType != MediaType.MBACKARCHIVEDRIVE) && (objArchivalMedia.ArchivalMediaType != MediaType.MBACKARCHIVEDVDDRIVE))
					{
						objArchivalOperation.ArchivalType = ArchivalType.Full;
						archivalType                      =    ArchivalType.Full;
						bIsArchiveTypeChanged             =    true;
					}
				}
			}

			// actually checks how many files and files total size in the list
			try
			{
				lnTotalArchivalSize                       =    GetArchivalFilesSize (strArchivalJobID, archivalType);
				iTotalFiles                               =    GetArchivalFilesCount (strArchivalJobID, archivalType);
				lnDataToReqArchive                        =    lnTotalArchivalSize;
			}
			catch(ArchivalListMgrInitException manEx)
			{
				throw new ArchivingException ("Could not Retrieve the List of files to be Archived", manEx);
			}
			catch(ArchivalListManagerException lmEx)
			{
				throw new ArchivingException ("Could not Retrieve the List of files to be Archived", lmEx);
			}

			// estimate job size to Managing progress of Compression and Encryption
			lnDataToReqArchive                            =    EstimateArchivalJobSize (objArchivalJob, lnDataToReqArchive);

			if (iTotalFiles == 1 && lnAvailableSpace < lnDataToReqArchive)
			{
				throw new FileTooBigException ("Single File is too big to Archive on the Destination.");
			}

			if (! InformMediaRequirement (objArchivalMedia, lnTotalArchivalSize, lnDataToReqArchive,
				lnAvailableSpace, IsScheduled, bIsArchiveTypeChanged))
			{
				// Cancel archiving operation
				FireOnCancelArchiving (this);
				return;
			}

			try
			{
				objArchivalJob                            =    objArchivalJobManager.GetArchivalJob (strArchivalJobID);
			}
			catch (ArchivalJobManagerException manEx)
			{
				LogError (manEx, "ArchivalManager, GetArchivalMedia", objArchivalJobManager);
				throw new ArchivingException ("Error occured while getting ArchivalMedia for the ArchivalJob");
			}
			lnDataToReqArchive                            =    EstimateArchivalJobSize (objArchivalJob, lnDataToReqArchive);

			if (! InformLocalDiskRequirement (Math.Min(lnDataToReqArchive, lnAvailableSpace), objArchivalJob.IsCompressionRequired,
				objArchivalJob.IsEncryptionRequired))
			{
				// Cancel archiving operation
				FireOnCancelArchiving (this);
				return;
			}

			// handles removable media
			if ((objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE) || (objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE))
			{
				// checks for space exceeding max available space on CD/DVD
				lnAvailableSpace = GetMediaSpace(strArchivalJobID, objArchivalMedia, out objMediaType);
				// means cancle operation is pressed
				if (lnAvailableSpace == 0)
				{
					// Cancle archving operation
					FireOnCancelArchiving (this);
					return;
				}
			}
			

			objArchivalFiles                              =    GetArchivalFiles (objArchivalOperation.ArchivalType);
			if (objArchivalFiles != null)
			{
				if(objArchivalFiles.TotalData == 0)
					// as no files exist in archival list
					lnTotalArchivalSize                   =   1;
			}
			else
			{
				FireOnCompleteArchiving (this, strArchivalJobID);
				return;
			}

			// prepares list of files which can be added to the archival set
			htArchivalSetFiles                            =    PrepareFilesForArchivalSet (lnAvailableSpace, 
				objArchivalJob.IsEncryptionRequired, objArchivalJob.IsCompressionRequired);
			
			//Dispose of the instance
			objArchivalJobManager                         =    null;

			if (htArchivalSetFiles.Count == 0)
			{
				bContinueArchiving = false;
				FireOnCompleteArchiving (this, strArchivalJobID);
				return;
			}

			if (lnEstimateArchivalSetSize == 0)
			{
				lnEstimateArchivalSetSize                 =    1;
			}

			CompressIfRequired (lnAvailableSpace, htArchivalSetFiles);
		}

		private void Compress (string strArchivalJobID, Hashtable htArchivalSetFiles, long mediaSpaceAvailable)
		{
			int i;
			int iFileCount;
			ICompressionArchive objICompressionArchive      =   null;
			IEnumerator objEnumerator = null;
			Hashtable htTempList;
			htTempList                                      =   new Hashtable();

			iFileCount                                      =   htArchivalSetFiles.Count;
			lnEstimateArchivalSetSize                       =   1;
			string strCompressionLocation, strEncryptionLocation, strArchiveProvider;
			long lnSpaceAvailable;

			lnSpaceAvailable                                =   GetMaxArchiveSize();
			// claer the hashtable as used later
			filesLeftDueToSpaceExceeded.Clear();
			

			strArchiveProvider                              =   objArchivalJob.CompressionProvider;
			i                                               =   0;
			try
			{
				
				objICompressionArchive                      =   CompressionAgent.GetArchiveProvider (strArchiveProvider);
				
			}
			catch (ConfigurationException cex)
			{
				LogError (cex, "ArchivalManager, Compress");
				throw new ArchivingException ("Error occured while creating Archive", cex);
			}
			catch (Lorneno.Utility.Compression.ZipNewProvider.Zip.ZipException zex)
			{
				LogError (zex, "ArchivalManager, Compress");
				throw new ArchivingException ("Error occured while creating Archive", zex);
			}
			catch (CompressionException compEx)
			{	
				LogError (compEx, "ArchivalManager, Compress");
				throw new ArchivingException ("Error occured while creating Archive", compEx);
			}
			catch (Exception ex)
			{
				LogError (ex, "ArchivalManager, Compress");
				try
				{
					if(objICompressionArchive != null)
					{
						objICompressionArchive.CloseArchive();
					}
				}
					// Logger cannot Publish Exceptions as it will end up in
					// infinite recursive loop because of Publish() Method in
					// ExceptionPublisher -- error occurs only if backarchive process
					// not able to open sql connection on database
				catch(Lorneno.Utility.Compression.ZipNewProvider.Zip.ZipException Zipex)
				{
					LogError (Zipex, "ArchivalManager, CloseArchive");
				}

				throw new ArchivingException("Error occured while creating Archive", ex);
			}

			objICompressionArchive.OnArchiveCompressionComplete   +=    new ArchiveCompressionComplete (objCompressionArchive_OnArchiveCompressionComplete);
			objICompressionArchive.OnArchiveFileCompressed        +=    new ArchiveFileSuccessfulDelegate (objCompressionArchive_OnArchiveFileCompressed);
			objICompressionArchive.OnArchiveFileCompressedError   +=    new ArchiveFileErrorDelegate (objCompressionArchive_OnArchiveFileCompressedError);
			objICompressionArchive.OnProgress                     +=    new CompressionProvider.ProgressBar (objCompressionArchive_OnProgress);
			objICompressionArchive.OnArchiveCompressionStop       +=    new ArchiveStopDelegate (objCompressionArchive_OnArchiveCompressionStop);
			
			long lnArchiveSize;
			while (ShouldContinueArchiving())
			{
				lnArchiveSize                                 =   Math.Min(lnSpaceAvailable, mediaSpaceAvailable);
				// substract space occupied by archive file from the available space
				mediaSpaceAvailable                           -=   lnEstimateArchivalSetSize;
				strCurrentArchive                             =   strArchivalJobID + "-" + i;
				strCompressionLocation                        =   GetTemporaryCompressedFilePath (strCurrentArchive);
				strEncryptionLocation                         =   GetTemporaryEncryptedFilePath (strCurrentArchive);

				if (mediaSpaceAvailable > 1048576)
				{
					CompressIntoArchive (strCompressionLocation, lnArchiveSize,
						objICompressionArchive, htArchivalSetFiles);

				}
				else
				{
					// do not compress further list of files as no space will be left on dest
					objEnumerator = htArchivalSetFiles.Keys.GetEnumerator();
					while (objEnumerator.MoveNext())
					{
						ArchivalFile objArchivalFile = (ArchivalFile) objArchivalSetFiles["ClientLocation", (string) objEnumerator.Current];
						if(objArchivalFile != null)
						{
							objArchivalFiles.Add(objArchivalFile);
							filesLeftDueToSpaceExceeded.Add(objArchivalFile);
							objArchivalSetFiles.Remove (objArchivalFile);
						}
					}
					break;
				}
				// next set of files for compression
				htArchivalSetFiles                            =   PrepareFilesForArchivalSet (lnArchiveSize, false, true);
				htTempList.Add (strCompressionLocation, strEncryptionLocation);
				try
				{
					FileInfo fil = new FileInfo (strCompressionLocation);
					lnEstimateArchivalSetSize = fil.Length;
				}
				catch (FileNotFoundException esfnfEx)
				{
					LogError (esfnfEx, "ArchivalManager, GettingArchiveSize");
				}
				catch (IOException ioEx)
				{
					LogError (ioEx, "ArchivalManager, GettingArchiveSize");
				}
				if (htArchivalSetFiles.Count == 0)
				{
					break;
				}
				i++;
			}

			objICompressionArchive.OnArchiveCompressionComplete   -=    new ArchiveCompressionComplete (objCompressionArchive_OnArchiveCompressionComplete);
			objICompressionArchive.OnArchiveFileCompressed        -=    new ArchiveFileSuccessfulDelegate (objCompressionArchive_OnArchiveFileCompressed);
			objICompressionArchive.OnArchiveFileCompressedError   -=    new ArchiveFileErrorDelegate (objCompressionArchive_OnArchiveFileCompressedError);
			objICompressionArchive.OnProgress                     -=    new CompressionProvider.ProgressBar (objCompressionArchive_OnProgress);
			objICompressionArchive.OnArchiveCompressionStop       -=    new ArchiveStopDelegate (objCompressionArchive_OnArchiveCompressionStop);

			// If after compression entire file set is found missing throw appropriate exception
			if (objArchivalSetFiles.Count == 0)
			{
				if (htArchivalSetFiles.Keys.Count == 1)
				{
					if (errorArchivalFiles.Count == 1)
					{
						throw new NoArchivableFiles ("None of the Files could be Compressed.");
					}

					throw new DiskFullException ("Disk was not enough on destination media to compress even single file.");
				}
				else if (filesLeftDueToSpaceExceeded.Count == iFileCount)
				{
					filesLeftDueToSpaceExceeded.Clear();
					throw new DiskFullException ("None of the files could be compressed becuase there was not enough space on the destination");
				}

				throw new NoArchivableFiles ("None of the Files could be Compressed.");
			}

			if (ShouldContinueArchiving())
			{
				EncryptIfRequired (htTempList);
			}
			else
			{
				CleanUpResources();
				objEnumerator                           =    htTempList.Keys.GetEnumerator();
				while (objEnumerator.MoveNext())
				{
					strCompressionLocation              =    (string) objEnumerator.Current;
					DeleteTemporaryFile (strCompressionLocation);
				}
				DeleteTemporaryDircetory();
			}
		}

		private void CompressIntoArchive (string strCompressionLocation, long requiredSize, 
			ICompressionArchive objICompressionArchive, Hashtable htFilesToCompress)
		{
			ArchivalFile objArchivalFile;

			try
			{	
				objICompressionArchive.CreateArchive (strCompressionLocation, requiredSize);
			}
			catch (ConfigurationException cex)
			{
				LogError (cex, "ArchivalManager, Compress");
				throw new ArchivingException ("Error occured while creating Archive", cex);
			}
			catch (Lorneno.Utility.Compression.ZipNewProvider.Zip.ZipException zex)
			{
				LogError (zex, "ArchivalManager, Compress");
				DeleteTemporaryFile(strCompressionLocation);
				throw new ArchivingException("Error occured while creating Archive", zex);
			}
			catch (CompressionException compEx)
			{
				LogError (compEx, "ArchivalManager, Compress");
				DeleteTemporaryFile(strCompressionLocation);
				throw new ArchivingException("Error occured while creating Archive", compEx);
			}
			catch (Exception ex)
			{
				LogError (ex, "ArchivalManager, Compress");
				try 
				{
					if (objICompressionArchive != null)
					{
						objICompressionArchive.CloseArchive();
					}
				}
					// Logger cannot Publish Exceptions as it will end up in
					// infinite recursive loop because of Publish() Method in
					// ExceptionPublisher -- error occurs only if backarchive process
					// not able to open sql connection on database
				catch(Lorneno.Utility.Compression.ZipNewProvider.Zip.ZipException Zipex)
				{
					LogError (Zipex, "ArchivalManager, CloseArchive");
				}
				finally
				{
					DeleteTemporaryFile(strCompressionLocation);
				}

				throw new ArchivingException("Error occured while creating Archive", ex);
			}

			try
			{
				objICompressionArchive.CompressFiles (htFilesToCompress);
				objICompressionArchive.CloseArchive();
			}
			catch (Lorneno.Utility.Compression.ZipNewProvider.Zip.ZipException zipex)
			{
				LogError (zipex, "ArchivalManager, Compress");
				DeleteTemporaryFile(strCompressionLocation);
				throw new ArchivingException ("Error occured while Compressing Files", zipex);
			}
			catch (Exception ex)
			{
				LogError (ex, "ArchivalManager, Compress");
				try
				{
					objICompressionArchive.CloseArchive();
				}
				catch (Lorneno.Utility.Compression.ZipNewProvider.Zip.ZipException Zipex)
				{
					LogError (Zipex, "ArchivalManager, Compress");
				}
				finally
				{
					DeleteTemporaryFile(strCompressionLocation);
				}
				throw new ArchivingException ("Error occured while Compressing Files", ex);
			}

			// restore the list objArchivalFiles to original value after compression is started
			IEnumerator objEnumerator                  =    filesLeftDueToSpaceExceeded.GetEnumerator();

			while (objEnumerator.MoveNext())
			{
				objArchivalFile                        =    (ArchivalFile) objEnumerator.Current;
				string strFileName                     =    objArchivalFile.ClientLocation;
				objArchivalFiles.Add(objArchivalFile);
			}
			filesLeftDueToSpaceExceeded.Clear();
		}

		private void Encrypt (string strArchivalJobID, Hashtable htFilesToEncrypt)
		{
			string strEncryptionProvider;
			Hashtable htTempFilesToDelete;
			IEnumerator objEnumerator;
			string strFilePathToEncrypt, strDestinationLocation;
			ArchivalJobManager objArchivalJobManager;
			ArchivalFile objArchivalFileTemp                           =    null;

			objArchivalJobManager                     =   null;
			try
			{
				objArchivalJobManager                 =    new ArchivalJobManager();
			}
			catch (ArchivalJobManagerInitException)
			{
			}

			strEncryptionProvider                     =   objArchivalJob.EncryptionProvider;
			objEnumerator                             =   htFilesToEncrypt.Keys.GetEnumerator();
			htTempFilesToDelete                       =   new Hashtable();

			FileCryptographer objFileCryptographer    =   new FileCryptographer();
			try
			{
				objFileCryptographer.CreateCryptographer (strEncryptionProvider);
				objFileCryptographer.IsSyncEvents     =   true;
			}
			catch (ConfigurationException cex)
			{
				LogError (cex, "ArchivalManager, Encrypt(CreateCryptographer)");
				throw new ArchivingException ("Could not Create FileCryptograper", cex);
			}
			catch (ArgumentException aex)
			{
				LogError (aex, "ArchivalManager, Encrypt(CreateCryptographer)");
				throw new ArchivingException ("Could not Create FileCryptograper", aex);
			}
			catch (Exception ex)
			{
				LogError (ex, "ArchivalManager, Encrypt(CreateCryptographer)");
				throw new ArchivingException ("Could not Create FileCryptograper", ex);
			}

			objFileCryptographer.OnChunkEncrypt       +=    new ProgressBar(objFileCryptographer_OnChunkEncrypt);


			FireOnEncryptionStarted (this);
			objArchivingState                         =    ArchivingState.Encrypting;
			LogProcessStart (objArchivalJobManager, objArchivingState);
		
			while (objEnumerator.MoveNext() && ShouldContinueArchiving())
			{
				strFilePathToEncrypt                  =    (string) objEnumerator.Current;
				strDestinationLocation                =    (string) htFilesToEncrypt[strFilePathToEncrypt];
				
				try
				{
					lnPreviousProgress                =    0;
					objArchivalFileTemp               =    (ArchivalFile) objArchivalSetFiles["ClientLocation", strFilePathToEncrypt];
					if (objArchivalFileTemp != null)
					{
						FireOnFileEncryptionStarted (this, objArchivalFileTemp);
					}


					objFileCryptographer.EncryptFile (strFilePathToEncrypt, strDestinationLocation);
					htTempFilesToDelete.Add (strDestinationLocation, String.Empty);

					if (objArchivalFileTemp != null)
					{
						FireOnFileEncrypted (this, objArchivalFileTemp);
					}
					else
					{
						DeleteTemporaryFile (strFilePathToEncrypt);
					}
				}
				catch (System.Security.Cryptography.CryptographicException crex)
				{
					LogError (crex, "ArchivalManager, EncryptionCallBack", objArchivalJobManager);
					PerformFileErrorOperation (strFilePathToEncrypt, ArchivingState.Encrypting, crex);
					continue;
				}
				catch (FileCryptographyException fcrex)
				{
					LogError (fcrex, "ArchivalManager, EncryptionCallBack", objArchivalJobManager);
					if (fcrex.ErrorCode == FileCryptographyExceptionCode.DiskSpaceFull)
					{
						CleanUpTemporaryFiles (htFilesToEncrypt, false);
						if (objArchivalFileTemp == null)
						{
							DeleteTemporaryFile (strFilePathToEncrypt);
						}
						throw new ArchivingException ("Disk was full during Encryption Process", fcrex);
					}
					else
					{
						PerformFileErrorOperation (strFilePathToEncrypt, ArchivingState.Encrypting, fcrex);
					}
					continue;
				}
				catch (Exception ex)
				{
					LogError (ex, "ArchivalManager, EncryptionCallBack", objArchivalJobManager);
					PerformFileErrorOperation (strFilePathToEncrypt, ArchivingState.Encrypting, ex);
					continue;
				}
			}
			objFileCryptographer.OnChunkEncrypt      -=    new ProgressBar(objFileCryptographer_OnChunkEncrypt);
			objFileCryptographer                     =    null;

			if (ShouldContinueArchiving())
			{
				FireOnEncryptionCompleted (this);
				LogProcessFinish (objArchivalJobManager, objArchivingState);
				// to avoid locking on the object of BO
				objArchivalJobManager                =   null;
				if (htTempFilesToDelete.Count != 0)
				{
					PrepareArchivalSet (htTempFilesToDelete);
				}
				else
				{
					throw new NoArchivableFiles("None of the Files could be Encrypted");
				}
			}
			else
			{
				LogProcessStopped (objArchivalJobManager, objArchivingState);
				// to avoid locking on the object of BO
				objArchivalJobManager                =   null;
				CleanUpTemporaryFiles (htFilesToEncrypt, false);
				DeleteTemporaryDircetory();
				FireOnCancelArchiving (this);
			}

		}

		private void PrepareArchivalSet (Hashtable htArchivalSetFiles)
		{
			ArchivalSet objArchivalSet;
			string strDestinationIndexFileName        =    String.Empty;
			string strArchivalLocation, strDestinationLocationName, strDestinationLocation, strArchivalSetLocation;
			string strArchivalFolderPath              =    String.Empty;
			ArchivalJobManager objArchivalJobManager  =    null;
			DateTime dtArchivalSetWriteTime           =    GetDateTimeUptoSeconds();

			// fields required and modifiable for creating archival set, archival set info,
			// index and master file.
			string strArchivalJobID                   =    objArchivalOperation.ArchivalJobID;
			ArchivalType archivalType                 =    objArchivalOperation.ArchivalType;

			// Code to find the last incemental location
			try
			{
				objArchivalJobManager                 =    new ArchivalJobManager();

				// If destination media is removable then only the last file of the master file is needed, this
				// is because the entire archiving process should be linked from the last archval set
				if ((objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE) ||
					(objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE))
				{
					ArchivalJobHistory objHistory     =    objArchivalJobManager.GetLastFullArchivalJobHistory (strArchivalJobID);
					if (objHistory != null)
					{
						strArchivalFolderPath         =    Path.Combine (objArchivalMedia.MediaPath, objHistory.ArchivalSetName);
						strDestinationIndexFileName   =    Path.Combine(objArchivalMedia.MediaPath, objHistory.IndexFilePath);
					}
				}
				else
				{
					strArchivalFolderPath         =    objArchivalJobManager.GetLastFullArchivalLocation (strArchivalJobID);
					strDestinationIndexFileName   =    Path.Combine (strArchivalFolderPath, Path.GetFileName (Helper.GetIndexFilePath()));
				}
			}
			catch (ArchivalJobManagerInitException manInitEx)
			{
				throw new ArchivingException ("Could not Initialize ArchivalJobManager", manInitEx);
			}
			catch (ArchivalJobManagerException manEx)
			{
				LogError (manEx, "ArchivalManager, PrepareArchivalSet", objArchivalJobManager);
				throw new ArchivingException ("Could not Get Last Full Archivallocation for the ArchivalJob");
			}

			// swap for if exists condition will not be needed if timer suddently stops, but is still needed if
			// scedule is diasbled - needs to be checked  // GetDateTimeUptoSeconds();
			if (dtArchivalTime != DateTime.MinValue)
			{
				dtArchivalSetWriteTime                =   dtArchivalTime;
				dtArchivalTime                        =   DateTime.MinValue;
			}

			strArchivalLocation                       =   CreateDestinationLocationName (objArchivalMedia.ArchivalMediaType, objArchivalJob.Name, archivalType, iCurrentArchivalSet);

			// Explicitly set archival set path to media path in case of media type being CDROM or 
			// removable drive
			// we will not get any archival path when operation is full and Archiving is done for the
			// first time - thus the task is left to archival job manager, thus else part will come 
			// into action (namely removable.MediaType also).
			if (IsAlreadyArchivedRemovableMedia())
			{
				strDestinationLocationName                =   DriveManagement.GetDriveName(objArchivalMedia.MediaPath);
			}
			else
			{
				strDestinationLocationName                =   strArchivalLocation;
			}

			// if an incremental backup is requested then we need to obtain the main data (root) directory
			// and then temporarily copy the main set of files to a new location with the same name.
			if (archivalType == ArchivalType.Incremental)
			{
				if (objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE ||
					objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE)
				{
					if (objMasterIndexFile == null)
					{
						strDestinationLocation            =   String.Empty;
						strArchivalSetLocation            =   strArchivalLocation;
					}
					else
					{
						strDestinationLocation            =   GetDirectoryName (strArchivalFolderPath);
						strArchivalSetLocation            =   Path.Combine(strDestinationLocation, strArchivalLocation);
					}
				}
				else
				{
					strDestinationLocation                =   GetDirectoryName (strArchivalFolderPath);
					strArchivalSetLocation                =   Path.Combine(strArchivalFolderPath, strArchivalLocation);
				}
			}
			else
			{
				strDestinationLocation                    =   String.Empty;
				if (objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE ||
					objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE)
				{
					strArchivalSetLocation                =   strArchivalLocation;
				}
				else
				{
					strArchivalSetLocation                =   Path.Combine (objArchivalMedia.MediaPath, strArchivalLocation);
				}
			}
	
			if (objArchivalFiles.Count == 0)
			{
				bArchivalSetLeft                          =    false;
			}

			// If the archival type is incremental and if no files are there which are modified since last archival
			// then exceeded in this case instead of the part of code
			objArchivalSet                            =    CreateArchivalSet (htArchivalSetFiles, strArchivalSetLocation, 
				strArchivalLocation, objArchivalJob.IsCompressionRequired,
				objArchivalJob.IsEncryptionRequired,strDestinationLocation, dtArchivalSetWriteTime);

			if (objArchivalSetFiles.Count == 0)
			{
				throw new NoArchivableFiles ("None of the Files could be Archived.");
			}

			bool bSerialized                          =    false;
			// was being Serialized in Serialization exception handler so catched it only here

			try
			{
				bSerialized                           =    CreateIndexFile (objArchivalJob, objArchivalSet, htArchivalSetFiles, 
															strArchivalLocation, dtArchivalSetWriteTime, strArchivalSetLocation);
			}
			catch (ArchivalJobManagerInitException manEx)
			{
				LogError (manEx, "ArchivalManager, CreateIndexFile", objArchivalJobManager);
				throw new ArchivingException ("Could not save Index File for the Archival Set", manEx);
			}
			catch (ArchivalManagerException mEx)
			{
				LogError (mEx, "ArchivalManager, CreateIndexFile", objArchivalJobManager);
				throw new ArchivingException ("Could not save Index File for the Archival Set", mEx);
			}

			if (! bSerialized)
			{
				Exception ex                          =    new ArchivingException ("Could not save Index File for the Archival Set");
				LogError (ex, "ArchivalManager, CreateIndexFile", objArchivalJobManager);
				throw ex;
			}

			if (objMasterIndexFile != null)
			{
				if (! CreateMasterIndexFile (strDestinationLocation, Path.GetFileName(strDestinationIndexFileName), objArchivalSet))
				{
					Exception ex                      =    new ArchivingException ("Could not Master Index File for the Archival Set");

					LogError (ex, "ArchivalManager, SaveMasterIndexFile", objArchivalJobManager);
					throw ex;
				}
			}
			
			if ((objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE) || (objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE))
			{
				objArchivalSet.ArchivalSetName        =    strDestinationLocationName;
			}
			else
			{
				objArchivalSet.ArchivalSetName        =    strArchivalLocation;
			}

			// creating archival history object
			ArchivalJobHistory objArchivalJobHistory  =    new ArchivalJobHistory();
			objArchivalJobHistory.ArchivalJobID       =    objArchivalJob.ArchivalJobID;
			objArchivalJobHistory.ArchivalSetName     =    strArchivalLocation;
			objArchivalJobHistory.ArchivalOperationType = archivalType;

			if ((objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE) ||
				(objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE))
			{
				objArchivalJobHistory.ArchivalLocation       =    objArchivalMedia.MediaPath;
				if(archivalType == ArchivalType.Full)
				{
					objArchivalJobHistory.IndexFilePath = Path.GetFileName(objArchivalSet.ArchivalSetinfo.GetArchivalFiles()[0]);
				}
					// masterfile will be always created when incremental archiving first time
					// after a full job is archived on removable media
				else if(objMasterIndexFile == null)
				{
					objArchivalJobHistory.IndexFilePath       =    Path.GetFileName (objArchivalSet.ArchivalSetinfo.GetArchivalFiles()[0]);
				}
				else
				{
					objArchivalJobHistory.IndexFilePath       =    string.Empty;
				}
			}
			else
			{
				objArchivalJobHistory.ArchivalLocation        =    strArchivalSetLocation;
				objArchivalJobHistory.IndexFilePath           =    Path.GetFileName (Helper.GetIndexFilePath());
			}
			
			objArchivalJobHistory.ArchivalMediaID         =    objArchivalMedia.ArchivalMediaID;
			objArchivalJobHistory.ArchivalSetWriteTime    =    dtArchivalSetWriteTime;

			FireOnArchivalSetWritingStarted (this, strArchivalJobID, objArchivalSet.ArchivalSetinfo.ArchivalDirectoryName(), objArchivalSet.Size);
			
			objArchivingState                             =    ArchivingState.Writing;
			LogProcessStart (objArchivalJobManager, objArchivingState);
			try
			{
				WriteArchivalSet (objArchivalMedia, objArchivalSet, objArchivalJob.ArchivalJobID,
					objArchivalJobHistory);
			}
			finally
			{
				// deleting files in htArchivalSetFiles
				if (objArchivalJob.IsCompressionRequired  || objArchivalJob.IsEncryptionRequired)
				{
					CleanUpTemporaryFiles (htArchivalSetFiles, true);
				}

				DeleteTemporaryFile(Helper.GetIndexFilePath());
				DeleteTemporaryFile(Helper.GetMasterIndexFilePath());
				DeleteTemporaryDirectory(Helper.GetMasterIndexFolderPath());
				DeleteTemporaryDircetory();
				CleanUpResources();
			}

		}

		// indicted removable media which has archived beefore and not configured
		// to erase media
		private bool IsAlreadyArchivedRemovableMedia()
		{
			if((objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE) ||
				(objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE))
			{
				if(bEraseMedia == false)
				{
					FileInfo[] dirFiles                   =   null;
					try
					{
						DirectoryInfo objDestDirectoryInfo     =    new DirectoryInfo (objArchivalMedia.MediaPath );
						if (objDestDirectoryInfo.Exists == true)
						{
							dirFiles                          =    objDestDirectoryInfo.GetFiles("*.arb");
						}
					}
					catch (IOException)
					{
						dirFiles                          =   null;
					}
					catch (Exception)
					{
						dirFiles                          =   null;
					}
					if(dirFiles != null && dirFiles.Length>0)
					{
						return true;
					}	
				}
			}
			return false;
		}
		
		// actaully writes the archival set on destination
		// uses a DestinationWriter to write
		// contains code to update masterfile
		private void WriteArchivalSet (ArchivalMedia objArchivalMedia, ArchivalSet objArchivalSet, string strArchivalJobID,
			ArchivalJobHistory objArchivalJobHistory)
		{
			MediaWriter.MediaWriterManager objMediaWriterMgr        =    null;

			try
			{
				objMediaWriterMgr                           =    CreateMediaWriter (objArchivalMedia);
			}
			catch (MediaNotFoundException mnfex)
			{
				ExceptionPublisher.Publish(mnfex);
				throw new ArchivingException("Could not create MediaWriter", mnfex);
			}
			catch (WritingException wrtex)
			{
				ExceptionPublisher.Publish (wrtex);
				throw new ArchivingException ("Could not create MediaWriter", wrtex);
			}

			objMediaWriterMgr.Addlocation(objArchivalSet);

			objArchivingState                           =    ArchivingState.Writing;

			// try catch block to ensure that objDestinationWriter.DisposeWriter
			// is called and rethrown if exception occurs
			try
			{
				objMediaWriterMgr.StartWriting(this.bEraseMedia);
			}	
			catch (UnauthorizedAccessException uaex)
			{
				LogError (uaex, "ArchivalManager, WritingArchivalSet");
				throw new ArchivingException ("Error occured while getting Privilages to Access Destination Media.", uaex);
			}
			catch (MediaNotFoundException mnfex)
			{
				LogError (mnfex, "ArchivalManager, WritingArchivalSet");
				throw new ArchivingException ("Destination Media was Disconnected. Could not Write onto it.", mnfex);

			}
			catch (WritingException wrtex)
			{
				LogError (wrtex, "ArchivalManager, WritingArchivalSet");
				throw new ArchivingException ("Error Occured while Writing the Archival Set to Destination", wrtex);
			}
			catch (Exception ex)
			{
				LogError (ex, "ArchivalManager, WritingArchivalSet");
				throw new ArchivingException ("Error Occured while Writing the Archival Set to Destination", ex);
			}

			finally
			{
				DisposeMediaWriterManager (objMediaWriterMgr);
				objMediaWriterMgr                       =    null;
			}
			ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
			if (ShouldContinueArchiving())
			{
				FireOnWritingStateChanged (this, ArchivingState.UpdatingDatabase);
				// the set is written: its history and its files' archived states are recorded
				objArchivalJobManager.AddArchivalJobHistory (objArchivalJobHistory);
				ArchivalListManager.CreateArchivalListManager().UpdateArchivalFiles (objArchivalSetFiles);
				FireOnArchivalSetCompleted (this, strArchivalJobID, objArchivalJobHistory, objArchivalSetFiles);
				LogProcessFinish (objArchivalJobManager, objArchivingState);
			}
			else
			{
				FireOnCancelArchiving(this);
				return;
			}
			objArchivalSetFiles.Clear();
			errorArchivalFiles.Clear();

			if (bArchivalSetLeft)
			{
				// Set exists or there still exists someorthe files to be archived
				if (objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE || objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE)
				{
					iCurrentArchivalSet++;
					MediaType objMediaType;
					long lnMaxmediaspace              =    GetMediaSpace(strArchivalJobID, objArchivalMedia, out objMediaType);
					if (lnMaxmediaspace==0)
					{
						// cancel operation
						return;
					}
					Hashtable htTempTable             =    PrepareFilesForArchivalSet(lnMaxmediaspace, objArchivalJob.IsEncryptionRequired, objArchivalJob.IsCompressionRequired);
					if(htTempTable.Count == 0)
					{
						bContinueArchiving            =   false;
						FireOnCompleteArchiving(this, strArchivalJobID);
						return;
					}
					CompressIfRequired(lnMaxmediaspace, htTempTable);
				}
				else
				{
					bContinueArchiving                =   false;
					FireOnCompleteArchiving(this, strArchivalJobID);
				}
			}
			else
			{
				bContinueArchiving                    =   false;
				FireOnCompleteArchiving(this, strArchivalJobID);
			}
		}

		private string GetTemporaryCompressedFilePath(string strArchivalFileID)
		{
			string strRetValue;
			if (chTempDrive == '\0')
			{
				strRetValue                           =    Helper.GetCompressedFilePath (strArchivalFileID);
			}
			else
			{
				strRetValue                           =    Helper.GetCompressedFilePath(chTempDrive, strArchivalFileID);
			}
			return strRetValue;
		}

		private string GetTemporaryEncryptedFilePath(string strArchivalFileID)
		{
			string strRetValue;
			if (chTempDrive == '\0')
			{
				strRetValue                           =    Helper.GetEncryptedFilePath (strArchivalFileID);
			}
			else
			{
				strRetValue                           =    Helper.GetEncryptedFilePath(chTempDrive, strArchivalFileID);
			}
			return strRetValue;
		}

		private void DeleteTemporaryDircetory()
		{
			if (chTempDrive != '\0')
			{
				string strTemporaryLocation           =    Helper.GetTemporaryLocation (chTempDrive);
				try
				{

					Directory.Delete (strTemporaryLocation, true);
				}
				catch (IOException)
				{

				}
				catch (Exception)
				{
				}
			}
		}

		private string SaveMasterIndexFile (string strMasterIndexFileName, IndexFile objMasterIndexFile)
		{
			string strRetValue                        =    Helper.GetMasterIndexFilePath(strMasterIndexFileName);

			// Serialize Object
			BinarySerializationHelper.Serialize (objMasterIndexFile, strRetValue);

			return strRetValue;
		}

		private SortedArchivalFiles GetArchivalFiles(ArchivalType archivalType)
		{
			SortedArchivalFiles objRetValue                    =    null;
			ArchivalListManager objListManager                 =    null;

			try
			{
				objListManager                                 =    ArchivalListManager.CreateArchivalListManager();
			}
			catch (ArchivalListManagerException lmEx)
			{
				LogError (lmEx, "ArchivalManager, GettingArchivalFiles");
				throw new ArchivingException ("Error occured while Getting List of Files to be Archived", lmEx);
			}

			try
			{
				if(archivalType == ArchivalType.Full)
				{
					objRetValue                                =    objListManager.GetSortedArchivalFiles (objArchivalJob.ArchivalJobID);
				}
				else
				{
					objRetValue                                =    objListManager.GetSortedArchivalFiles (objArchivalJob.ArchivalJobID,
						Client.PersonalArchivalEngine.Base.ArchivalFileState.Modified);
				}
			}
			catch(ArchivalListManagerException lmex)
			{
				LogError (lmex, "ArchivalManager, GetArchivalFiles");
				throw new ArchivingException ("Error occured while Getting the List of Files to be Archived");
			}
			objListManager                                     =    null;

			return objRetValue;
		}

		private long GetRemovableMediaSpace(MediaType mediaType)
		{
			long lnRetValue                                    =   0;
			if (mediaType == MediaType.MBACKARCHIVEDRIVE)
			{
				lnRetValue                                     =    Convert.ToInt64(ConfigurationSettings.AppSettings["CDSize"]);
			}
			else if (mediaType == MediaType.MBACKARCHIVEDVDDRIVE)
			{
				lnRetValue                                     =    Convert.ToInt64(ConfigurationSettings.AppSettings["DVDSize"]);
			}
			else
			{
				lnRetValue                                     =   0;     
			}
			return lnRetValue * 1024 * 1024;
		}

		private IndexFile UpdateMasterIndexFile (IndexFile objMasterIndexFile, string strNewLocation)
		{
			int iLoop                                          =    0;

			if(objMasterIndexFile != null)
			{
				string[] strArrTemp, strArrLocations;
				strArrTemp                                         =   objMasterIndexFile.IncrementalLocations;
				if(strArrTemp == null)
				{
					strArrTemp                                     =   new String[0];
				}
				// Resize the array of strings
				strArrLocations                                    =   new String[strArrTemp.Length+1];

				// Copy the strings
				for(;iLoop<strArrTemp.Length;iLoop++)
				{
					strArrLocations[iLoop]                         =   strArrTemp[iLoop];
				}

				// Copy the Name of file inwhich index file is to be found 
				strArrLocations[iLoop]                             =   strNewLocation;
				objMasterIndexFile.IncrementalLocations            =   strArrLocations;
				objMasterIndexFile.IncrementalNumber++;
			}
			return objMasterIndexFile;
		}

		private MediaWriter.MediaWriterManager CreateMediaWriter(ArchivalMedia objArchivalMedia)
		{
			MediaWriter.MediaWriterManager objMediaWriterManager;
			string strExMessage                                =   String.Empty;
			try
			{
				objMediaWriterManager                          =    new MediaWriter.MediaWriterManager (objArchivalMedia);
			}
			catch (DiskFullException dIfEx)
			{
				LogError (dIfEx, "ArchivalManager, CreateMediaWriter");
				throw new WritingException ("Error ocuured while creating media Writer.", dIfEx);
			}
			catch (MediaNotFoundException mnfEx)
			{
				LogError (mnfEx, "ArchivalManager, CreateMediaWriter");
				throw mnfEx;
			}
			catch (SecurityException sEx)
			{
				LogError (sEx, "ArchivalManager, CreateMediaWriter");
				if (objArchivalMedia.ArchivalMediaType == MediaType.NetworkDrive)
				{
					strExMessage                               =    Client.Resources.UserMessages.Network_Disconnected;
				}
				else
				{
					strExMessage                               =   Client.Resources.UserMessages.HardDisk_Disconnected;
				}

				throw new MediaNotFoundException (strExMessage, sEx);
			}
			catch (UnauthorizedAccessException UaEx)
			{
				LogError (UaEx, "ArchivalManager, CreateMediaWriter");
				if (objArchivalMedia.ArchivalMediaType == MediaType.NetworkDrive)
				{
					strExMessage                               =   Client.Resources.UserMessages.Network_Disconnected;
				}
				else
				{
					strExMessage                               =   Client.Resources.UserMessages.HardDisk_Disconnected;
				}

				throw new MediaNotFoundException (strExMessage, UaEx);
			}
			catch (IOException IoEx)
			{
				LogError (IoEx, "ArchivalManager, CreateMediaWriter");
				if (objArchivalMedia.ArchivalMediaType == MediaType.NetworkDrive)
				{
					strExMessage                               =   Client.Resources.UserMessages.Network_Disconnected;
				}
				else
				{
					strExMessage                               =   Client.Resources.UserMessages.HardDisk_Disconnected;
				}

				throw new MediaNotFoundException (strExMessage, IoEx);
			}
			catch (MediaWriter.MediaWriterException mediaEx)
			{
				LogError (mediaEx, "ArchivalManager, CreateMediaWriter");
				throw new ArchivingException("Error ocuured while creating media Writer.", mediaEx);
			}
			catch (ArgumentException AgEx)
			{
				LogError (AgEx, "ArchivalManager, CreateMediaWriter");
				throw new ArchivingException ("Error ocuured while creating media Writer.", AgEx);
			}
			catch (Exception ex)
			{
				LogError(ex, "ArchivalManager, CreateMediaWriter");
				throw new ArchivingException("Error ocuured while creating media Writer.", ex);
			}

			objMediaWriterManager.WritingProgress          +=    new MediaWriter.ProgressDelegate (objMediaWriterManager_WritingProgress);
			objMediaWriterManager.WritingCancelled         +=    new EventHandler (objMediaWriterManager_WritingCancelled);
			objMediaWriterManager.OnFileWritten            +=    new MediaWriter.FileWrittenDelegate (objMediaWriterManager_OnFileWritten);
			objMediaWriterManager.OnFileWriteError         +=    new MediaWriter.FileWriteErrorHandler (objMediaWriterManager_OnFileWriteError);
			objMediaWriterManager.OnWritingStateChanged    +=    new MediaWriter.ProcessStateChangedHandler (objMediaWriterManager_OnWritingStateChanged);

			return objMediaWriterManager;
		}

		// informs user how much local space would be required before actual archiving process begins
		private bool InformLocalDiskRequirement (long lnEstimateDataToArchive ,bool isCompressionRequired,
			bool isEncryptionRequired)
		{
			char chTempDrive;
			object objTempDrive                               =    null;
			long lnEstimateSpaceReq, lnSpaceAvailable, lnTotalSpace, lnFreeD;
			string strApplicationDir                          =    Helper.GetApplicationDataDirectory();

			lnEstimateSpaceReq                                =    EstimateLocalDiskUsage (lnEstimateDataToArchive,
				isCompressionRequired, isEncryptionRequired);

			DriveManagement.GetDiskFreeSpaceEx(strApplicationDir, out lnSpaceAvailable, out lnTotalSpace, out lnFreeD);
			if(lnSpaceAvailable < lnEstimateSpaceReq)
			{
				DiskRequirementEventArgs objDiskRequry        =    new DiskRequirementEventArgs(lnEstimateSpaceReq);
				ISynchronizeInvoke target                     =    dlgGetTempDrive.Target as ISynchronizeInvoke;
				try
				{
					if(target == null)
					{
						objTempDrive                              =   dlgGetTempDrive.DynamicInvoke (this, objDiskRequry);
					}
					else if(target.InvokeRequired)
					{
						objTempDrive                              =   target.Invoke (dlgGetTempDrive, new object[] {this, objDiskRequry});
					}
					else
					{
						objTempDrive                              =    dlgGetTempDrive.DynamicInvoke (this, objDiskRequry);
					}
				}
				catch (TargetInvocationException tiex)
				{
					ExceptionPublisher.Publish (tiex);
					return false;
				}
				catch (Exception ex)
				{
					ExceptionPublisher.Publish (ex);
					return false;
				}
				if(objTempDrive != null)
				{
					chTempDrive                           =   (char) objTempDrive;
					// Cancel Operation
					if(chTempDrive == '\0')
					{
						// cancel operation
						return false;						
					}
					else
					{
						this.chTempDrive                  =   chTempDrive;
						return true;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				// enough space is available in current drive itself
				return true;
			}
		}

		// displays an input requirement to user for media related requirements for Archiving operation
		private bool InformMediaRequirement(ArchivalMedia objArchivalMedia, long lnTotalData, long lnEstimateSpaceRequired,
			long lnEstimateSpaceAvailable, bool bIsScheduled, bool isArchiveTypeChanged)
		{
			int noOfCDs;
			int noOfDVDs;
			long cdSize;
			long dvdSize;

			// ignoring MediaErrorHandler as Not yet decided what to do to support Backup and restore incremental
			// back up
			if ((objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE) || (objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE))
			{
				// get noof cds and dvds required
				cdSize                                    =   GetRemovableMediaSpace(MediaType.MBACKARCHIVEDRIVE);
				dvdSize                                   =   GetRemovableMediaSpace(MediaType.MBACKARCHIVEDVDDRIVE);

				noOfCDs                                   =   (int)Math.Ceiling((double)lnEstimateSpaceRequired / (double)cdSize);
				noOfDVDs                                  =   (int)Math.Ceiling((double)lnEstimateSpaceRequired / (double)dvdSize);

				if (InvokeReturnDelegate(dlgMediaRequirement, this, 
					new MediaRequirementEventArgs(noOfCDs, noOfDVDs, 
					lnTotalData, lnEstimateSpaceRequired, lnEstimateSpaceAvailable, 
					objArchivalMedia, objArchivalJob.IsCompressionRequired, 
					objArchivalJob.IsEncryptionRequired, isArchiveTypeChanged)) == true)
				{
					return true;
				}
				else
				{
					return false;
				}				
			}
			else
			{
				// if archiving is scheduled adjust the drive capacity if required before
				// sending input to user
				if(bIsScheduled)
				{
					if(lnEstimateSpaceAvailable < lnEstimateSpaceRequired)
					{
						//Now calculates noOfCDs/noOfDVD based on needed space and loaction space.
						int noOfTimes = 0;
						noOfTimes = (int)Math.Ceiling((double)lnEstimateSpaceRequired / (double)lnEstimateSpaceAvailable);
						if (InvokeReturnDelegate(dlgMediaRequirement, this, new MediaRequirementEventArgs (noOfTimes, noOfTimes, lnTotalData, lnEstimateSpaceRequired, 
							lnEstimateSpaceAvailable, objArchivalMedia, objArchivalJob.IsCompressionRequired, 
							objArchivalJob.IsEncryptionRequired, isArchiveTypeChanged)) == true)
						{
							return true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return true;
					}
				}
				else
				{
					//Now calculates noOfCDs/noOfDVD based on needed space and loaction space.
					int noOfTimes = 0;
					noOfTimes = (int)(Math.Ceiling((double)lnEstimateSpaceRequired / (double)lnEstimateSpaceAvailable));

					// ask user to answer about number of discs that client can use
					if (InvokeReturnDelegate(dlgMediaRequirement, this, new MediaRequirementEventArgs (noOfTimes, noOfTimes, lnTotalData, lnEstimateSpaceRequired, 
						lnEstimateSpaceAvailable, objArchivalMedia, objArchivalJob.IsCompressionRequired, 
						objArchivalJob.IsEncryptionRequired, isArchiveTypeChanged)) == true)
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

		// compress files archiving process confirms that compression is required
		// else do not queue the compression task

		// compression for incremental and full is same at the moment
		private void CompressIfRequired (long mediaSpaceAvailable, Hashtable htArchivalSetFiles)
		{
			LogProcessFinish (objArchivingState);
			FireOnPreparingFinished (this);
			string strArchivalJobID                   =    objArchivalOperation.ArchivalJobID;
			if (objArchivalJob.IsCompressionRequired)
			{
				dtArchivalTime                        =   GetDateTimeUptoSeconds();

				FireOnCompressionStarted (this);

				try
				{
					Helper.CreateCompressionLocation();
				} 
				catch (UnauthorizedAccessException authorEx)
				{
					LogError (authorEx, "ArchivalManager, CreatingCompressionLocation");
					throw new ArchivingException ("Error occured while Creating Compression Location");
				}
				catch (IOException iex)
				{
					LogError (iex, "ArchivalManager, CreatingCompressionLocation");
					throw new ArchivingException ("Error occured while Creating Compression Location");
				}
				lnCurrentProgress                     =   0;
				objArchivingState                     =   ArchivingState.Compressing;
				Compress (strArchivalJobID, htArchivalSetFiles, mediaSpaceAvailable);
			}
			else
			{
				EncryptIfRequired(htArchivalSetFiles);
			}
		}

		private void EncryptIfRequired (Hashtable htArchivalSetFiles)
		{
			string strArchivalJobID                   =    objArchivalOperation.ArchivalJobID;

			if (objArchivalJob.IsEncryptionRequired)
			{
				try
				{
					Helper.CreateEncryptionLocation();
				}
				catch (UnauthorizedAccessException authorEx)
				{
					LogError (authorEx, "ArchivalManager, CreatingEncryptionLocation");
					throw new ArchivingException ("Error Occured while Creating Encryption Location", authorEx);
				}
				catch (IOException iex)
				{
					LogError (iex, "ArchivalManager, CreatingEncryptionLocation");
					throw new ArchivingException ("Error Occured while Creating Encryption Location", iex);
				}
				lnCurrentProgress                     =    0;
				objArchivingState                     =    ArchivingState.Encrypting;
				Encrypt (strArchivalJobID, htArchivalSetFiles);
			}
			else
			{
				PrepareArchivalSet(htArchivalSetFiles);
			}
		}

		// create index file - first store index file then master file, this will further save us some important time
		private bool CreateIndexFile (ArchivalJob objArchivalJob, ArchivalSet objArchivalSet, Hashtable htArchivalSetFilesToBeWritten,
			string strParentDir, DateTime dtArchivalSetWriteTime, string strArchivalLocation)
		{
			bool bRetValue;

			ArchivalJobManager objArchivalJobManager                     =    new ArchivalJobManager();
		
			IndexFile objIndexFile                                       =    new IndexFile();
			objIndexFile.ArchivalJob                                     =    objArchivalJob;
			objIndexFile.ArchivalMedia                                   =    objArchivalJobManager.GetArchivalMedia(objArchivalJob.ArchivalMediaID);
			objIndexFile.ArchivalSetIndex                                =    iCurrentArchivalSet.ToString();
				
			objIndexFile.SourceLocations                                 =    objArchivalJobManager.GetSourceLocations(objArchivalJob.ArchivalJobID);
			objIndexFile.ExclusionLocations                              =    objArchivalJobManager.GetExclusionLocationsByArchivalJob (objArchivalJob.ArchivalJobID);
			objIndexFile.CompressionProvider                             =    objArchivalJob.CompressionProvider;
			objIndexFile.EncryptionProvider                              =    objArchivalJob.EncryptionProvider;
			objIndexFile.FullRecurrencePattern                           =    objArchivalJobManager.GetRecurrencePattern(objArchivalJob.RecurrencePatternID);
			objIndexFile.IncrementalRecurrencePattern                    =    objArchivalJobManager.GetIncrementalRecurrencePattern(objArchivalJob.RecurrencePatternID);
			objIndexFile.Filters                                         =    objArchivalJobManager.GetFilters (objArchivalJob.ArchivalJobID);
			objIndexFile.ArchivalSetName                                 =    strParentDir;
			objIndexFile.ArchivalFiles                                   =    this.objArchivalSetFiles;
			// This value is only necessary when writing the non compressed incremental archival sets
			objIndexFile.ArchivalSetWriteTime                            =    dtArchivalSetWriteTime;
			objIndexFile.ArchivedLocation                                =    strArchivalLocation;
			
			objIndexFile.ArchivalType                                    =    objArchivalOperation.ArchivalType;

			string strLocalFilePath;

			// storing index file on CD and DVD is different from the one which is done for drives
			if ((objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE) || (objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE))
			{
				strLocalFilePath                                         =   Helper.GetIndexFilePath(System.DateTime.Now);
			}
			else
			{
				strLocalFilePath                                         =   Helper.GetIndexFilePath();
			}


			//Serialize the object	
			try
			{	
				Helper.CreateIndexFileLocation();
				BinarySerializationHelper.Serialize(objIndexFile, strLocalFilePath);
				bRetValue                                                =    true;
			}
			catch(ArgumentNullException)
			{
				bRetValue                                                =    false;
			}
			catch(System.Runtime.Serialization.SerializationException)
			{	
				bRetValue                                                =    false;
			}
			catch(System.Security.SecurityException)
			{
				bRetValue                                                =    false;
			}
			catch(InvalidOperationException)
			{
				bRetValue                                                =    false;
			}
			catch(IOException)
			{
				// Thrown if a File IO error occurs.
				bRetValue                                                =    false;
			}
			catch(Exception)
			{
				bRetValue                                                =    false;	
			}

			if(bRetValue)
			{			
				FileInfo objFileInfo                                     =   new FileInfo (strLocalFilePath);
				objArchivalSet.Size                                      =   objArchivalSet.Size + objFileInfo.Length;

				// Update and copy the index file to the respective path
				objArchivalSet.ArchivalSetinfo.AddFiles(strLocalFilePath);
				objIndexFile.ArchivalSetWriteTime                        =    dtArchivalSetWriteTime;
			}

			return bRetValue;
		}

		private IndexFile GetMasterIndexFile (string strArchivalJobID)
		{
			object objRetValue                                         =    null;
			ArchivalJobManager objArchivalJobManager                   =    new ArchivalJobManager();
			// Retrieve the master index file from the local hard drive
			string strLocalMasterIndexFileName                         =    objArchivalJobManager.GetLastFullArchivalLocation(strArchivalJobID);
			ArchivalJobHistory objHistory                              =    objArchivalJobManager.GetLastFullArchivalJobHistory (strArchivalJobID);
			if (objHistory != null)
			{
				strLocalMasterIndexFileName                            =    Path.Combine(strLocalMasterIndexFileName, objHistory.IndexFilePath);
			}
			else
			{
				strLocalMasterIndexFileName                            =    String.Empty;
			}
			
			bool bRetValue;

			if (strLocalMasterIndexFileName != null && strLocalMasterIndexFileName.Length != 0)
			{
				// Convert to lowercase to compare with master file and also for validating the media;
				// the file is opened by its own name, as case matters outside Windows
				strLocalMasterIndexFileName                           =    Lorneno.Common.FileHelper.MendYourWays (strLocalMasterIndexFileName);
				string strDestinationMediaPath                        =    Lorneno.Common.FileHelper.MendYourWays (objArchivalMedia.MediaPath).ToLower();

				bRetValue                                             =    strLocalMasterIndexFileName.ToLower().StartsWith (strDestinationMediaPath) && File.Exists (strLocalMasterIndexFileName);

				if(bRetValue)
				{
					try
					{
						objRetValue                                   =    BinarySerializationHelper.Deserialize(strLocalMasterIndexFileName);
					}
					catch(Exception ex)
					{
						ExceptionPublisher.Publish (ex);
						return null;
					}
				}
			}

			return (IndexFile) objRetValue;
		}

		private Hashtable PrepareFilesForArchivalSet(long mediaSpaceAvailable, bool IsEncryptionRequired, bool IsCompressionRequired)
		{
			Hashtable htFilesForArchivalSet                    =   new Hashtable();
			string strDestinationLocation                      =   String.Empty;
			IEnumerator objEnumerator                          =   objArchivalFiles.GetEnumerator();
			long lnTotalSpaceOccupied                          =   0;
			long lnFileSizes                                   =   0;
			// files that were deleted or moved have state set to error.
			while(objEnumerator.MoveNext())
			{
				ArchivalFile objArchivalFile               =   (ArchivalFile) objEnumerator.Current;

				lnFileSizes                                +=	 objArchivalFile.FileSize;
				lnTotalSpaceOccupied                       +=    EstimateFileSize (objArchivalFile.FileSize, IsCompressionRequired, IsEncryptionRequired);
				if ( lnTotalSpaceOccupied > mediaSpaceAvailable )
				{
					if (IsCompressionRequired)
					{
						objArchivalSetFiles.Add(objArchivalFile);
						strDestinationLocation            =   objArchivalFile.ArchivalFileID;
						htFilesForArchivalSet.Add (objArchivalFile.ClientLocation, strDestinationLocation);
					}
					break;
				}

				objArchivalSetFiles.Add(objArchivalFile);

				if (! htFilesForArchivalSet.Contains (objArchivalFile.ClientLocation))
				{
					if (IsCompressionRequired)
					{
						strDestinationLocation            =   objArchivalFile.ArchivalFileID;
					}
					else if (IsEncryptionRequired)
					{
						strDestinationLocation            =   GetTemporaryEncryptedFilePath (objArchivalFile.ArchivalFileID);
					}
					htFilesForArchivalSet.Add (objArchivalFile.ClientLocation, strDestinationLocation);
				}
			}
            				
			// remove the collections from the actual objArchivalFiles, so the next time only remaining
			// files are archived
			objEnumerator                                      =   objArchivalSetFiles.GetEnumerator();
			while (objEnumerator.MoveNext())
			{
				objArchivalFiles.Remove((ArchivalFile) objEnumerator.Current);
			}

			lnEstimateArchivalSetSize                          =   lnFileSizes;

			return htFilesForArchivalSet;
		}

		private long GetMediaSpace(string strArchivalJobID, ArchivalMedia objMedia, out MediaType objMediaType)
		{
			long lnRetValue                                    =   0;
			objMediaType                                       =   MediaType.None;

			MediaValidatorManager objMediaValidatorManager            =    null;

			//Switching based on MediaType and instantiating the corresponding Validator classes.
			objMediaValidatorManager                           =   new MediaValidatorManager(objMedia);
			// creating object as CDValidator object always no preexisting history is necessary
			try
			{
				if (! objMediaValidatorManager.ValidateMedia())
				{
					throw new InvalidArchivalMediaException ("Could not Initialize the Media Validator for the Destination Media.");
				}
			}
			catch (TargetInvocationException tiex)
			{
				if (objMediaValidatorManager != null)
				{
					objMediaValidatorManager.Dispose();
					objMediaValidatorManager               =    null;
				}
				throw new InvalidArchivalMediaException ("Could not Initialize the Media Validator for the Destination Media.", tiex);
			}
			// impersonation return restulsts
			catch (UnauthorizedAccessException ex)
			{
				if (dlgDestinationMediaAccessError != null)
				{
					MediaAccessErrorEventArgs objMediaErrorArgs       =    new MediaAccessErrorEventArgs (ex);
					ArchivalMediaCredential objCredential             =   (ArchivalMediaCredential) (InvokeDelegate(dlgDestinationMediaAccessError, this, objMediaErrorArgs));
					if (objCredential == null)
					{                        
						if (objMediaValidatorManager != null)
						{
							objMediaValidatorManager.Dispose();
						}
						return 0;
					}
					else
					{
						try
						{
							ImpersonationHelper.ImpersonateUser (objCredential.DomainName, objCredential.UserName, objCredential.Password);
						}
							// Catch the exception thrown if the credentials entered resulted in a network
							// exception.
						catch (Win32Exception win32Ex)
						{
							Client.BusinessObjects.ProcessErrorHandler objProcessError    =    OnImpersonationError;
							ProcessDelegate (objProcessError, this, new ProcessErrorEventArgs(strArchivalJobID,
								win32Ex));
						}
					}
				}
				else
				{
					if (objMediaValidatorManager != null)
					{
						objMediaValidatorManager.Dispose();
					}
					return 0;
				}
			}
			// media prevents other processes from accessing it
			catch (DirectoryNotFoundException)
			{
				if (dlgDestinationNotExists != null)
				{
					if (InvokeReturnDelegate (dlgDestinationNotExists, this, EventArgs.Empty) == false)
					{
						if (objMediaValidatorManager != null)
						{
							objMediaValidatorManager.Dispose();
						}
						return 0;
					}
				}
				else
				{
					if (objMediaValidatorManager != null)
					{
						objMediaValidatorManager.Dispose();
					}
					return 0;
				}
			}
			// in Netwrok Disconenected Scenario a IoException is thrown.
			catch (NetworkDisconnectionException ex)
			{
				if (objMediaValidatorManager != null)
				{
					objMediaValidatorManager.Dispose();
				}

				throw ex;
			}
			catch (Exception ex)
			{
				if (objMediaValidatorManager != null)
				{
					objMediaValidatorManager.Dispose();
				}

				throw new InvalidArchivalMediaException ("Could not Initialize the Validator for destination Media.", ex);
			}

			while (true)
			{
				try
				{
					lnRetValue                             =    objMediaValidatorManager.GetAvailableSpace();
					if (lnRetValue <= 0)
					{
						throw new DiskFullException ("Destination media does not contain Space. Cannot Write Data on to it.");
					}
					objMediaType                           =    objMediaValidatorManager.GetMediaType();
				}
				catch (MediaValidatorException mediaEx)
				{
					throw new ArchivingException(mediaEx.Message, mediaEx);
				}
				catch (TargetInvocationException tiex)
				{
					throw new ArchivingException (tiex.Message, tiex);
				}
				catch (UnauthorizedAccessException ex)
				{
					// insert a delegate so that it aks user for authentication and sets the new thread
					// with requied authentication for next call
					if (dlgDestinationMediaAccessError != null)
					{
						MediaAccessErrorEventArgs objMediaErrorArgs       =    new MediaAccessErrorEventArgs (ex);
						ArchivalMediaCredential objCredential             =   (ArchivalMediaCredential) (InvokeDelegate(dlgDestinationMediaAccessError, this, objMediaErrorArgs));
						if (objCredential == null)
						{
							lnRetValue                                    =    0;
							break;
						}
						else
						{
							try
							{
								ImpersonationHelper.ImpersonateUser (objCredential.DomainName, objCredential.UserName, objCredential.Password);
							}
								// Catch the exception thrown if the credentials entered resulted in a network
								// exception - then retry until user presses cancel
							catch (Win32Exception win32Ex)
							{
								Client.BusinessObjects.ProcessErrorHandler objProcessError = OnImpersonationError;
								ProcessDelegate (objProcessError, this, new ProcessErrorEventArgs (strArchivalJobID, win32Ex));
							}
							continue;
						}
					}
					else
					{
						lnRetValue                                    =    0;
						break;
					}
				}
				catch (DirectoryNotFoundException)
				{
					// directory was not found on existing drive
					if (dlgDestinationNotExists != null)
					{
						if (InvokeReturnDelegate (dlgDestinationNotExists, this, EventArgs.Empty) == false)
						{
							lnRetValue                             =   0;
							break;
						}
						continue;
					}
					else
					{
						lnRetValue                             =    0;
						break;
					}
				}
				catch (PathTooLongException)
				{
					// This is used to explicity catch the pathTooLong execption which
					// is thrown only on removable Media - the exception does not say which
					// file is too long - in order to know which file so long, use the job
					// manager update of location with query.
					throw;
				}
				// for some reason could not find nonremovable media bu media exists
				catch (IOException)
				{
					// show media disconnect on NETWORK AND many other reasons whcih 
					// where not covered in above directorynotfound error block
					if (dlgDestinationNotExists != null)
					{
						if (InvokeReturnDelegate (dlgDestinationNotExists, this, EventArgs.Empty) == false)
						{
							lnRetValue                             =   0;
							break;
						}
						continue;
					}
					else
					{
						lnRetValue                             =    0;
						break;
					}
				}
				catch (MediaEraseException EraseEx)
				{
					MediaEraseWarningEventArgs objMediaEraseWarning    =   new MediaEraseWarningEventArgs (objMedia, EraseEx.CurrentSpaceAvailable > 0 ? true : false);
					if (dlgMediaEraseWarning != null)
					{
						OverwriteOperation iOverWrite      =   (OverwriteOperation) InvokeDelegate (dlgMediaEraseWarning, this, objMediaEraseWarning);
						switch (iOverWrite)
						{
							case OverwriteOperation.Overwrite:
								lnRetValue                 =   EraseEx.SpaceAvailableAfterErasing;
								// erase the media, the check in destination writer will ensure
								// that flag is not ignored
								bEraseMedia                =   true;
								break;

							case OverwriteOperation.DonotOverwrite:
								lnRetValue                 =   EraseEx.CurrentSpaceAvailable;
								// does not erase the removable media
								bEraseMedia                =   false;
								break;

							case OverwriteOperation.Cancel:
								lnRetValue                 =   0;
								break;

							default:
								lnRetValue                 =    0;
								break;
						}
						break;
					}
					else
					{
						lnRetValue                         =    0;
					}
				}
				catch (MediaNotFoundException)
				{
					if (dlgInsertMedia != null)
					{
						if (InvokeReturnDelegate (dlgInsertMedia, this, EventArgs.Empty) == false)
						{
							lnRetValue                     =   0;
							break;
						}
						continue;
					}
					else
					{
						lnRetValue                         =    0;
						break;
					}
				}
				break;
			}

			objMediaValidatorManager.Dispose();
			objMediaValidatorManager                  =   null;
			return lnRetValue;
		}

		private long GetArchivalFilesSize(string strjobID, ArchivalType archivalType)
		{
			long lnRetValue                           =    0;
			ArchivalListManager objListManager        =    ArchivalListManager.CreateArchivalListManager();
				
			if(archivalType == ArchivalType.Full)
			{
				lnRetValue                            =    objListManager.GetArchivalFilesData (ArchivalFileState.Original);
			}
			else
			{
				lnRetValue                            =    objListManager.GetArchivalFilesData 
					(Client.PersonalArchivalEngine.Base.ArchivalFileState.Modified);
			}
			return lnRetValue;
		}

		private int GetArchivalFilesCount(string strArchivalJobID, ArchivalType archivalType)
		{
			int iRetValue                            =    0;
			ArchivalListManager objListManager       =     ArchivalListManager.CreateArchivalListManager();

			if(archivalType == ArchivalType.Full)
			{
				iRetValue                            =    objListManager.GetArchivableFilesCount (Client.PersonalArchivalEngine.Base.ArchivalFileState.Original);
			}
			else
			{
				iRetValue                            =    objListManager.GetArchivableFilesCount (Client.PersonalArchivalEngine.Base.ArchivalFileState.Modified);
			}
			return iRetValue;
		}

		// external calling of this method must be done only after estimated actual space has been estimated
		// using lntotalarchivalspace
		private long EstimateArchivalJobSize(ArchivalJob objArchivalJob, long estimateActualSpace)
		{
			bool bCompressionRequired                 =  objArchivalJob.IsCompressionRequired;
			bool bEncryptionRequired                  =  objArchivalJob.IsEncryptionRequired;
			long lnSize                               =    estimateActualSpace;

			if (bCompressionRequired)
			{
				lnSize                                =   EstimateJobSizeAfterCompression(lnSize);
			}
			if(bEncryptionRequired)
			{
				lnSize                                =   EstimateJobSizeAfterEncryption(lnSize);
			}
			return lnSize;
		}

		// returns an estimated byte value of total size to required to hold file
		// after compression
		private long EstimateJobSizeAfterCompression(long totalSize)
		{
			int iPercent                              =   100;

			try
			{
				if (ConfigurationSettings.AppSettings["CompressionEstimation"] != null)
					iPercent                              =   Convert.ToInt32(ConfigurationSettings.AppSettings["CompressionEstimation"]);
			}
			catch (ConfigurationException cEx)
			{
				LogError (cEx, "ArchivalManager, EstimatingCompressionSize");
			}
			catch (Client.BusinessObjects.ConfigurationLoadException cEx)
			{
				LogError (cEx, "ArchivalManager, EstimatingCompressionSize");
			}
			catch (ArgumentException argEx)
			{
				LogError (argEx, "ArchivalManager, EstimatingCompressionSize");
			}
			catch (FormatException fEx)
			{
				LogError (fEx, "ArchivalManager, EstimatingCompressionSize");
			}
			catch (Exception ex)
			{
				LogError (ex, "ArchivalManager, EstimatingCompressionSize");
			}
			compressionEstimation                     =   iPercent;

			long lnReturn                             =   (totalSize * iPercent) / 100;
			return lnReturn;
		}

		private long GetMaxArchiveSize()
		{
			long lnMaxArchiveLimit                    =   2147483648;
			try
			{
				if (ConfigurationSettings.AppSettings["MaxArchiveSize"] != null)
					lnMaxArchiveLimit                     =    Convert.ToInt64(ConfigurationSettings.AppSettings["MaxArchiveSize"]);
			}
			catch (ConfigurationException cEx)
			{
				LogError (cEx, "ArchivalManager, EstimatingCompressionSize");
			}
			catch (Client.BusinessObjects.ConfigurationLoadException cEx)
			{
				LogError (cEx, "ArchivalManager, EstimatingCompressionSize");
			}
			catch (ArgumentException argEx)
			{
				LogError (argEx, "ArchivalManager, EstimatingCompressionSize");
			}
			catch (FormatException fEx)
			{
				LogError (fEx, "ArchivalManager, EstimatingCompressionSize");
			}
			catch (Exception ex)
			{
				LogError (ex, "ArchivalManager, EstimatingCompressionSize");
			}
			return lnMaxArchiveLimit;
		}
	
		// return is in form of bytes
		private long EstimateJobSizeAfterEncryption(long totalSize)
		{
			int iChunkSize                            =   3000;
			int iEncryptionOverhead                   =   8;

			try
			{
				if (ConfigurationSettings.AppSettings["EncryptionChunkSize"] != null)
					iChunkSize                            =    Convert.ToInt32(ConfigurationSettings.AppSettings["EncryptionChunkSize"]);
				if (ConfigurationSettings.AppSettings["EncryptionOverhead"] != null)
					iEncryptionOverhead                   =    Convert.ToInt32(ConfigurationSettings.AppSettings ["EncryptionOverhead"]);
			}
			catch (ConfigurationException cEx)
			{
				LogError (cEx, "ArchivalManager, ExtimatingCompressionSize");
			}
			catch (Client.BusinessObjects.ConfigurationLoadException cEx)
			{
				LogError (cEx, "ArchivalManager, ExtimatingCompressionSize");
			}
			catch (ArgumentException argEx)
			{
				LogError (argEx, "ArchivalManager, ExtimatingCompressionSize");
			}
			catch (FormatException fEx)
			{
				LogError (fEx, "ArchivalManager, ExtimatingCompressionSize");
			}
			catch (Exception ex)
			{
				LogError (ex, "ArchivalManager, ExtimatingCompressionSize");
			}
			encryptionOverhead                        =   iEncryptionOverhead;
			encryptionChunkSize                       =   iChunkSize;
			long lnChunks                             =   totalSize / iChunkSize;
			totalSize                                 += lnChunks * iEncryptionOverhead;

			return totalSize;
		}

		private long EstimateFileSize (long lnActualSize, bool isCompressionRequired, bool isEncryptionRequired)
		{
			long lnReturn                             =    lnActualSize;
			if (isCompressionRequired)
			{
				lnReturn                              =   (lnReturn * compressionEstimation) / 100;
			}
			if (isEncryptionRequired)
			{
				long lnChunks                         =   lnActualSize / encryptionChunkSize;
				lnReturn                              +=    lnChunks * encryptionOverhead;
			}
			return lnReturn;
		}

		private ArchivalSet CreateArchivalSet (Hashtable htFiles, string strArchivalLocation, string strParentDirName, bool isArchive,
			bool isEncryptionRequired, string strMasterFileDirectoryName, DateTime dtArchivalSetWriteTime)
		{
			ArchivalSet objArchivalSet                         =    new ArchivalSet();
			IEnumerator objEnumerator;
			long lnSize                                        =    0;
			ArchivalSetInfo objTempSetInfo                     =    null;

			if(isArchive)
			{
				objTempSetInfo                             =    new ArchivalSetInfo (strParentDirName);
				objEnumerator                              =    htFiles.Keys.GetEnumerator();

				FileInfo objFileInfo                       =    null;
				while(objEnumerator.MoveNext())
				{
					objFileInfo                            =    new FileInfo((string) objEnumerator.Current);
					objTempSetInfo.AddFiles(objFileInfo.FullName);
					lnSize                                 =    lnSize + objFileInfo.Length;
				}

				SetArchivalSetFilesAttribute(strArchivalLocation);
			}
			else
			{	
				objTempSetInfo                             =    CreateArchivalSetInfo (htFiles, strArchivalLocation, strParentDirName, strMasterFileDirectoryName, out lnSize, dtArchivalSetWriteTime, isEncryptionRequired);
			}

			if((objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE) || (objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE))
			{
				if(objMasterIndexFile == null)
				{
					ArchivalSetInfo objInfo                    =    new ArchivalSetInfo (strParentDirName);
					objInfo.AddArchivalSetInfo (objTempSetInfo);
					objTempSetInfo                             =    objInfo;
				}
			}

			objArchivalSet.ArchivalSetinfo                     =    objTempSetInfo;
			objArchivalSet.ArchivalSetName                     =    strParentDirName;
			objArchivalSet.Size                                =    lnSize;
			return objArchivalSet;
		}

		/// <summary>
		/// This function does the following - 
		/// 1) Set the file state property of all the archival files to "Archived".
		/// 2) Sets the last archive location property for archival files to archived location.
		/// 3) Sets the server location property to archivedlocation + "\\"  + servelocationvariable(which contains directory name and filename)
		/// </summary>
		/// <param name="strArchivedLocation"></param>
		private void SetArchivalSetFilesAttribute(string strArchivedLocation)
		{
			IEnumerator objEnumerator                          =    objArchivalSetFiles.GetEnumerator();
			while(objEnumerator.MoveNext())
			{
				ArchivalFile objArchivalFile               =   (ArchivalFile) objEnumerator.Current;
				objArchivalFile.FileState                  =   ArchivalFileState.Archived;
				objArchivalFile.LastArchivedLocation       =   strArchivedLocation;
				objArchivalFile.ServerLocation             = Path.Combine (strArchivedLocation, objArchivalFile.ServerLocation);
			}
		}

		private bool CreateMasterIndexFile (string strMasterFileDirectoryName, string strMasterIndexFileName, ArchivalSet objArchivalSet)
		{
			bool bRetValue;
			string strMasterIndexFilePath;
			ArchivalSetInfo objInfo                                      =    objArchivalSet.ArchivalSetinfo;
			ArchivalSetInfo objCollectionInfo;
			
			// For removable media scenarios master indes file is created in root path of cd, and all other data inside media
			// name, contrast to non removable scenario, in this scenario the directory name is usualy
			// explicitly specified by backarchiveservice since removable media is always empty when
			// memory is available
			
			// of a non media root with a new container directory created
			if((objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE) ||
				(objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE))
			{
				objCollectionInfo                        =    new ArchivalSetInfo (REMOVABLEMEDIA_LABEL);
				ArchivalSetInfo objTempInfo              =    new ArchivalSetInfo (strMasterFileDirectoryName);
				objTempInfo.AddArchivalSetInfo (objInfo);
				objCollectionInfo.AddArchivalSetInfo (objTempInfo);
			}
			else
			{
				// with no media or container root with a new container directory created
				objCollectionInfo                        =    new ArchivalSetInfo (strMasterFileDirectoryName);
				objCollectionInfo.AddArchivalSetInfo (objInfo);
			}
			
			objMasterIndexFile                                           =    UpdateMasterIndexFile(objMasterIndexFile, objInfo.ArchivalDirectoryName());

			try
			{
				// Create Local master index file
				Helper.CreateMasterIndexFileLocation();
				strMasterIndexFilePath                               =	  SaveMasterIndexFile(strMasterIndexFileName, objMasterIndexFile);
				bRetValue                                            =	  true;
                //Update individual archival infos
				FileInfo objFileInfo                                 =    new FileInfo (strMasterIndexFilePath);
				objCollectionInfo.AddFiles(strMasterIndexFilePath);
				objArchivalSet.ArchivalSetinfo                       =    objCollectionInfo;
				objArchivalSet.Size                                  =    objArchivalSet.Size + objFileInfo.Length;
			}
			catch(ArgumentNullException)
			{
				bRetValue                                            =	  false;
			}
			catch(System.Runtime.Serialization.SerializationException)
			{
				bRetValue                                            =	  false;
			}
			catch(System.Security.SecurityException)
			{
				bRetValue                                            =	  false;
			}
			catch(InvalidOperationException)
			{
				bRetValue                                            =	  false;
			}
			catch(IOException)
				// Thrown if a File IO error occurs.
			{
				bRetValue                                            =	  false;
			}
			catch(Exception)
			{
				bRetValue                                            =	  false;	
			}
			return bRetValue;
		}

		private string CreateDestinationLocationName(MediaType objMediaType, string strArchivalJobName,
			ArchivalType operationType, int ArchivalSetNumber)
		{
			StringBuilder objRetValueString           =    new StringBuilder();
			DateTime tmCurr                           =    DateTime.Now;
			string strDate                            =    tmCurr.ToString ("ddMMyy_HH-mm-ss");

			objRetValueString.Append (strDate);

			// Use incremental sufix for incremental archival
			if (operationType == ArchivalType.Incremental)
			{
				objRetValueString.Append (INCREMENTALCDSUFFIX);
			}
			else
				// use Full Sufix for Full operation
			{
				objRetValueString.Append (FULLCDSUFFIX);
			}
			return objRetValueString.ToString();
		}

		private ArchivalSetInfo CreateArchivalSetInfo(Hashtable htFiles, string strArchivalLocation,
			string strParentDirectory, string strMasterFileDirectoryName,
			out long lnTotalSize, DateTime dtArchivalSetWriteTime, bool isEncryptionRequired)
		{
			lnTotalSize                               =   0;
			string strRelativePath, strDirActualPath;
			string strSourceLocationPath;
			int iDirectoryVersion;

			ArchivalSetInfo objArchivalSetInfo        =    new ArchivalSetInfo (strParentDirectory);
			IDictionaryEnumerator objEnumerator       =    htFiles.GetEnumerator();

			Hashtable htDirectories;
			Hashtable htFileNames;
			htDirectories                             =   new Hashtable();

			while(objEnumerator.MoveNext())
			{
				// ignore case out mapping unless otherwise specified
				strRelativePath                       =   (string) objEnumerator.Key;
				ArchivalFile objArchivalFile;

				if (isEncryptionRequired)
				{
					strRelativePath                   =   Path.GetFileNameWithoutExtension(strRelativePath);
					objArchivalFile                   =   objArchivalSetFiles[strRelativePath];
				}
				else
				{
					// validate whether file which has been added to compression/encryption is still open
					// remove from list of files if so.
					objArchivalFile                    =    (ArchivalFile) objArchivalSetFiles["ClientLocation", strRelativePath];
					if(IsFileOpen(strRelativePath))
					{
						objArchivalSetFiles.Remove(objArchivalFile.ArchivalFileID);
						errorArchivalFiles.Add (objArchivalFile);
						FireOnFileError (this, objArchivalFile, ArchivingState.Preparing, new Win32Exception());
						continue;
					}
				}

				lnTotalSize                           =   lnTotalSize + objArchivalFile.FileSize;

				// all path names are converted lower case
				string strFileNameWithExt             =    objArchivalFile.Name.ToLower();
				
				// get path of directory relative to watch location for directory hashing - (rootdir\otherdirs\...)
				strDirActualPath                      =    GetRelativePathFromWatchLocation (objArchivalFile.ClientLocation, objArchivalFile.Reserved0);
				// get actual watch location to find which directory hahs to choose (not the entire relative path
				// does not take - root.
				strSourceLocationPath                 =    GetSourceLocationPath (objArchivalFile.ClientLocation, objArchivalFile.Reserved0);

				string directoryname;
				// if need to recompress files only for incremental backup - check whether archive 
				// returns path which exceeds 260 characters if exceeded lets system decide the 
				// location
				if(isEncryptionRequired)
				{
					directoryname                   =   GetTemporaryEncryptedFilePath (objArchivalFile.ArchivalFileID);
				}
				else
				{
					directoryname                   =   objArchivalFile.ClientLocation;
				}

				string strRootDirectoryName            =    GetRootDirectoryName (strDirActualPath).ToLower();
				if(htDirectories.ContainsKey (strRootDirectoryName))
				{
					htFileNames                        =    (Hashtable)htDirectories[strRootDirectoryName];
					// case for files which does not have it containing directory in path, but are an immediate
					// part of souce directory for the current, eg. c:\data1.txt, when source location path is c:\
					if (strRootDirectoryName.Length == 0)
					{
						if(htFileNames.ContainsKey(strFileNameWithExt))
						{
							int iTempNo                = (int)htFileNames[strFileNameWithExt] + 1;
							htFileNames[strFileNameWithExt]                =    iTempNo;
							strRelativePath            = AddFileToArchivalSetInfo (objArchivalSetInfo, strDirActualPath, objArchivalFile, directoryname, iTempNo);
						}
						else
						{
							int iDirVersion            =   0;
							htFileNames.Add (strFileNameWithExt, iDirVersion);
							strRelativePath            =    AddFileToArchivalSetInfo (objArchivalSetInfo, strDirActualPath, objArchivalFile, directoryname, iDirVersion);
						}
					}
					// case for subdirectories / files which has directory containing it, in the location path, eg.
					// c:\folder\data1.txt c:\folder\fold1\data2.txt.
					else if(htFileNames.ContainsKey(strSourceLocationPath))
					{
						iDirectoryVersion          =   (int)htFileNames[strSourceLocationPath];
						strRelativePath            =    AddFileToArchivalSetInfo (objArchivalSetInfo, strDirActualPath, objArchivalFile, directoryname, iDirectoryVersion);
					}
					// not been added before but directory exists - eg. c:\abc if c:\data is folder existing in source
					else
					{
						iDirectoryVersion          =    htFileNames.Count;
						htFileNames.Add(strSourceLocationPath, iDirectoryVersion);
						strRelativePath            =    AddFileToArchivalSetInfo (objArchivalSetInfo, strDirActualPath, objArchivalFile, directoryname, iDirectoryVersion);
					}
				}
				// we mostly land up here only the first time when type of backup is archival
				// in remaining it always lands in one of the above 3 cases and !doesnotcontains condition is true
				// remains false
				else
				{
					htFileNames                        =   new Hashtable();

					// for files in the root of direcotry - c:\data1.txt
					if (strRootDirectoryName.Length == 0)
					{
						htFileNames.Add (strFileNameWithExt, 0);
					}
					else
						// for files which has directory somewhere in heirarchy, but the base
						// location is not the 2ndlevel source location path
					{
						htFileNames.Add (strSourceLocationPath, 0);
					}

					htDirectories.Add (strRootDirectoryName, htFileNames);
					iDirectoryVersion             =   0;
					strRelativePath               =    AddFileToArchivalSetInfo (objArchivalSetInfo, strDirActualPath, objArchivalFile,
						directoryname, iDirectoryVersion);
				}

				if(strRelativePath.Length == 0)
				{
					objArchivalSetFiles.Remove (objArchivalFile.ArchivalFileID);
					errorArchivalFiles.Add(objArchivalFile);
					FireOnFileError (this, objArchivalFile, ArchivingState.Preparing, new IOException ("File Path greater than 260 chars"));
					continue;
				}
				else
				{
					// in removable media the master directory  and the directory conatining it are
					// not a part of the archival set
					if(objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE ||
						objArchivalMedia.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE)
					{
						if(objArchivalOperation.ArchivalType == ArchivalType.Incremental)
						{
							// case for first incremental - after a full archive operation has take place
							if(objMasterIndexFile == null)
							{
								// offsetting the beginning of each file from the actual import of original archival folder
								strRelativePath       =    Path.Combine (strParentDirectory, strRelativePath);
							}
								// cases for  second..nth incremental after a full archive operation has taken place
							else
							{
								strRelativePath       =    Path.Combine (Path.Combine(strMasterFileDirectoryName, strParentDirectory), strRelativePath);
							}
						}
						else
							// case for full archive operation - master file and directory containing master file
							// is not part of archival set
						{
							// offsetting the beginning of each file path from the actual import of original
							// archival folder
							strRelativePath           =    Path.Combine (strParentDirectory, strRelativePath);
						}
					}
				}

				objArchivalFile.ServerLocation            =   strRelativePath;
				objArchivalFile.FileState                 =   ArchivalFileState.Archived;
				objArchivalFile.ArchivalSetWriteTime      =   dtArchivalSetWriteTime;
				objArchivalFile.LastArchivedLocation      =   strArchivalLocation;
			}
			return objArchivalSetInfo;
		}

		private string AddFileToArchivalSetInfo(ArchivalSetInfo objArchivalSetInfo, string strRelativePath, ArchivalFile objArchivalFile,
			string strFilePath, int directoryVersion)
		{
			string directoryname                      =   GetDirectoryPathFromRoot(strRelativePath);
			string rootdirectory                      =   GetRootDirectoryName(strRelativePath);
			// when atleast some path exists - string is sepearated by / or in this case we check for only
			// path which is one level deeper, if it does not exist means it is a part of the directory containing
			// one entity! - hence after this if will not be entered if no path exintes
			StringBuilder finalpath                   =    new StringBuilder(260);
			// archival information if path of currently compressed file directory
			// contains entries - then append the directory name with _ and respective count

			if (directoryVersion != 0)
			{
				rootdirectory += "_" + directoryVersion;
			}
			// when a part of directory exists in the file path, therefore seprate archival set created 
			// otherwise same as the indexer is used for mapping.
			if(rootdirectory.Length != 0)
			{
				ArchivalSetInfo objInfo;
				// root directory containing other contents is created
				if (objArchivalSetInfo[rootdirectory] == null)
				{
					objInfo                           =    new ArchivalSetInfo(rootdirectory);
					objArchivalSetInfo.AddArchivalSetInfo (objInfo);
				}
				objInfo                               =    objArchivalSetInfo[rootdirectory];
				string directoryinfo;
				// after adding the relative path of directory containing the file -
				// directory containing the file has been added as masterfiledirectory\archivalsetinfo;
				// all other child sadded in following fashion
				// archivalset(masterfiledirectory)
				// ___________________________________
				//  \\archiveset\dir\file1.zzz         \
				//   \\archiveset\dir\file2.zzz          \
				//	                                      \
				//	                                        \\archiveset\dir2\file1.zzz
				//   on directory tree 
				//  archiveset----dir---file1.zip
				//             |-----file2.zip
				//             |--dir2/file1.zip
				directoryinfo                         =   AddFileToArchivalSetInfo (objInfo, directoryname, objArchivalFile,strFilePath,0);
				if (directoryinfo.Length != 0 )
				{
					finalpath.Append(Path.Combine (rootdirectory, directoryinfo));

					string strFinalPath       = Path.Combine (objArchivalMedia.MediaPath, finalpath.ToString());
					if (strFinalPath.Length >= 243)
					{
						finalpath.Remove(0, finalpath.Length);
					}
				}
			}
			else
			{
				finalpath.Append (Path.GetFileName (strFilePath));

				string strFinalPath       = Path.Combine (objArchivalMedia.MediaPath, finalpath.ToString());
				if (strFinalPath.Length >= 260)
				{
					finalpath.Remove(0, finalpath.Length);
				}
				else
				{
					objArchivalSetInfo.AddFiles (strFilePath);
				}
			}
			return finalpath.ToString();
		}

		private void PerformFileErrorOperation(string strFilePath, ArchivingState archivingState, Exception exCause)
		{
			ArchivalFile objArchivalFile               =   (ArchivalFile) objArchivalSetFiles["ClientLocation", strFilePath];
			if(objArchivalFile == null)
			{
				string strFileNameWithExt              =   Path.GetFileName(strFilePath);
				objArchivalFile                        =    objArchivalSetFiles[strFileNameWithExt];
			}

			if (objArchivalFile != null)
			{
				objArchivalSetFiles.Remove(objArchivalFile.ArchivalFileID);
				errorArchivalFiles.Add(objArchivalFile);
				FireOnFileError (this, objArchivalFile, archivingState, exCause);
			}
		}

		private void CleanUpTemporaryFiles (Hashtable htTempFiles, bool isFilesInKeys)
		{
			string strFilePath;
			IEnumerator objEnumarator;
			if(isFilesInKeys)
			{
				objEnumarator                          =   htTempFiles.Keys.GetEnumerator();
			}
			else
			{
				objEnumarator                          =   htTempFiles.Values.GetEnumerator();
			}
			while(objEnumarator.MoveNext())
			{
				strFilePath                            =   (string) objEnumarator.Current;
				// delete temporarily created file
				DeleteTemporaryFile (strFilePath);
			}
		}

		private void CleanUpResources()
		{
			this.dlgDestinationMediaAccessError        =    null;
			this.dlgDestinationNotExists               =    null;
			this.dlgInsertMedia                        =    null;
			this.dlgMediaEraseWarning                  =    null;
			this.dlgMediaRequirement                   =    null;
		}

		private void DisposeMediaWriterManager(MediaWriter.MediaWriterManager objMediaWriterManager)
		{
			objMediaWriterManager.WritingProgress      -=    new MediaWriter.ProgressDelegate (objMediaWriterManager_WritingProgress);
			objMediaWriterManager.WritingCancelled     -=    new EventHandler(objMediaWriterManager_WritingCancelled);
			objMediaWriterManager.OnFileWritten        -=    new MediaWriter.FileWrittenDelegate (objMediaWriterManager_OnFileWritten);
			objMediaWriterManager.OnFileWriteError     -=    new MediaWriter.FileWriteErrorHandler (objMediaWriterManager_OnFileWriteError);
			objMediaWriterManager.OnWritingStateChanged-=    new MediaWriter.ProcessStateChangedHandler (objMediaWriterManager_OnWritingStateChanged);
			
			try
			{
				objMediaWriterManager.Dispose();
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish (ex);
			}
		}

		private static void DeleteTemporaryFile (string strFilePath)
		{
			try
			{
				if (File.Exists(strFilePath))
				{
					File.Delete(strFilePath);
				}
			}
			catch (DirectoryNotFoundException)
			{
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch(Exception)
			{
			}
		}

		private static void DeleteTemporaryDirectory (string strDirectoryPath)
		{
			try
			{
				if (Directory.Exists(strDirectoryPath))
				{
					Directory.Delete(strDirectoryPath, true);
				}
			}
			catch (DirectoryNotFoundException)
			{
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch(Exception)
			{
			}
		}

		private void FireOnPreparingStarted(object sender)
		{
			System.EventArgs evtArg                    =    EventArgs.Empty;
			EventHandler objEvtHandler                 =    OnPreparingStarted;
			ProcessDelegate(objEvtHandler, sender, evtArg);

		}

		private void FireOnPreparingFinished (object sender)
		{
			System.EventArgs evtArg                    =	EventArgs.Empty;
			EventHandler objEvtHandler                 =	OnPreparingCompleted;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnCompressionStarted(object sender)
		{
			EventArgs evtArg                           =	EventArgs.Empty;
			EventHandler objEvtHandler                 =	OnCompressionStarted;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnCompressionProgress (object sender, float progress)
		{
			ProcessProgressEventArgs evtArg            =    new ProcessProgressEventArgs(progress);
			MediaWriter.ProgressDelegate objEvtHandler =    OnCompressionProgress;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnCompressionCompleted (object sender)
		{
			EventArgs evtArg                           =    EventArgs.Empty;
			EventHandler objEvtHandler                 =    OnCompressionCompleted;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnFileCompressed(object sender, ArchivalFile objArchivalFile )
		{
			ArchivalFileEventArg evtArg                =    new ArchivalFileEventArg(objArchivalFile);
			FileProcessCompeletedHandler objEvtHAndler =    OnFileCompressed;
			ProcessDelegate(objEvtHAndler, sender, evtArg);
		}

		private static void FireOnEncryptionStarted (object sender)
		{
			EventArgs evtArg                           =    EventArgs.Empty;
			EventHandler objEvtHandler                 =    OnEncryptionStarted;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnFileEncrypted(object sender, ArchivalFile objArchivalFile )
		{
			ArchivalFileEventArg evtArg                =    new ArchivalFileEventArg(objArchivalFile);
			FileProcessCompeletedHandler objEvtHandler =    OnFileEncrypted;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnFileEncryptionStarted(object sender, ArchivalFile objArchivalFile)
		{
			ArchivalFileEventArg evtArg                =    new ArchivalFileEventArg(objArchivalFile);
			FileProcessCompeletedHandler objEvtHandler =    OnFileEncryptionStarted;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnEncrytionProgress (object sender, float progress)
		{
			ProcessProgressEventArgs evtArg            =    new ProcessProgressEventArgs(progress);
			MediaWriter.ProgressDelegate objEvtHandler =    OnEncryptionProgress;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnEncryptionCompleted (object sender)
		{
			EventArgs evtArg                           =    EventArgs.Empty;
			EventHandler objEvtHandler                 =    OnEncryptionCompleted;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnStartArchiving (object sender, string sArchivalJobID)
		{
			ArchivalJobEventArgs evtArg                =    new ArchivalJobEventArgs (sArchivalJobID);
			StartArchivingHandler objEvtHandler        =    OnStartArchiving;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnArchivalSetWritingStarted (object sender, string strArchivalJobID, string strDestinationLocation, long lnSize)
		{
			ArchivalSetEventArgs evtArg                =    new ArchivalSetEventArgs (strArchivalJobID, strDestinationLocation, lnSize, null, null);
			ArchivalSetWriteHandler objEvtHandler      =    OnStartWritingArchivalSet;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnWritingStateChanged(object sender, ArchivingState archivingState)
		{
			Client.PersonalArchivalEngine.BusinessObjects.MediaWriter.ProcessStateEventArgs evtArg      =    new Client.PersonalArchivalEngine.BusinessObjects.MediaWriter.ProcessStateEventArgs (archivingState);
			Client.PersonalArchivalEngine.BusinessObjects.MediaWriter.ProcessStateChangedHandler objEvtHandler    =    OnWritingStateChanged;
			ProcessDelegate (objEvtHandler, sender, evtArg);
		}

		private static void FireOnArchivingProgress(object sender, float progress)
		{
			ProcessProgressEventArgs evtArg            =    new ProcessProgressEventArgs(progress);
			ProcessProgressHandler objEvtHandler       =    OnArchivingProgress;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnFileArchived(object sender, ArchivalFile objArchivalFile)
		{
			ArchivalFileEventArg evtArg                =    new ArchivalFileEventArg(objArchivalFile);
			FileProcessCompletedHandler objEvtHandler  =    OnFileArchived;
			ProcessDelegate (objEvtHandler,sender, evtArg);
			evtArg                                     =    null;
		}

		private static void FireOnCompleteArchiving(object sender, string sArchivalJobID)
		{
			ArchivalJobEventArgs evtArg                =    new ArchivalJobEventArgs (sArchivalJobID);
			CompleteArchivingHandler objEvtHandler     =    OnCompleteArchiving;
			ProcessDelegate (objEvtHandler, sender, evtArg);
		}

		private static void FireOnArchivalSetCompleted(object sender, string strArchivalJobID, ArchivalJobHistory objArchivalJobHistory,
			ArchivalFiles archivalSetFiles)
		{
			ArchivalSetEventArgs evtArg                =    new ArchivalSetEventArgs (strArchivalJobID, null, 0, objArchivalJobHistory, archivalSetFiles);
			ArchivalSetWriteHandler objEvtHandler      =    OnArchivalSetCompleted;
			ProcessDelegate (objEvtHandler, sender, evtArg);
		}

		private static void FireOnCancelArchiving (object sender)
		{
			EventArgs evtArg                           =    EventArgs.Empty;
			EventHandler objEvtHandler                 =    OnCancelArchiving;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnMasterIndexFileMissing (object sender)
		{
			EventArgs evtArg                           =    EventArgs.Empty;
			EventHandler objEvtHandler                 =    OnMasterIndexFileMissing;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void FireOnFileError (object sender, ArchivalFile objArchivalFile, ArchivingState archivingState, Exception exCause)
		{
			ArchivalFileErrorEventArg evtArg           =    new ArchivalFileErrorEventArg(objArchivalFile, archivingState, exCause);
			FileErrorHandler objEvtHandler             =    OnFileError;
			ProcessDelegate(objEvtHandler, sender, evtArg);
		}

		private static void ProcessDelegate(System.Delegate objDelegate, params object[] args)
		{
			if(objDelegate != null)
			{
				Delegate[] delegates                   =    null;
				delegates                              =    objDelegate.GetInvocationList();
				foreach (Delegate del in delegates)
				{
					InvokeDelegate(del, args);
				}
			}
		}

		private static bool InvokeReturnDelegate(System.Delegate objDelegate, params object[] args)
		{
			object objReturnValue                      =    null;

			// retreive the synchoronous invoke interface
			ISynchronizeInvoke target                  =    objDelegate.Target as ISynchronizeInvoke;
			try
			{
				if(target == null)
				{
					objReturnValue                     =   objDelegate.DynamicInvoke (args);
				}
				// Forms are windows controls and they implement ISynchronousInvoke. Lets
				// check this condition if the class we are tring to invoke a method from
				// implements this interface.
				else if(target.InvokeRequired)
				{
					objReturnValue                     =   target.Invoke (objDelegate, args);
				}
				else
				{
					objReturnValue                     =   objDelegate.DynamicInvoke (args);
				}
			}
			catch (TargetInvocationException tiex)
			{
				ExceptionPublisher.Publish (tiex);
				return false;
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish (ex);
				return false;
			}
			if (objReturnValue != null)
			{
				return (bool) objReturnValue;
			}
			else
			{
				return false;
			}
		}

		private static object InvokeDelegate (System.Delegate del, params object[] args)
		{
			object objReturnValue                      =    null;
			try
			{
				ISynchronizeInvoke target              =    del.Target as ISynchronizeInvoke ;
				if (target != null)
				{
					if(target.InvokeRequired)
					{
						// Since the delegate runs on another thread (worker thread we need to invoke the delegate on the same
						// thread where the ui runs in)
						try
						{
							objReturnValue             =    target.Invoke(del, args);
							return objReturnValue;
						}
						catch (Exception ex)
						{
							ExceptionPublisher.Publish(ex);
							return objReturnValue;
						}
					}
					else
					{
						objReturnValue                 =    del.DynamicInvoke(args);
						return objReturnValue;
					}
				}
				objReturnValue                         =    del.DynamicInvoke (args);
				return objReturnValue;
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish (ex);
			}
			return objReturnValue;
		}

		#region Private Event Handlers

		private void objMediaWriterManager_WritingStopped(object sender, EventArgs evtArg)
		{
		}

		private void objMediaWriterManager_WritingProgress(object sender, ProcessProgressEventArgs evtArg)
		{
			if(this.ShouldContinueArchiving())
			{
				if(evtArg.Progress <= 100)
				{
					FireOnArchivingProgress(this, evtArg.Progress);
				}
			}
			else
			{
				// in normal cases media free operation and containing change will not be caught in here
				// because asyncStop in mediaWriter changes the value	- remains here for any future scenario
				((MediaWriter.MediaWriterManager)sender).StopWriting();
			}
		}

		private void objMediaWriterManager_WritingStared(object sender, EventArgs evtArg)
		{
		}

		private void objMediaWriterManager_OnFileWritten(object sender, MediaWriter.FileWrittenEventArgs evtArg)
		{
			ArchivalFile objArchivalFile;
			string strFilePath						                   =    evtArg.FileName;
			//If a encrypting process was there then the filename will contains the guid
			string strFile                                             =    Path.GetFileNameWithoutExtension(strFilePath);

			objArchivalFile                                            =    objArchivalSetFiles[strFile];

			// To support Compress and Encrypt process
			if(objArchivalFile == null)
			{
				objArchivalFile                                        =    (ArchivalFile)objArchivalSetFiles["ClientLocation", evtArg.FileName];
			}
			else
			{
				DeleteTemporaryFile(strFilePath);
			}

			if (objArchivalFile != null)
			{
				objArchivalFile.LastArchivedLocation                   =    evtArg.ArchivalLocation;
				FireOnFileArchived(this, objArchivalFile);
			}
			else
			{
				DeleteTemporaryFile(strFilePath);
			}
		}

		private void objMediaWriterManager_OnFileWriteError(object sender, ArchivalFileWriteErrorEventArg evtArg)
		{
			string strFilename                        =    evtArg.ArchivalFileName;
			Exception exFileError                     =    evtArg.Error;

			LogError (exFileError, "ArchivalManager, WritingFile");
			PerformFileErrorOperation(strFilename, ArchivingState.Writing, exFileError);
		}

		private void objMediaWriterManager_OnWritingStateChanged(object sender, Client.PersonalArchivalEngine.BusinessObjects.MediaWriter.ProcessStateEventArgs evtArg)
		{
			FireOnWritingStateChanged(this, evtArg.ProcessState);
		}

		private void objMediaWriterManager_WritingCancelled(object sender, EventArgs e)
		{
			// Close all open files etc. to enable cleanup by application
			this.objArchivalSetFiles.Clear();
			FireOnCancelArchiving (this);
		}

		private void objCompressionArchive_OnArchiveCompressionComplete(ICompressionArchive sender, CompressionStatusEventArgs state)
		{
			if(ShouldContinueArchiving() && (state.ArchiveState == ArchiveState.MediaFull)
				&& state.SpaceLeft > 1048576)
			{
				Hashtable htArchivalSetFiles               =   PrepareFilesForArchivalSet (state.SpaceLeft, false, true);
				IEnumerator objEnum                        =    null;
				ArchivalFile objArchivalFile               =    null;
				string strFilePathToDelete                 =    String.Empty;

				// Remove the attribute list
				if(htArchivalSetFiles.Count > 0)
				{
					Hashtable htTemp                       =   sender.CompressFiles (htArchivalSetFiles);
					objEnum                                =   htTemp.Keys.GetEnumerator();

					while(objEnum.MoveNext())
					{
						strFilePathToDelete                =   (string) objEnum.Current;
						objArchivalFile                    =   (ArchivalFile) objArchivalSetFiles["ClientLocation", strFilePathToDelete];
						if (objArchivalFile != null)
						{
							objArchivalFiles.Add(objArchivalFile);
							objArchivalSetFiles.Remove(objArchivalFile);
						}
					}
				}
			}
		}

		private void objCompressionArchive_OnArchiveFileCompressed(ICompressionArchive sender, ArchiveFile objArchiveFile)
		{
			ArchivalFile objArchivalFile;
			string strFilePath                      =    objArchiveFile.FileName;
			objArchivalFile                         =    (ArchivalFile) objArchivalSetFiles["ClientLocation", strFilePath];

			if(objArchivalFile != null)
			{
				objArchivalFile.ArchivalSetWriteTime =	dtArchivalTime;
				objArchivalFile.ServerLocation       =	strCurrentArchive;
				objArchivalFile.FileState            =	ArchivalFileState.Archived;

				FireOnFileCompressed(this, objArchivalFile);
			}
		}

		private void objCompressionArchive_OnProgress(object sender, CodeProgress objCodeProgress)
		{
			if(this.ShouldContinueArchiving() == false)
			{
				((ICompressionArchive)sender).StopArchiveCompression();
			}
		}

		private void objCompressionArchive_OnArchiveFileCompressedError(ICompressionArchive sender, ArchiveFileError objArchiveFileError)
		{
			string strFilePath                      =    objArchiveFileError.FileName;
			Exception exFileError                   =    objArchiveFileError.OccuredException;
			LogError (exFileError, "ArchivalManager, OnFileCompressedError");
			if(((Lorneno.Utility.Compression.ZipNewProvider.Zip.ZipException)(exFileError)).ErrorCode.CompareTo("1044") != 0)
			{
				PerformFileErrorOperation(strFilePath, ArchivingState.Compressing, exFileError);
			}
			else
				// file was left out by archive sets not the item!
			{
				// remove the file from the
				ArchivalFile objArchivalFile            =    (ArchivalFile) objArchivalSetFiles["ClientLocation", strFilePath];
				objArchivalSetFiles.Remove(objArchivalFile);
				filesLeftDueToSpaceExceeded.Add(objArchivalFile);
			}
		}

		private void objCompressionArchive_OnArchiveCompressionStop(ICompressionArchive sender, EventArgs e)
		{
			FireOnCancelArchiving(this);
		}

		private void objFileCryptographer_OnChunkEncrypt(object sender, Progress objProgress)
		{
			if(ShouldContinueArchiving() == false)
			{
				((FileCryptographer)sender).StopEncryption();
			}
		}

		private void objFileCryptographer_OnEncryptionStop(FileCryptographer sender, EventArgs args)
		{
			FireOnCancelArchiving(this);
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			objArchivalSetFiles                        =    null;
			errorArchivalFiles                         =    null;
			filesLeftDueToSpaceExceeded                =    null;
			dlgDestinationMediaAccessError             =    null;
			dlgDestinationNotExists                    =    null;
			dlgMediaEraseWarning                       =    null;
			dlgMediaRequirement                        =    null;
			dlgInsertMedia                             =    null;
			dlgGetTempDrive                            =    null;
			dlgShouldCancelArchiving                   =    null;

		}

		#endregion
	}
}
