/*
 * Downloads a batch of stored files from the content service and restores each one to its client
 * location, one file at a time. A public RetrieveNow overload filters the selection into
 * _ToBeRetrievedFiles. BeginRetrieve, Retrieve and the asynchronous RetrieveCallBack then pull
 * each file chunk by chunk into a temporary file, using the open stream's position as the next
 * server offset. EndRetrieve checksums, decrypts, decompresses and copies the file into place and
 * updates the local file list. ContinueRetrieval then advances _CurrentRetrieveCount to the next
 * file or ends the batch. Retrieve, the callback, EndRetrieve and ContinueRetrieval check
 * RetrievalOperationState, so setting it to Stopped makes the chain cancel at its next check, and
 * progress goes out through static events shared by all instances.
 */
using System;
using System.IO;
using System.Collections;
using System.Security.Cryptography;
using System.ComponentModel;


using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Server;
using Lorneno.Utility.Compression;
using Lorneno.Utility.Encryption;



namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// This class will be responsible for LornenoFile retrieval. It can stop the retrieval by calling a method. It also inherits the WebCallManager for calling procedure for 
	/// file retrieval.It will fire the appropriate event during the frieval.
	/// </summary>
    public class RetrievalManager : WebCallManager, IDisposable
    {
        /// <summary>
        /// When true, File.Copy in EndRetrieve replaces an existing file at the client location,
        /// and for a filtered file any existing local record is deleted first; when false,
        /// BeginRetrieve can skip a file already on disk. Every RetrieveNow overload sets it, and
        /// retry batches always pass true.
        /// </summary>
        private bool _IsOverWriableFile = false;
        /// <summary>
        /// Starts true, and only the three-argument RetrieveNow changes it, so the other overloads
        /// run with whatever value the last call left. When false, BeginRetrieve diverts files that
        /// already exist locally into _oFutureOverwritable instead of downloading them.
        /// </summary>
        private bool _IsFutureOverWritable = true;
        /// <summary>
        /// Collects the IDs of files whose chunk request failed with a protocol-violation or
        /// receive-failure exception, so ContinueRetrieval can run them again as a new batch while
        /// the retry list still allows another try.
        /// </summary>
        private RetryList _objRetryList = null;
        /// <summary>
        /// Set once a retry batch has been started; together with _LornenoRequestException it
        /// decides whether the last request error is reported when no further retry is possible.
        /// </summary>
        private bool _HasRetried = false;
        /// <summary>
        /// Variable for holding the total number of retrievable files after excluding reparse Point files.
        /// </summary>
        private int _RetrievableFileCount = 0;
        /// <summary>
        /// Variable for holding the number of retrieved files.
        /// </summary>
        private int _CurrentRetrieveCount = 0;
        /// <summary>
        /// Variable for holding the files to be retrieved.
        /// </summary>
        private ArrayList _ToBeRetrievedFiles;
        /// <summary>
        /// Variable for holding the configuration data.
        /// </summary>
        private ConfigurationManager objConfigMgr;
        /// <summary>
        /// Variable for holding the LornenoFiles data.
        /// </summary>
        private LornenoListManager objALM;
        /// <summary>
        /// The length of the chunk to be recieved from server.
        /// </summary>
        private long buffer_len;
        /// <summary>
        /// The File Stream object used for writing the chunk to disk.
        /// </summary>
        private FileStream fs;
        /// <summary>
        /// Variable for holding the state of the retrieval operation.
        /// </summary>
        private RetrievalState _retrievalState;
        /// <summary>
        /// LornenoException
        /// </summary>
        private Exception _LornenoRequestException = null;
        /// <summary>
        /// File Future Overwritable
        /// </summary>
        private LornenoFilesEx _oFutureOverwritable = null;
        /// <summary>
        /// LornenoFiles deleted in server while retrieving
        /// </summary>
        private LornenoFilesEx _ServerDeletedFiles = null;
        /// <summary>
        /// Service Agent
        /// </summary>
        private ContentManagementServiceAgent objServiceAgent;
        /// <summary>
        /// Exception object to hold the lorneno errors and warnings
        /// </summary>
        public Stack _RetrievalErrors;
        /// <summary>
        /// Public like _RetrievalErrors, and GetWarnings returns this same instance rather than a
        /// copy.
        /// </summary>
        public Stack _RetrievalWarnings;
        /// <summary>
        /// variable to holding the files to be restored.
        /// </summary>
        private LornenoFilesEx objFutureOverWritableFiles;
        /// <summary>
        /// Variables needed for retrieval progress
        /// </summary>
        private long _TotalDataToRetrieve=0;
        /// <summary>
        /// Sum of the original Size of each file fully restored by EndRetrieve, compared with
        /// _TotalDataToRetrieve for progress; Reset touches neither, so both keep growing over
        /// every batch run on this instance.
        /// </summary>
        private long _DataRetrieved = 0;
        /// <summary>
        /// Counts only files that pass ValidateLornenoFiles, while _TotalDataToRetrieve adds the
        /// size of every selected file.
        /// </summary>
        private int _FilesToRetrieve = 0;
        /// <summary>
        /// Incremented only at the end of a successful EndRetrieve, after the copy and list
        /// updates; skipped or failed files never count.
        /// </summary>
        private int _FilesRetrieved = 0;
        /// <summary>
        /// Synchronizer
        /// </summary>
        private Synchronizer objSynchronizer;
        /// <summary>
        /// The following events handles are added for providing information during Retrieval.
        /// </summary>
        public static event StaticEventHandler OnCompleteRetrieval;
        /// <summary>
        /// Raised when a batch ends early because the state was Stopped at a check, including after
        /// ContinueRetrieval has started a retry batch, and also when decryption fails with a
        /// non-cryptographic exception.
        /// </summary>
        public static event StaticEventHandler OnCancelRetrieval;
        /// <summary>
        /// Raised when the batch halts on a lost connection, an unrecoverable server error, a full
        /// disk or an exception in the callback, and when EndRetrieve finds the Stopped state.
        /// </summary>
        public static event StaticEventHandler OnStop;
        /// <summary>
        /// Raised once per downloaded file, just before its temporary stream is opened; files
        /// skipped by BeginRetrieve never raise it.
        /// </summary>
        public static event RetrieveHandler OnBeginRetrieve;
        /// <summary>
        /// Raised after each chunk is written to the temporary file, with the file being retrieved
        /// as the argument.
        /// </summary>
        public static event RetrieveHandler OnRetrieveProgress;
        /// <summary>
        /// Raised after decryption and decompression succeed but before the file is copied to its
        /// client location.
        /// </summary>
        public static event RetrieveHandler OnEndRetrieve;

        /// <summary>
        /// Raised by EndRetrieve just before the decrypted file is decompressed.
        /// </summary>
        public static event EventHandler OnCompressionStarted;
        public static event EventHandler OnCompressionStopped;
        public static event EventHandler OnCompressionCompleted;
        /// <summary>
        /// Carries a percentage computed in objCompressionAgent_DeCompressionOnProgress against the
        /// file's original size.
        /// </summary>
        public static event ProgressDelegate OnCompressionProgress;
        /// <summary>
        /// Raised after a file decompresses successfully, before OnEndRetrieve.
        /// </summary>
        public static event FileProcessCompletedHandler OnFileCompressed;
        /// <summary>
        /// Raised when decompression throws a DeCompressionException or CompressionException; the
        /// batch then moves on to the next file.
        /// </summary>
        public static event ProcessErrorHandler OnCompressionError;

        /// <summary>
        /// Property to handle the RetrievalState
        /// </summary>
        public RetrievalState RetrievalOperationState
        {
            get
            {
                return _retrievalState;
            }
            set
            {
                // Only writes take the lock; the reads in Retrieve, the callback and
                // ContinueRetrieval do not, so a Stopped written from another thread takes effect
                // at the next check, not mid-step.
                lock (this)
                {
                    _retrievalState = value;
                }
            }
        }
        /// <summary>
        /// Property to get all LornenoFiles future overwritable 
        /// </summary>
        public  LornenoFilesEx FutureOverwritableFiles
        {
            get
            {
                // Returns the live collection that BeginRetrieve adds skipped files to; nothing in
                // this class clears it, so it keeps files from every batch run on this instance.
                return _oFutureOverwritable;
            }
        }
        /// <summary>
        /// Current System Drives 
        /// </summary>
        private Hashtable _htSystemDrives = null;
        /// <summary>
        /// Files being decompressed
        /// </summary>
        private Hashtable htFilesToDecompress = null;
        /// <summary>
        /// Excluded watch locations
        /// </summary>
        private ConfigWatchLocation[] arrConfigWatchLocations = null;
        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public RetrievalManager()
        {
            // buffer_len is not set here but by Reset, so the chunk size is read from
            // configuration again at the start of each batch.
            Initialize();
            
        }

        #region Private Methods
        /// <summary>
        /// Method for initializing the class variable.
        /// </summary>
        private void Initialize()
        {
            _ToBeRetrievedFiles = new System.Collections.ArrayList();
            // The configuration and file-list managers come from factory methods and are kept for
            // the instance's lifetime; the file list created above is replaced by Reset at the
            // start of each batch.
            objConfigMgr = ConfigurationManager.CreateConfiguration();
            objALM = LornenoListManager.CreateLornenoListManager();

            _RetrievalErrors = new System.Collections.Stack();
            _RetrievalWarnings = new System.Collections.Stack();
            _objRetryList = new RetryList();
            objFutureOverWritableFiles = new LornenoFilesEx();
            _oFutureOverwritable = new LornenoFilesEx();
            _ServerDeletedFiles = new LornenoFilesEx();
            // Starts empty; LoadDriveInfo fills it, and IsVaildDrive treats any key that is not
            // present as not a drive root.
            _htSystemDrives = new Hashtable();

        }
        /// <summary>
        /// Loads all System drives information
        /// </summary>
        private void LoadDriveInfo()
        {
            // Keys are lower-cased drive names mapping to the name as returned, so IsVaildDrive
            // can match regardless of case; local drives go in first, and a network drive with the
            // same lower-cased name replaces that entry.
            ArrayList drives = Lorneno.Common.DriveManagement.GetAllDrives(Lorneno.Common.DriveType.Local);
            foreach (string str in drives)
            {
                _htSystemDrives[str.ToLower()] = str;
            }
            ArrayList drives1 = Lorneno.Common.DriveManagement.GetAllDrives(Lorneno.Common.DriveType.Network);
            foreach (string str in drives1)
            {
                _htSystemDrives[str.ToLower()] = str;
            }
        }
        /// <summary>
        /// Resets the member variables.
        /// </summary>
        private void Reset()
        {
            // Clears the per-batch counters and file list; progress totals such as
            // _TotalDataToRetrieve and _FilesToRetrieve are not touched here and keep
            // accumulating.
            _RetrievableFileCount = 0;
            _CurrentRetrieveCount = 0;
            _ToBeRetrievedFiles = new System.Collections.ArrayList();
            // Retrieve may shrink buffer_len for a small or nearly finished file, and the callback
            // restores it to this configured size after every chunk.
            buffer_len = objConfigMgr.GetRetrievalConfiguration().RetrievalChunkSize;
        }

        /// <summary>
        /// Method for setting the Retrievable files out of selected file list.
        /// </summary>
        /// <param name="arrAF"></param>
        private void SetRetrievableFiles(LornenoFile[] arrAF)
        {
            // Example: sizes 10, 20 and 30 where the second has an empty ClientLocation add 60 to
            // _TotalDataToRetrieve and 2 to _FilesToRetrieve, and leave _RetrievableFileCount at
            // 2, because the size is added before validation.
            Reset();
            for (int i = 0; i < arrAF.Length; i++)
            {
                LornenoFile objAF = arrAF[i];
                _TotalDataToRetrieve+= objAF.Size;
                if (ValidateLornenoFiles(objAF))
                {
                    objAF.MemberID = objConfigMgr.GetMemberShipConfiguration().MemberID;
                    _ToBeRetrievedFiles.Add(objAF);
                    _FilesToRetrieve++;
                }
            }
            // This count, not the input length, bounds ContinueRetrieval, and
            // _CurrentRetrieveCount indexes into this filtered list.
            _RetrievableFileCount = _ToBeRetrievedFiles.Count;
            arrAF = null;
        }
        /// <summary>
        /// Validates the given Lorneno File object
        /// </summary>
        /// <param name="objAF"></param>
        /// <returns></returns>
        private bool ValidateLornenoFiles(LornenoFile objAF)
        {
            // A file is retrievable only when it has a non-empty client location and its ID is not
            // the empty string.
            if ((objAF.ClientLocation != null) && (objAF.ClientLocation != "") && (objAF.LornenoFileID != ""))
                return true;
            else
                return false;

        }
        #endregion

        #region Retrieval method
		/// <summary>
		/// This method will retrieve the given filelist
		/// </summary>
		/// <param name="objAFs">The file list to be retrieved.</param>
		/// <param name="IsOverWritableFile">This variable indicates whether the file overwritable or not.</param>
        public void RetrieveNow(LornenoFilesEx objAFs, bool IsOverWritableFile)
        {
            // Unlike the three-argument overload, this one sets Started before filtering; the
            // array overload then leaves the single-file RetrieveNow to set Started again, or sets
            // Stopped for an empty selection.
            _CurrentRetrieveCount = 0;
            _IsOverWriableFile = IsOverWritableFile;
            LornenoFile[] arrAF = new LornenoFile[objAFs.Count];
            objAFs.CopyTo(arrAF, 0);
            RetrievalOperationState = RetrievalState.Started;
            RetrieveNow(arrAF, _IsOverWriableFile);

        }

        /// <summary>
        /// Same as the two-argument overload but also sets _IsFutureOverWritable, which persists
        /// for later calls that do not pass it; it does not set Started itself, leaving that to the
        /// single-file RetrieveNow.
        /// </summary>
        public void RetrieveNow(LornenoFilesEx objAFs, bool IsOverWriatbleFile, bool IsFutureOverwritable)
        {
            _CurrentRetrieveCount = 0;
            _IsOverWriableFile = IsOverWriatbleFile;
            _IsFutureOverWritable = IsFutureOverwritable;
            LornenoFile[] arrAF = new LornenoFile[objAFs.Count];
            objAFs.CopyTo(arrAF, 0);
            RetrieveNow(arrAF, _IsOverWriableFile);
        }


		/// <summary>
		/// This method will retrieve the given file list in an array. This method will read each object in the array and call the RetrieveNow(LornenoFile objAF) method for retrieving
		///the file dat from the server.
		/// </summary>
		/// <param name="arrAF">Array of selected files</param>
		/// <param name="IsOverWriatbleFile">This variable indicates whether the file overwritable or not.
		/// If it is true,Files will always overwrite with the latest version
		/// If it false , files will always do not overwrite with the the latest version.
		/// In that case , it will create a file copy appending no with the original file with in the 
		/// same client location.
		/// </param>
		public void RetrieveNow(LornenoFile [] arrAF, bool IsOverWriatbleFile)
		{
            // Entry point for every batch, including retry batches from ContinueRetrieval. Only
            // the first file is started here; each later file is started by ContinueRetrieval once
            // the previous one finishes or is skipped, so the rest of the batch runs through
            // callbacks.
            _CurrentRetrieveCount = 0;
            _IsOverWriableFile = IsOverWriatbleFile;
            SetRetrievableFiles(arrAF);
            if (_RetrievableFileCount != 0)
            {
                // The batch always begins at index 0, matching _CurrentRetrieveCount as reset
                // above.
                LornenoFile objAF = (LornenoFile)_ToBeRetrievedFiles[0];
                RetrieveNow(objAF);
            }
            else
            {
                // An empty selection, or one where every file fails ValidateLornenoFiles, ends at
                // once as a completed batch rather than a cancelled one.
                RetrievalOperationState = RetrievalState.Stopped;
                FireOnCompleteRetrieval();    
            }


		}

		/// <summary>
		/// This method will start off the retrieval process.
		/// It will set the Retrieval state to ARBUSRETRIEVALSTATE_STARTED and write as as zero 
		/// byte file to the folder where the file is to be retrieved. This is because when
		/// the retrieval is stoped in the middle of the process , it will check whether the
		/// 0 byte size file exists or not. If exists , it will delete the file.
		/// It will fire OnBeginRetrieve event passing the Current LornenoFile object.
		/// Finally it will call the retrieval method.
		/// </summary>
		/// <param name="objAF"></param>
		private void RetrieveNow(LornenoFile objAF)
		{
            // Setting Started here also clears a Stopped left over from an earlier batch, which
            // lets a retry batch started from ContinueRetrieval run.
            RetrievalOperationState = RetrievalState.Started;
            BeginRetrieve(objAF);

		}

        private void BeginRetrieve(LornenoFile objAF)
		{
            // With future overwriting off, a file is recorded in _oFutureOverwritable and skipped
            // if the local list has an Active record for its path, or if no record exists but a
            // file is on disk and overwriting is off. A file on disk whose record is not Active is
            // still downloaded.
            if (!_IsFutureOverWritable)
            {
                LornenoFile oLocal = this.objALM.GetLornenoFileByPath(objAF.ClientLocation);
                if ((oLocal != null) && (oLocal.FileState == LornenoFileState.Active))
                {
                    this._oFutureOverwritable.Add(objAF);
                    ContinueRetrieval();
                    return;
                }
                else if ((oLocal == null) && (System.IO.File.Exists(objAF.ClientLocation)) && (!_IsOverWriableFile))
                {
                    this._oFutureOverwritable.Add(objAF);
                    ContinueRetrieval();
                    return;

                }
            }
            
		    try
		    {
                // The temporary download file is created empty before the stream opens; an
                // UnauthorizedAccessException stops the whole batch, while an IOException only
                // skips this file.
                FileHelper.CreateZeroByteFile(Helper.GetRetrievedFilePath(objAF.LornenoFileID));
		    }
            catch (UnauthorizedAccessException ex)
            {
                ExceptionPublisher.Publish(ex);
                string sMessage = string.Format("Error occured while retrieval while {0}.", "BeginRetrive");
                sMessage += string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}", objAF.Name, objAF.Size, objAF.ClientLocation);
                FireOnError(ex);
                RetrievalOperationState = RetrievalState.Stopped;
                _ToBeRetrievedFiles.Clear();
                if (OnStop != null)
                    FireOnStop();
                return;

            }
            catch (IOException ex)
            {
                ExceptionPublisher.Publish(ex);
                string sMessage = string.Format("Error occured while retrieval while {0}.", "BeginRetrive");
                sMessage += string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}", objAF.Name, objAF.Size, objAF.ClientLocation);
                Exception ex1 = new Exception(sMessage, ex);
                ExceptionPublisher.Publish(ex1);
                ContinueRetrieval();
                return;
            }  
		    if (OnBeginRetrieve!=null)
            FireOnBeginRetrieve( objAF);
        // Append mode puts the stream at the end of the temporary file, and Retrieve uses
        // fs.Position as the offset of the next chunk, so the bytes already written decide where
        // the download continues.
        fs = new FileStream(Helper.GetRetrievedFilePath(objAF.LornenoFileID),FileMode.Append,FileAccess.Write);  
			Retrieve(objAF);
			return;
		}

		/// <summary>
		/// This method will begin the actual retrieval of the file from the server. It will 
		/// send the request to the server with the appropriate chunk size and start and end offset
		/// </summary>
		/// <param name="objAF"></param>
		private void Retrieve(LornenoFile objAF)
		{
			// RenderedSize, not Size, is the length being downloaded here; EndRetrieve later
			// overwrites it with the length actually received.
			Lorneno.Server.ContentManagementService.LornenoFile _objAF=Convert.ToWebLornenoFile(objAF);
            // Example: with a chunk size of 100000 and RenderedSize 250000, requests go out at
            // offsets 0, 100000 and 200000 with lengths 100000, 100000 and 50000; at offset 250000
            // nothing remains and EndRetrieve runs. A RenderedSize of 0 goes straight to
            // EndRetrieve.
            if (objAF.RenderedSize < buffer_len)
				buffer_len = objAF.RenderedSize;
            if (RetrievalOperationState !=RetrievalState.Stopped)
			{
                if (objAF.RenderedSize - fs.Position > 0)
				{
                    if (objAF.RenderedSize - fs.Position <= buffer_len)
                        buffer_len = objAF.RenderedSize - fs.Position;

                    objServiceAgent = this.CreateServiceAgent();
                    // A new service agent is made for every chunk. System.Convert.ToInt32 throws
                    // OverflowException for a length outside the Int32 range, so the configured
                    // chunk size must fit in an int. The reply arrives in RetrieveCallBack.
                    objServiceAgent.BeginGetContent(_objAF, fs.Position, System.Convert.ToInt32(buffer_len), new ContentCallbackDelegate(RetrieveCallBack));
				}
				else
				{
                    EndRetrieve(objAF);
				}	
			}
			else
			{
                // A Stopped state found between chunks discards the partial download and the rest
                // of the batch and raises OnCancelRetrieval.
                CloseFileStream();
                DeleteRetrievedFile(Helper.GetRetrievedFilePath(objAF.LornenoFileID));
                _ToBeRetrievedFiles.Clear();
                if (OnCancelRetrieval != null)
				FireOnCancelRetrieval();
			}
		}


        /// <summary>
        /// Runs after each chunk request completes. Every lookup here uses _CurrentRetrieveCount,
        /// so that index must not change while a request is outstanding.
        /// </summary>
        private void RetrieveCallBack(Lorneno.Server.ContentManagementService.Chunk objChunk, AsyncResult ar)
        {
            try
            {

                LornenoFile objAF = null;
                // A null chunk means the request failed; the partial download is closed and
                // deleted before the failure is handled.
                if (objChunk == null)
                {
                    objAF = (LornenoFile)_ToBeRetrievedFiles[_CurrentRetrieveCount];
                    CloseFileStream();
                    DeleteRetrievedFile(Helper.GetRetrievedFilePath(objAF.LornenoFileID));
                    // GetType equality matches only the exact WebAccessException type, not
                    // subclasses. A lost connection stops the batch without retrying; other
                    // failures with a null chunk fall through to the CanContinue check below.
                    if(ar.Exception.GetType()== typeof(WebAccessException) || IsRecieveFailure(ar.Exception))
                    {
                        ConnectionManager.PublishServerDisconnection();
                        
                        DisposeServiceAgent();
                        RetrievalOperationState = RetrievalState.Stopped;
                        if (OnStop != null)
                            FireOnStop();
                        return;
                    }
                }
                objAF = null;
                // CanContinue comes from the WebCallManager base and decides whether the result
                // can be used; when it cannot, the error type chooses between retrying this file,
                // skipping it or stopping the batch.
                if (!CanContinue(ar))
                {
                    objAF = (LornenoFile)_ToBeRetrievedFiles[_CurrentRetrieveCount];
                    DeleteRetrievedFile(Helper.GetRetrievedFilePath(objAF.LornenoFileID));
                    // Protocol violations and receive failures are handled as retryable: the ID
                    // goes to _objRetryList, the exception is kept for a final report, and the
                    // batch moves to the next file. A receive failure with a null chunk has
                    // already stopped the batch above, so only one arriving with a chunk reaches
                    // here.
                    if (IsProtocolViolation(ar.Exception) || IsRecieveFailure(ar.Exception))
                    {//Retry

                        LornenoFile objFileToRetry = (LornenoFile)_ToBeRetrievedFiles[_CurrentRetrieveCount];
                        string sMessage1 = string.Format("Error occured in the retrieving data from lorneno server in method {0}", "Retrieve");
                        _LornenoRequestException = ar.Exception;
                        Exception ex = new Exception(sMessage1, _LornenoRequestException);
                        ExceptionPublisher.Publish(ex);
                        _objRetryList.AddEntry(objFileToRetry.LornenoFileID);
                        CloseFileStream();
                        DeleteRetrievedFile(Helper.GetRetrievedFilePath(objFileToRetry.LornenoFileID));
                        objFileToRetry = null;
                        this.DisposeServiceAgent();
                        ContinueRetrieval();
                        return;

                    }
                    this.CloseFileStream();
                    LornenoServerException lornenoServerEx = ar.Exception as LornenoServerException;
                    string sMessage = string.Format("Error occured in the retrieving data from lorneno server in method {0}", "Retrieve");
                    if (lornenoServerEx != null)
                    {
                        ExceptionPublisher.Publish(lornenoServerEx);
                        this.DisposeServiceAgent();
                        // A server exception with this error code adds the file to
                        // _ServerDeletedFiles, which GetServerDeletedFiles exposes, and the batch
                        // continues. Any other server error, or a non-server exception, stops the
                        // batch below.
                        if (lornenoServerEx.ErrorCode == "CNTNTSVC4")
                        {
                            this._ServerDeletedFiles.Add(objAF);
                            objAF = null;
                            this.ContinueRetrieval();
                            return;
                        }
                        else
                            objAF = null;
                    }
                    else
                    {
                        Exception ex = new Exception(sMessage);
                        ExceptionPublisher.Publish(ex);
                    }
               
                    // Only the exact WebAccessException type also announces a server disconnection
                    // before the stop.
                    if (ar.Exception.GetType() == typeof(WebAccessException))
                    {
                        ConnectionManager.PublishServerDisconnection();
                    }
                    objAF = null;
                    this.DisposeServiceAgent();
                    // Clearing the list and setting Stopped ends the batch; ContinueRetrieval is
                    // not called on this path.
                    _ToBeRetrievedFiles.Clear();
                    RetrievalOperationState = RetrievalState.Stopped;
                    if (OnStop != null)
                    FireOnStop();
                    return;
                }
                byte[] arrChunkData = objChunk.Data;
                ConfigRetrieval objConfigRetrieval = objConfigMgr.GetRetrievalConfiguration();
                // Retrieve may have reduced buffer_len for the last piece of a file, so it is
                // restored from configuration before the next request.
                buffer_len = objConfigRetrieval.RetrievalChunkSize;
                try
                {
                    // If the list no longer holds an entry at the current index, the indexer
                    // throws and the batch stops with an error.
                    objAF = (LornenoFile)_ToBeRetrievedFiles[_CurrentRetrieveCount];
                }
                catch (Exception ex)
                {
                    ExceptionPublisher.Publish(ex);
                    CloseFileStream();
                    FireOnError(ex);
                    RetrievalOperationState = RetrievalState.Stopped;
                    if (OnStop != null)
                        FireOnStop();
                    return;
                }
                if (RetrievalOperationState != RetrievalState.Stopped)
                {
                    // Writing advances fs.Position by the chunk length, which is the offset
                    // Retrieve asks for next; the callback and Retrieve alternate like this until
                    // the file is complete.
                    fs.Write(arrChunkData, 0, arrChunkData.Length);
                    if (OnRetrieveProgress != null)
                        FireOnRetrieveProgress(objAF);
                    Retrieve(objAF);
                }
                else
                {
                    // Same cancel steps as in Retrieve: the partial download is removed, the batch
                    // dropped and OnCancelRetrieval raised.
                    CloseFileStream();
                    DeleteRetrievedFile(Helper.GetRetrievedFilePath(objAF.LornenoFileID));
                    _ToBeRetrievedFiles.Clear();
                    if (OnCancelRetrieval != null)
                        FireOnCancelRetrieval();
                    return;
                }
            }
            catch (Exception ex)
            {
                 // No caller waits on this callback, so any exception is published and reported
                 // here, and it stops the batch.
                 ExceptionPublisher.Publish(ex);
               Console.WriteLine(ex.Message);
                CloseFileStream();
                FireOnError(ex);
                RetrievalOperationState = RetrievalState.Stopped;
                if (OnStop != null)
                    FireOnStop();
            }
                
        }

		/// <summary>
		/// This method will end the retrieval for the current file. It will first close the file 
        /// stream and check whether the operation is still valid.
        /// If the operation is cancelled by the user, it will delete the retrieved file and fire the 
        /// OnStop event 
        /// If the operation is validity intact, it will fire OnEndRetrieve event for the current 
        /// file being retrieved and invoke the ContinueRetrieval method.
		/// </summary>
		private void EndRetrieve(LornenoFile objAF)
		{
            // Called from Retrieve once fs.Position reaches RenderedSize. The file then moves
            // through three working paths named by its ID: the download path, a decrypted copy
            // under the encrypted location and a decompressed copy under the compressed location,
            // each deleted once the next stage has used it.
            CloseFileStream();
            string sLornenoFileID = objAF.LornenoFileID;
            Helper.CreateEncryptionLocation();
            string retrievedFilePath = Helper.GetRetrievedFilePath(sLornenoFileID);
            string cryptedLocation = Path.Combine(Helper.GetEncryptedLocation(), sLornenoFileID);
            string compressedLocation = Path.Combine(Helper.GetCompressedLocation(), sLornenoFileID);

            FileInfo fiRetrievedFile = new FileInfo(retrievedFilePath);

            // RenderedSize becomes the length actually downloaded; reading Length also fills the
            // FileInfo's cached data, which supplies the Created time later.
            objAF.RenderedSize = fiRetrievedFile.Length;
            
            uint crc_internal32=0;
            CRC32 objCRC = new CRC32();
            try
            {
                using (FileStream fs1 = new FileStream(retrievedFilePath, FileMode.Open, FileAccess.Read))
                {
                    // The CRC32 of the downloaded bytes is stored as a decimal string in
                    // RenderedChecksum; if the file cannot be read, the file is skipped and the
                    // batch moves on.
                    crc_internal32 = objCRC.GetCrc32(fs1);
                    objAF.RenderedChecksum = crc_internal32.ToString();
                }
            }
            catch (System.Exception ex)
            {
                ExceptionPublisher.Publish(ex);
                FireOnError(ex);
                ContinueRetrieval();
                return;
            }
            
            string hex = string.Format ("{0:X8}", crc_internal32);
            string sProvider = objConfigMgr.GetEncryptionProviderConfiguration().ProviderName;
            // htFilesToDecompress holds only the current file, keyed by client location, so the
            // progress handler can find the size to measure against; clearing it first keeps Add
            // from meeting a duplicate key.
            if(htFilesToDecompress == null)
            {
                htFilesToDecompress = new Hashtable();
            }
            htFilesToDecompress.Clear();
            htFilesToDecompress.Add(objAF.ClientLocation, objAF);
            // A Stopped state here discards the download and raises OnStop without calling
            // ContinueRetrieval, so the batch ends.
            if (RetrievalOperationState == RetrievalState.Stopped)//if user opted to stop the retrieval process
            {
                DeleteRetrievedFile(retrievedFilePath);
                 FireOnStop();
                return;
            }
            #region Encryption

            
            FileCryptographer objCrypto = new FileCryptographer();
            {
            try
            {
                // Decrypts with the configured provider into cryptedLocation. A
                // CryptographicException skips this file, but any other exception raises
                // OnCancelRetrieval and ends the batch; the finally deletes the download in every
                // case.
                objCrypto.CreateCryptographer(sProvider);
                objCrypto.DecryptFile(retrievedFilePath, cryptedLocation);
            }
            catch (System.Security.Cryptography.CryptographicException cex)
            {
                ExceptionPublisher.Publish(cex);
                DeleteRetrievedFile(retrievedFilePath);
                DeleteEncryptedFile(cryptedLocation);
                FireOnError(cex);
                ContinueRetrieval();
                return;
            }
            catch(Exception ex)
            {
                ExceptionPublisher.Publish(ex);
                DeleteRetrievedFile(retrievedFilePath);
                DeleteEncryptedFile(cryptedLocation);
                FireOnError(ex);
                    FireOnCancelRetrieval();
                return;
            }
            finally
            {
                DeleteRetrievedFile(retrievedFilePath);
            }
            }

            // A stop requested during decryption ends the batch here, before decompression.
            if (RetrievalOperationState == RetrievalState.Stopped)
            {
                    FireOnStop();
                return;

            }
            #endregion 

            #region DeCompression
            string sCompressionProvider = objConfigMgr.GetCompressionProviderConfiguration().ProviderName;
            try
            {
                // Handlers are attached before DeCompressFile so that progress and errors during
                // the call reach this class. Exception types other than the two caught below
                // propagate out of EndRetrieve after the finally has run.
                CompressionAgent objCompressAgent = new CompressionAgent(sCompressionProvider);
                FireOnCompressionStarted(this, null);
                objCompressAgent.DeCompressionOnError += new CompressionAgent.ProgressBar(objCompressAgent_DeCompressionOnError);
                objCompressAgent.DeCompressionOnProgress += new CompressionAgent.ProgressBar(objCompressionAgent_DeCompressionOnProgress);
                objCompressAgent.DeCompressFile(cryptedLocation, compressedLocation);
            }
            catch (DeCompressionException ex)
            {
                ExceptionPublisher.Publish(ex);
                DeleteEncryptedFile(cryptedLocation);
                DeleteDeCompressed(compressedLocation);
                FireOnCompressionError(this, new ProcessErrorEventArgs(ex));
                ContinueRetrieval();
                return;
            }
            catch (CompressionException ex)
            {
                ExceptionPublisher.Publish(ex);
                DeleteEncryptedFile(cryptedLocation);
                DeleteDeCompressed(compressedLocation);
                FireOnCompressionError(this, new ProcessErrorEventArgs(ex));
                ContinueRetrieval();
                return;
            }
            finally
            {
                // Deletes the decrypted intermediate whether or not decompression succeeded;
                // DeleteDeCompressed only deletes the path it is given.
                DeleteDeCompressed(cryptedLocation);
            }
            FireOnFileCompressed(this, new LornenoFileEventArgs(objAF));

            #endregion
            // OnEndRetrieve is raised before the file reaches its client location, so a later copy
            // failure can still skip a file whose end handlers have already seen.
            FireOnEndRetrieve(objAF);

            #region File Restoration
            try
            {
                string strExtension = Path.GetExtension(objAF.ClientLocation);
                // Only files whose extension is in the configured filter list get their local list
                // entries added, removed or updated; other files are only synchronized and copied.
                bool IsFilteredFile = IsPersistedFilter(strExtension);
                objAF.FileState = LornenoFileState.Active;
                if (IsFilteredFile)
                {
                    // With overwriting on, an existing local record for the same path is deleted
                    // first so the retrieved entry takes its place.
                    if (_IsOverWriableFile)
                    {
                        LornenoFile oLocal = this.objALM.GetLornenoFileByPath(objAF.ClientLocation);
                        if (oLocal != null)
                            this.objALM.DeleteLornenoFileWhileRetrieval(oLocal);
                    }
                    LornenoFile objAF1 = (LornenoFile)objAF.Clone();
                    // The clone takes its timestamps from the decompressed copy, because the file
                    // at the client location has not been written yet.
                    SetFileInfoEntries(objAF1, compressedLocation);
                    // Reads as (Reserved4 equals "false") or (path lies under an excluded watch
                    // location); in either case the entry is removed from the retrieved files
                    // instead of added.
                    if ((objAF1.Reserved4 != null) && (objAF1.Reserved4 == "false") || (IsExcludedWatchedFile(objAF1)))
                    {
                        this.objALM.RemoveRetrievedFile(objAF1);
                    }
                    else
                    {
                        this.objALM.AddRetrievedLornenoFile(objAF1);
                    }
                    objAF1 = null;
                }

                try
                {
                    FileInfo fiTemp = new FileInfo(compressedLocation);
                    LornenoFile objClone = (LornenoFile)objAF.Clone();
                    // Created comes from fiRetrievedFile, whose values were cached when its Length
                    // was read, so it still holds after the download file was deleted.
                    // Synchronization errors are only published and do not stop the restore.
                    objClone.Created = fiRetrievedFile.CreationTime.ToUniversalTime();
                    Synchronizer objFileSynchronizer = Synchronizer.CreateSynchronizer();
                    LornenoFilesEx oFiles = new LornenoFilesEx();
                    oFiles.Add( objClone);
                    objFileSynchronizer.SynchronizeServer(oFiles);
                    objClone = null;
                    
                }
                catch (Exception ex)
                {
                    ExceptionPublisher.Publish(ex);
                }


                // An existing target is made writable before the copy, so a read-only file does
                // not block overwriting.
                FileHelper.ChangeFileAttributesToWritable(objAF.ClientLocation);
                string dir = Path.GetDirectoryName(objAF.ClientLocation);
                // Directory creation is skipped for a known drive root and otherwise makes any
                // missing folders; CreateDirectory does nothing when the folder already exists.
                if (!IsVaildDrive(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                try
                {
                    // With overwrite false, an existing target makes File.Copy throw IOException,
                    // which the catch below turns into a skip after DeleteLornenoFile is called
                    // for the file.
                    File.Copy(compressedLocation, objAF.ClientLocation, _IsOverWriableFile);
                }
                catch (IOException ex)
                {
                    DeleteDeCompressed(compressedLocation);
                    objALM.DeleteLornenoFile(objAF);
                    string sMessage = "Error occured while copying retrieved file to original location.\r\n Lorneno File Details: \r\n Name:{0} \r\n ClientLocation: {1} \r\n Size: {2} \r\n CompressedSize: {3}";
                    sMessage = string.Format(sMessage, objAF.Name, objAF.ClientLocation, objAF.Size, objAF.RenderedSize);
                    Exception exe = new Exception(sMessage, ex);
                    ExceptionPublisher.Publish(exe);
                    // Only a full disk stops the whole batch, raising a DiskFullException; other
                    // copy failures skip just this file.
                    if (IsDiskFull(ex))
                    {
                        _ToBeRetrievedFiles.Clear();
                        RetrievalOperationState = RetrievalState.Stopped;
                        FireOnError(new DiskFullException("There is not enough space in disk", ex));
                        FireOnStop();
                        return;
                    }
                    ContinueRetrieval();
                    return;
                }
                catch (Exception ex)
                {
                    DeleteDeCompressed(compressedLocation);
                    objALM.DeleteLornenoFile(objAF);
                    string sMessage = "Error occured while copying retrieved file to original location.\r\n Lorneno File Details: \r\n Name:{0} \r\n ClientLocation: {1} \r\n Size: {2} \r\n CompressedSize: {3}";
                    sMessage = string.Format(sMessage, objAF.Name, objAF.ClientLocation, objAF.Size, objAF.RenderedSize);
                    Exception exe = new Exception(sMessage, ex);
                    ExceptionPublisher.Publish(exe);
                    ContinueRetrieval();
                    return;
                }

                // After the copy, the entry is refreshed from the restored file itself, including
                // its name; when Reserved4 is "false", no update is made and objAF.Reserved4 is
                // cleared instead.
                if (IsFilteredFile)
                {
                    LornenoFile objClone = (LornenoFile)objAF.Clone();
                    SetFileInfoEntries(objClone);
                    objClone.Invalidate();
                    objClone.FileState = LornenoFileState.Active;
                    if ((objClone.Reserved4 != null) && (objClone.Reserved4 == "false"))
                    {
                        objAF.Reserved4 = null;
                    }
                    else
                    {
                        objALM.UpdateLornenoFile(objClone);
                    }
                    objClone = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the restoration steps skips the file after DeleteLornenoFile is
                // called for it.
                DeleteDeCompressed(compressedLocation);
                objALM.DeleteLornenoFile(objAF);
                string sMessage = "Error occured while updating the entry to arbusfile in Active Arbuslist.";
                sMessage = string.Format(sMessage, objAF.Name, objAF.ClientLocation, objAF.Size, objAF.RenderedSize);
                Exception exe = new Exception(sMessage, ex);
                ExceptionPublisher.Publish(exe);
                ContinueRetrieval();
                return;

            }
            finally
            {
                // A finally runs on every exit from the restoration block, including the early
                // returns in the copy catches, so the decompressed copy is deleted on each path
                // through it.
                DeleteDeCompressed(compressedLocation);
            }
            #endregion File Restoration

            objAF.FileState = LornenoFileState.Active;
            // The counts grow only here; _DataRetrieved adds the original Size, matching how
            // _TotalDataToRetrieve was summed.
            _FilesRetrieved++;
            _DataRetrieved += objAF.Size;
            objAF = null;
            ContinueRetrieval();
		}

        private void InitSynchronizer()
        {
             objSynchronizer = Synchronizer.CreateSynchronizer();
        }

       private bool IsExcludedWatchedFile(LornenoFile objLornenoFile)
        {
            // The excluded locations are loaded on first use and cached for the instance; a null
            // result is fetched again on the next call.
            if (arrConfigWatchLocations == null)
            {
                ConfigurationManager __objConfigMgr = ConfigurationManager.CreateConfiguration();
                arrConfigWatchLocations = __objConfigMgr.GetExcludedWatchLocationsConfiguration();
            }
            if ((arrConfigWatchLocations != null) && (arrConfigWatchLocations.Length > 0))
            {
                for (int i = 0; i < arrConfigWatchLocations.Length; i++)
                {
                    ConfigWatchLocation objConfigWatchLocation = arrConfigWatchLocations[i];
                    // Example: a location C:\Data matches C:\Data\a.txt and also C:\Data2\a.txt,
                    // since only the start of the string is compared, with case significant.
                    if (objLornenoFile.ClientLocation.StartsWith(objConfigWatchLocation.Path))
                        return true;
                }
            }

            return false;
        }


        private bool IsVaildDrive(string sLocation)
        {
            // The argument is a directory, so this is true only when the file's folder is itself
            // one of the drive names in _htSystemDrives; a missing key gives null from the
            // Hashtable indexer.
            if (_htSystemDrives[sLocation.ToLower()] != null)
                return true;
            else
                return false;
        }

		/// <summary>
		/// This method will continue with the next file. If all files are retrieved , then it
		/// will fire OnCompleteRetrieve event. else it will fire the OnCancel retrieve event
		/// </summary>
		private	void ContinueRetrieval()
		{
			// Each path that moves on from a file calls this, advancing the shared index. Example:
			// with 3 files, finishing the third moves the index from 2 to 3, which is not below 3,
			// so the batch completes.
			_CurrentRetrieveCount++;
            if (_CurrentRetrieveCount<_RetrievableFileCount)
			{
                // A Stopped state with files left cancels the rest. If _objRetryList holds IDs and
                // allows another try, those files are reloaded from the local list by ID and
                // started as a new batch with overwriting on, and OnCancelRetrieval is raised
                // after that call returns.
                if (RetrievalOperationState != RetrievalState.Stopped)
				{
                    BeginRetrieve((LornenoFile)_ToBeRetrievedFiles[_CurrentRetrieveCount]);
                    return;
				}
				else
				{
					_ToBeRetrievedFiles.Clear();
                    _ToBeRetrievedFiles = null;
                    if ((_objRetryList.Count()!=0)&&(_objRetryList.CanRetry()))
                    {
                        _HasRetried = true;
                        _objRetryList.AddTry();
                        ArrayList objRetryIDs = _objRetryList.GetRetryList();
                        LornenoFile [] arrFiles = new LornenoFile[objRetryIDs.Count];
                        for (int i = 0; i < objRetryIDs.Count; i++)
                        {
                            string sLornenoID = (string) objRetryIDs[i];
                            LornenoFile ofile = objALM.GetLornenoFile(sLornenoID);
                            arrFiles[i]=ofile;
                        }
                        this.RetrieveNow(arrFiles, true);
                    }
                    else
                        if (_HasRetried && _LornenoRequestException !=null)
                    {
                        FireOnError(_LornenoRequestException);
                    }
				if (OnCancelRetrieval!=null)
					FireOnCancelRetrieval();
				return;
				}
			
			}

            // Reached when the index passes the last file: the batch is marked Stopped and
            // reported complete. Retry IDs gathered during a batch that ran to its end are not
            // retried here.
            RetrievalOperationState = RetrievalState.Stopped;
            _ToBeRetrievedFiles.Clear();
			if (OnCompleteRetrieval!=null)
			FireOnCompleteRetrieval();
		}

		private void CloseFileStream()
		{
			// Closing and nulling fs lets every cleanup path call this without checking whether a
			// stream is open.
			if (fs!=null)
			{
				fs.Close();
				fs =null;
			}
		}

		/// <summary>
		/// This method will fetch the persisted filter list from the configuration and check against it for 
		/// the given filter.
		/// </summary>
		/// <param name="filter">Filter of the single file.</param>
		/// <returns>Returns true if the given filter is already present.False if not present</returns>
		private bool IsPersistedFilter(string filter)
		{
			// Example: ".TXT" becomes "TXT" and matches a filter named "txt", since both sides are
			// lower-cased; TrimStart removes every leading dot.
			if (filter.StartsWith("."))
				filter = filter.TrimStart('.');
			Lorneno.Client.Base.ConfigFilter[] objPF;
            
			objPF =objConfigMgr.GetFiltersConfiguration();
			for (int i=0;i<objPF.Length;i++)
			{
				if (filter.ToLower()==objPF[i].FiltersName.ToLower())
				{	
					return true;
					
				}
			}
			objPF=null;
			return false;
		}


        #endregion

        #region Compression event handlers ...
        private void objICompressionArchive_OnArchiveDeCompressionStop(ICompressionArchive sender, EventArgs e )
        {
        }
        private void objICompressionArchive_OnProgress(object sender, CodeProgress objCodeProgress)
        {
        }
        #endregion 
        #region Methods

        public Stack GetErrors()
        {
            // Returns the live stack, not a copy.
            return _RetrievalErrors;
        }
        public Stack GetWarnings()
        {
            return _RetrievalWarnings;
        }

        public long GetTotalData()
        {
            // Total Size of every file passed to a batch on this instance, valid or not.
            return _TotalDataToRetrieve;
        }
        public long GetRetrievedData()
        {
            return _DataRetrieved;
        }
        public int GetTotalFiles()
        {
            // Number of files that passed validation, summed over every batch on this instance.
            return _FilesToRetrieve;
        }
        public int GetRetrievedFiles()
        {
            return _FilesRetrieved;
        }
        public LornenoFilesEx GetFutureOverWritableFiles()
        {
            // Hands out pending items once: a clone is returned and the source emptied, and a new
            // empty collection is returned when there are none.
            LornenoFilesEx objAFs = new LornenoFilesEx();
            if (objFutureOverWritableFiles.Count > 0)
            {
                objAFs = (LornenoFilesEx)objFutureOverWritableFiles.Clone();
                objFutureOverWritableFiles.Clear();
            }
            return objAFs;
        }

        public LornenoFilesEx GetServerDeletedFiles()
        {
            // Returns the live collection, which keeps files from every batch run on this
            // instance.
            return _ServerDeletedFiles;
        }

        private void DeleteRetrievedFile(string path)
        {
            try
            {
                // Deletion errors are published and swallowed, so cleanup does not replace the
                // error that the calling path is handling.
                File.Delete(path);
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
            }
        }
        private void DeleteDeCompressed(string  path)
        {
            try
            {
                File.Delete(path);
            }
            catch (System.Exception ex)
            {
                ExceptionPublisher.Publish(ex);
            }
        }
        private void DeleteEncryptedFile(string path)
        {
            try
            {
                // Unlike the other delete helpers, failures here are swallowed without being
                // published.
                File.Delete(path);
            }
            catch(System.Exception)
            {
            }
        }
        private void SetFileInfoEntries(LornenoFile objAF)
        {
            // Reads name and timestamps from the file at the client location itself, which is why
            // it is used after the copy; all times are stored in UTC and the path is made
            // absolute.
            FileInfo fi = new FileInfo(objAF.ClientLocation);
            objAF.Name = fi.Name;
            objAF.ClientLocation = Path.GetFullPath(objAF.ClientLocation);
            objAF.Accessed = fi.LastAccessTime.ToUniversalTime();
            objAF.Created = fi.CreationTime.ToUniversalTime();
            objAF.Modified = fi.LastWriteTime.ToUniversalTime();
        }
        private void SetFileInfoEntries(LornenoFile objAF, string sFilePath)
        {
            // Takes timestamps from another path, here the decompressed copy, and only makes
            // ClientLocation absolute; Name is left unchanged.
            FileInfo fi = new FileInfo(sFilePath);
            objAF.ClientLocation = Path.GetFullPath(objAF.ClientLocation);
            objAF.Accessed = fi.LastAccessTime.ToUniversalTime();
            objAF.Created = fi.CreationTime.ToUniversalTime();
            objAF.Modified = fi.LastWriteTime.ToUniversalTime();
        }
        #region Event firing methods

        private void FireOnBeginRetrieve(LornenoFile objAF)
        {
            if (OnBeginRetrieve != null)
            {
                RetrieveHandler del = OnBeginRetrieve;
                // The file object is passed as the single handler argument.
                ProcessDelegate(del, new object[1] { objAF });
            }
        }
        private void FireOnCompleteRetrieval()
        {
            if (OnCompleteRetrieval != null)
            {
                ProcessDelegate(OnCompleteRetrieval,null);
            }
        }
        private void FireOnCancelRetrieval()
        {
            if (OnCancelRetrieval != null)
            {
                ProcessDelegate(OnCancelRetrieval, null);
            }
        }
        private void FireOnStop()
        {
            if (OnStop != null)
            {
                ProcessDelegate(OnStop, null);
            }
        }
        private void FireOnRetrieveProgress(LornenoFile objAF)
        {
            if (OnRetrieveProgress != null)
            {
                RetrieveHandler del = OnRetrieveProgress;
                ProcessDelegate(del, new object[1] { objAF });
            }
        }
        private void FireOnEndRetrieve(LornenoFile objAF)
        {
            if (OnEndRetrieve != null)
            {
                RetrieveHandler del = OnEndRetrieve;
                ProcessDelegate(del, new object[1] { objAF });
            }
        }
        private void FireOnCompressionStarted(object sender, EventArgs args)
        {
            if (OnCompressionStarted != null)
            {
                EventHandler del = OnCompressionStarted;
                ProcessDelegate(del, new object[2] { sender, args });
            }

        }
        private void FireOnCompressionStopped(object sender, EventArgs args)
        {
            if (OnCompressionStopped != null)
            {
                EventHandler del = OnCompressionStopped;
                ProcessDelegate(del, new object[2] { sender, args });
            }
        }
        private void FireOnCompressionCompleted(object sender, EventArgs args)
        {
            if (OnCompressionCompleted != null)
            {
                EventHandler del = OnCompressionCompleted;
                ProcessDelegate(del, new object[2] { sender, args });
            }
        }
        private void FireOnCompressionProgress(object sender, ProcessProgressEventArgs args)
        {
            if (OnCompressionProgress != null)
            {
                ProgressDelegate del = OnCompressionProgress;
                ProcessDelegate(del, new object[2] { sender, args });
            }
        }
        private void FireOnFileCompressed(object sender, LornenoFileEventArgs args)
        {
            if (OnFileCompressed != null)
            {
                FileProcessCompletedHandler del = OnFileCompressed;
                ProcessDelegate(del, new object[2] { sender, args });
            }
        }
        private void FireOnCompressionError(object sender, ProcessErrorEventArgs args)
        {
            if (OnCompressionError != null)
            {
                ProcessErrorHandler del = OnCompressionError;
                ProcessDelegate(del, new object[2] { sender, args });
            }
        }
        /// <summary>
        /// Each subscriber is invoked separately through InvokeDelegate, so a handler on a control
        /// can be marshalled to its thread while the others run on the calling thread.
        /// </summary>
        private void ProcessDelegate(System.Delegate del, params object[] args)
        {
            System.Delegate dlgt = del;
            if (dlgt == null)
            {
                return;
            }
            System.Delegate[] sinks = dlgt.GetInvocationList();
            foreach (System.Delegate sink in sinks)
            {
                InvokeDelegate(sink, args);
            }
        }

        private void InvokeDelegate(System.Delegate del, object[] args)
        {
            // A handler whose target implements ISynchronizeInvoke and needs marshalling runs
            // through Invoke, which blocks until the target's thread runs it; exceptions there are
            // published and swallowed. Direct DynamicInvoke calls do not catch, so a throwing
            // handler's exception, wrapped in TargetInvocationException, reaches the code that
            // raised the event.
            ISynchronizeInvoke target = del.Target as ISynchronizeInvoke;
            if (target != null)
            {
                if (!target.InvokeRequired)
                {
                    del.DynamicInvoke(args);
                }
                else
                {
                    try
                    {
                        target.Invoke(del, args);
                    }
                    catch (Exception ex)
                    {
                        Lorneno.Common.ExceptionPublisher.Publish(ex);
                    }
                }
            }
            else
            {
                del.DynamicInvoke(args);
            }
        }
        #endregion Event firing methods

        #endregion

        #region Dispose methods
        /// <summary>
        /// Only closes an open download stream and clears the field.
        /// </summary>
        public void Dispose()
        {
            if (fs != null)
            {
                fs.Close();
                fs = null;

            }

        }
        #endregion Dispose methods

        #region Connect method
       
        private bool IsDiskFull(Exception ex)
        {
            // Matches only an IOException of exactly that type whose message text equals this
            // string.
            if (ex.GetType() == typeof(System.IO.IOException) && ex.Message == "There is not enough space on the disk.\r\n")
                return true;
            return false;
        }

        private ContentManagementServiceAgent CreateServiceAgent()
        {
            ConfigurationManager objConfigMgr = ConfigurationManager.CreateConfiguration();
            ConfigWebConnection[] objCWCs = objConfigMgr.GetWebConnectionConfiguration();
            ConfigMemberShip objCMS = objConfigMgr.GetMemberShipConfiguration();
            // The first configured web connection supplies the service address; an empty
            // configuration array makes this indexing throw.
            ContentManagementServiceAgent obj = new ContentManagementServiceAgent(objCWCs[0].ServiceAddress,objCMS.MemberID,objConfigMgr.GetProxyInformation());
            return obj;
        }
        private void DisposeServiceAgent()
        {
            if (objServiceAgent != null)
            {
                objServiceAgent.Dispose();
                objServiceAgent = null;
            }
        }

        private string CreateMessage(LornenoFile objAF, Exception ex)
        {
            // Builds the exception message, a blank line, and then the file's name, size and
            // client location.
            string str = ex.Message + Environment.NewLine + Environment.NewLine + string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}", objAF.Name, objAF.Size.ToString(), objAF.ClientLocation);
            return str;
        }


        /// <summary>
        /// Exact type comparison, so a subclass of the protocol-violation exception does not count.
        /// </summary>
        private bool IsProtocolViolation(Exception ex)
        {
            if (ex.GetType() == typeof(Lorneno.Common.LornenoProtocolViolationException))
                return true;

            return false;
        }

        /// <summary>
        /// Exact type comparison here as well; subclasses of the receive-failure exception return
        /// false.
        /// </summary>
        private bool IsRecieveFailure(Exception ex)
        {
            if (ex.GetType() == typeof(Lorneno.Common.RecieveFailureException))
                return true;

            return false;
        }
        #endregion
        #region compression events
        private void objCompressAgent_DeCompressionOnError(object sender, CodeProgress e)
        {
            // A decompression error reported through the agent's event moves the batch on to the
            // next file.
            ContinueRetrieval();
            return;
        }

        private void objCompressionAgent_DeCompressionOnProgress(object sender, CodeProgress e)
        {
            // The stop state is checked on each progress report, so a stop request halts
            // decompression partway through a file.
            if (RetrievalOperationState == RetrievalState.Stopped)//if user opted to stop the retrieval process
            {
                CompressionAgent objCompressAgent = (CompressionAgent)sender;
                objCompressAgent.StopDeCompression();
            }
            else
            {

                try
                {
                    // Only the first value is read; EndRetrieve leaves exactly one entry in
                    // htFilesToDecompress before decompression starts.
                    System.Collections.IEnumerator iProcessFiles = htFilesToDecompress.Values.GetEnumerator();
                    if (iProcessFiles.MoveNext())
                    {
                        LornenoFile obj = (LornenoFile)iProcessFiles.Current;
                        if (obj != null)
                        {
                            long totalSize = obj.Size;
                            float percent = 0;
                            // Example: a 2000-byte file with 500 reported bytes gives 25; a
                            // zero-byte file reports 100 instead of dividing by zero. The
                            // percentage is measured against the original Size, not the compressed
                            // length.
                            if (totalSize == 0)
                                percent = 100;
                            else
                                percent = (e.CompressedBytes * 100) / totalSize;
                            FireOnCompressionProgress(this, new ProcessProgressEventArgs((float)percent));
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ExceptionPublisher.Publish(ex);
                    FireOnError(ex);
                }

            }
        }
#endregion
    }
}
