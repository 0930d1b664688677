/*
 * Uploads one changed file to the content service as a difference against its stored reference
 * copy, and reports each stage through static events. LornenoNow decompresses the reference and
 * starts an asynchronous encode. EndEncodeCallBack then passes the recipe to BeginLornenoRecipe,
 * which checksums, compresses and encrypts it and sends the first chunk. Middle chunks loop
 * between LornenoRecipe and LornenoRecipeCallBack, and the last chunk goes through
 * EndLornenoRecipe to EndLornenoRecipeCallBack, which updates space accounting, the file library
 * and instrumentation and then saves configuration. The reader, chunk size, recipe length, service
 * agent and instrumentation record are instance fields shared by these steps, and every step
 * checks ArbussingOperationState so that a Stop ends the chain at the next step.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Configuration;
using Lorneno.Common;
using Lorneno.Utility.Compression;
using Lorneno.Utility.Encryption;
using Lorneno.Server;
using Lorneno.Server.ContentManagementService;
using Lorneno.Differential;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects.DifferentialInstrumentation;
using Lorneno.Client.Resources;
using Lorneno.Client.BusinessObjects;
using ConfigMemberShip = Lorneno.Client.Base.ConfigMemberShip;
using LornenoFile = Lorneno.Client.Base.LornenoFile;
using LornenoFileState = Lorneno.Client.Base.LornenoFileState;
using WebLornenoFile = Lorneno.Server.ContentManagementService.LornenoFile;

namespace Lorneno.Client.BusinessObjects
{
    /// <summary>
    /// The events are static, so a subscriber hears from every instance, while the upload state
    /// lives in each instance's fields. Because those fields are overwritten per file, one instance
    /// carries one file through the chain at a time, and Dispose marks it stopped.
    /// </summary>
    public class DiffArbussingManager : WebCallManager, IDisposable
    {
        #region UpSell Alert Event

        /// <summary>
        /// Backing delegate for OnShowUpSellAlert. The explicit add and remove accessors let
        /// BeginLornenoRecipe invoke this field directly. Being static, it is shared by all
        /// instances and keeps its subscribers referenced until they remove themselves.
        /// </summary>
        private static UpSellAlertHandler UpSellAlertHandlerEvent;

        public static event UpSellAlertHandler OnShowUpSellAlert
        {
            add
            {
                UpSellAlertHandlerEvent += value;
            }
            remove
            {
                UpSellAlertHandlerEvent -= value;
            }
        }

        #endregion
        
        #region Events

        /// <summary>
        /// Stage events, all raised through ProcessDelegate. The begin, progress and end recipe
        /// events carry the encrypted recipe length and the file. OnLornenoError carries an Error
        /// and a retry flag, and the flag is true only for protocol-violation and receive-failure
        /// replies.
        /// </summary>
        public static event StaticEventHandler OnBeginArbussingRecipe;
        public static event DiffArbussingProgress OnBeginLornenoRecipe;
        public static event DiffArbussingProgress OnLornenoProgressRecipe;
        public static event DiffArbussingProgress OnEndLornenoRecipe;
        public static event StaticEventHandler OnCompleteArbussingRecipe;
        public static event StaticEventHandler OnSpaceExccededRecipe;
        /// <summary>
        /// OnCancelArbussingRecipe is raised when a step finds the state already Stopped, and its
        /// Fire method sets Stopped as well. OnStopArbussingRecipe is raised after this class sets
        /// Stopped itself, either because of a space shortage or because a server reply failed in a
        /// way treated as a lost connection.
        /// </summary>
        public static event StaticEventHandler OnCancelArbussingRecipe;
        public static event StaticEventHandler OnStopArbussingRecipe;
        public static event LornenoHandler OnRecipeError;
        public static event ArbussingError OnLornenoError;
        public static event ArbussingWarning OnLornenoWarning;
        public static event ProcessErrorHandler OnProcessError;
       
        #endregion

        #region Private members

        /// <summary>
        /// Used only on the server-error path of the finish reply, to remove the reference pool
        /// item of _ToBeArbussed.
        /// </summary>
        private ReferencePoolManager _objLornenoFileReferencePoolManager;
        private ArbussingState _ArbussingState;
        /// <summary>
        /// File library. EndLornenoRecipeCallBack reads the stored record to decide how much space
        /// to charge, then writes the updated record back.
        /// </summary>
        private LornenoListManager objALM;
        /// <summary>
        /// Chunk size in bytes. It is read from configuration but shrunk in place for short files
        /// and for the last chunk, so it must be re-read before each new file, as
        /// BeginLornenoRecipe does.
        /// </summary>
        private long buffer_len;
        /// <summary>
        /// Length of the compressed and encrypted recipe. It drives every chunk calculation and
        /// progress report.
        /// </summary>
        private long renderedRecipeSize;
        /// <summary>
        /// Moment encoding finished, set in EndEncodeCallBack's finally block. It closes
        /// RecipeGenerationTime and opens ArbussingTime, which is measured when the finish reply
        /// succeeds.
        /// </summary>
        private DateTime _indermediatetime;

        /// <summary>
        /// Source of chunk size, membership space figures, device ID and compression provider.
        /// EndLornenoRecipeCallBack writes space changes back through it and saves.
        /// </summary>
        private ConfigurationManager objConfigMgr;
        /// <summary>
        /// Agent for the most recent service request, kept in a field so the reply handler can
        /// release it through DisposeServiceAgent.
        /// </summary>
        private ContentManagementServiceAgent objServiceAgent;
        /// <summary>
        /// Reader over the encrypted recipe. It stays open across chunk requests so that each
        /// LornenoRecipe pass continues from the stream position the previous read left.
        /// CloseBinaryReader releases it on completion, cancel or read failure.
        /// </summary>
        private BinaryReader br;
       
        /// <summary>
        /// Holds the exception of the latest failed server reply on the retryable and server-error
        /// paths.
        /// </summary>
        private Exception _LornenoRequestException = null;
        private LornenoFile _ToBeArbussed = null;
        /// <summary>
        /// Instrumentation record filled across the stages: sizes and start time in LornenoNow,
        /// recipe size and generation time after encoding, size after compression and encryption in
        /// Encrypt, and end time and upload duration in the final reply. One record is reused for
        /// every file this instance handles.
        /// </summary>
        private DifferentialDetail objDifferentialDetail = null;
    
        #endregion

        #region Public members

        /// <summary>
        /// Runs the asynchronous differential encode that LornenoNow starts and EndEncodeCallBack
        /// completes.
        /// </summary>
        public DifferentialManager objDiffMgr = new DifferentialManager();

        #endregion
       
        #region Constructors
        
        /// <summary>
        /// Initialize runs first, so a null reference pool manager is rejected before the
        /// instrumentation record is created.
        /// </summary>
        public DiffArbussingManager(ReferencePoolManager objReferencePoolManager) : base()
        {
            Initialize( objReferencePoolManager );
            objDifferentialDetail = new DifferentialDetail();
            
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Reads and writes lock on this instance, so a Stop set on one thread is seen consistently
        /// by checks made in service callbacks on another. The chain tests only for Stopped, and
        /// LornenoNow resets the state to Started for each new file.
        /// </summary>
        public ArbussingState ArbussingOperationState
        {
            get
            {
                lock( this )
                {
                    return _ArbussingState;
                }

            }

            set
            {
                lock( this )
                {
                    _ArbussingState = value;
                }
            }
        }
		

        #endregion

        #region Privates methods
        /// <summary>
        /// Reads the configured chunk size once as a starting value. BeginLornenoRecipe reads it
        /// again for each file because chunking shrinks it.
        /// </summary>
        private void Initialize( ReferencePoolManager objReferencePoolManager )
        {
            ArgumentValidation.CheckForNullReference( objReferencePoolManager, "ReferencePoolManager" );
            objALM = LornenoListManager.CreateLornenoListManager();
            objConfigMgr = ConfigurationManager.CreateConfiguration();
            _objLornenoFileReferencePoolManager = objReferencePoolManager ;
            buffer_len = objConfigMgr.GetArbussingConfiguration().ArbussingChunkSize;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Starts processing one file and returns as soon as encoding has begun; every later step
        /// runs in a callback. The stored reference copy is decompressed first because it is the
        /// base that the modified file at ClientLocation is encoded against. If that fails,
        /// OnRecipeError is raised and no further step runs.
        /// </summary>
        public void LornenoNow( LornenoFile objAF)
        {
            ArgumentValidation.CheckForNullReference( objAF, "LornenoFile" );

            // Set to Started before encoding, so a Stop requested during encoding is kept.
            this.ArbussingOperationState = ArbussingState.Started;

            try
            {
                DeCompress(objAF.LornenoFileID);
                
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
                FireOnRecipeError(objAF);
                return;
            }
            
            // Paths derived from the file ID: the decompressed reference, the modified file on
            // disk and the recipe output.
            string RefFile = Helper.GetDeCompressedFilePath((objAF.LornenoFileID));
            string ModFile = objAF.ClientLocation;
            string RecipeFile = Helper.GetRecipePath(objAF.LornenoFileID);

            // Remembered so the failure path in EndLornenoRecipeCallBack can remove this file's
            // reference pool item.
            _ToBeArbussed = objAF;

            objDifferentialDetail.ModifiedFileSize = objAF.Size;
            // The original size is read from the decompressed reference on disk, which exists only
            // because DeCompress succeeded above.
            FileInfo info = new FileInfo(RefFile);
            objDifferentialDetail.OriginalFileSize = info.Length;
            info = null;

            objDifferentialDetail.FileName = objAF.ClientLocation;
            objDifferentialDetail.LornenoFileID = objAF.LornenoFileID;
            objDifferentialDetail.FileType = Path.GetExtension(objAF.ClientLocation);
            
            objDifferentialDetail.StartingTime =DateTime.Now;
           
            // The file object is passed as the async state so that EndEncodeCallBack can recover
            // it from the result.
            objDiffMgr.BeginEncodeFile(RefFile,  ModFile, RecipeFile,  new AsyncCallback(EndEncodeCallBack), objAF);

            
        }

        /// <summary>
        /// Completes the encode and moves on to the upload. Only EncodeException is handled here.
        /// The finally block runs on both outcomes: it records the generation time and deletes the
        /// decompressed reference, which is no longer needed once the recipe exists or the encode
        /// has failed.
        /// </summary>
        private void EndEncodeCallBack(IAsyncResult ar)
        {
            LornenoFile objAF =ar.AsyncState as LornenoFile;
            try
            {
                objDiffMgr.EndEncodeFile(ar);
                // The recipe size is read from disk after EndEncodeFile, so it reflects the
                // finished recipe.
                FileInfo info = new FileInfo(Helper.GetRecipePath(objAF.LornenoFileID));
                objDifferentialDetail.RecipeSize = info.Length;
                info = null;
            }
            catch (EncodeException EEx)
            {
                ExceptionPublisher.Publish(EEx);
                FireOnRecipeError(objAF);
                return;
            }
            finally
            {
                _indermediatetime = DateTime.Now;
                objDifferentialDetail.RecipeGenerationTime = _indermediatetime - objDifferentialDetail.StartingTime;
                DeleteFile(Helper.GetDeCompressedFilePath(objAF.LornenoFileID));

            }
            // Reached only on success, because the catch block returns before this point.
            if (OnBeginArbussingRecipe != null)
                FireOnBeginArbussing();
            BeginLornenoRecipe(objAF);

        }

        /// <summary>
        /// Compares the percentage of space left with the MinStoragePercentageLeftToUpsell app
        /// setting. Example: SpaceLeft 500 of SpaceProvided 10000 gives 5.0, which is below a
        /// setting of 10, so the result is true. A missing setting converts to 0, and no
        /// non-negative percentage is below 0. The division is done in double, so a SpaceProvided
        /// of 0 gives Infinity or NaN rather than an exception, and neither is below the threshold.
        /// </summary>
        private bool IsUpsellAlertRequired()
        {
            bool isUpsell = false;
            long SpaceLeft = this.objConfigMgr.GetMemberShipConfiguration().SpaceLeft;
            long SpaceProvided = this.objConfigMgr.GetMemberShipConfiguration().SpaceProvided;
            double PercentageLeft = ((double)SpaceLeft / SpaceProvided) * 100;
            long MinStoragePercentageLeftToUpsell = System.Convert.ToInt64(ConfigurationSettings.AppSettings["MinStoragePercentageLeftToUpsell"]);
            if(PercentageLeft < MinStoragePercentageLeftToUpsell)
                isUpsell = true;

            return isUpsell;

        }

        /// <summary>
        /// Prepares the recipe and sends the first chunk. Files shorter than one chunk go up in a
        /// single full-recipe call; longer ones are opened with a start call and continued by
        /// LornenoRecipeCallBack.
        /// </summary>
        private void BeginLornenoRecipe(LornenoFile objAF)
        {
            ArgumentValidation.CheckForNullReference(objAF, "LornenoFile");

            // A Stop requested during encoding lands in the else branch and is reported as a
            // cancel without touching the recipe.
            if (ArbussingOperationState != ArbussingState.Stopped)
            {

                ConfigMemberShip objConfigMemberShip = this.objConfigMgr.GetMemberShipConfiguration();

                // The upsell alert is raised whenever it has subscribers, before the space check,
                // and with a null argument.
                if (UpSellAlertHandlerEvent != null)
                    UpSellAlertHandlerEvent(this, null);
                // objAF.Size still holds the incoming value at this point; it is recomputed from
                // disk below. If it exceeds SpaceLeft, the chain ends here: the space-exceeded
                // event fires, the state becomes Stopped, and the stop event fires.
                if (objAF.Size > objConfigMemberShip.SpaceLeft)
                {
                    if (OnSpaceExccededRecipe != null)
                        FireOnSpaceExcceded();
                    ArbussingOperationState = ArbussingState.Stopped;
                    if (OnStopArbussingRecipe != null)
                        FireOnStop();

                    return;
                }

                try
                {
                    // The device ID is stamped on the file so that it travels with the web copy
                    // built below.
                    objAF.DeviceID = objConfigMgr.GetDeviceConfiguration().DeviceID;
                                   
                    //Check Original checksum
                    CRC32 objCRC = new CRC32();
                    using(FileStream fs = new FileStream( objAF.ClientLocation,
                                         FileMode.Open, FileAccess.Read ))

                    {
                        // CRC-32 of the modified file, formatted as eight uppercase hex digits
                        // padded with zeros; for example, 0x1A2B becomes "00001A2B". Size is
                        // refreshed from the same stream, so it matches the bytes that were
                        // checksummed.
                        uint iValue = objCRC.GetCrc32(fs);
                        objAF.OriginalChecksum = String.Format("{0:X8}", iValue);
                        objAF.Size = fs.Length;
                    }

                    //now compute Rendered Checksum(i.e. checksum after colaberation)
                    //1) firstly compress it.
                    Compress(objAF.LornenoFileID);



                    //2) Encrypt
                    Encrypt(objAF.LornenoFileID);
                    // Fetch the check sum and the size of the encrypted recipe
                    {
                        // Compression reads the recipe and encryption reads the compressed file,
                        // so both must finish before the rendered checksum is taken. That checksum
                        // covers the encrypted output, which is exactly the bytes that will be
                        // uploaded.
                        string EncryptedFilePath = String.Empty;
                        EncryptedFilePath = Helper.GetEncryptedFilePath(objAF.LornenoFileID);
                        using (FileStream fs = new FileStream(EncryptedFilePath,
                                    FileMode.Open, FileAccess.Read))
                        {
                            uint iValue = objCRC.GetCrc32(fs);
                            objAF.RenderedChecksum = String.Format("{0:X8}", iValue);
                                   
                        }

                        //Delete recipe
                        DeleteFile(Helper.GetRecipePath(objAF.LornenoFileID));
                        // With the encrypted file written, both intermediates are removed, and
                        // only the encrypted file remains to be chunked.
                        DeleteFile(Helper.GetCompressedFilePath(objAF.LornenoFileID));

                        using (FileStream fs = new FileStream(EncryptedFilePath,
                                FileMode.Open, FileAccess.Read))
                        {
                            // From here on, this length drives every chunk boundary and every
                            // progress figure.
                            this.renderedRecipeSize = fs.Length;
                                   
                        }
                        // Checks again for a Stop that arrived during compression and encryption,
                        // before the reader is opened.
                        if (ArbussingOperationState == ArbussingState.Stopped)
                        {
                            this.CloseBinaryReader();
                            DeleteFile(Helper.GetCompressedFilePath(objAF.LornenoFileID));
                            if (OnCancelArbussingRecipe != null)
                                FireOnCancelArbussing();
                            return;
                        }

                    }

                    

                }
                catch (CompressionException ce)
                {
                    // Each failure class here is reported the same way: an Error with retry false,
                    // a Warning naming ClientLocation, and a published exception that carries the
                    // file's name, size and location. The chain then ends without any service
                    // request.
                    string ErrorDetails = "Error occured while compressing file." +
                       String.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
                                                        objAF.Name,
                                                        objAF.Size,
                                                        objAF.ClientLocation
                                                    );

                    Error LornenoError = new Error(ErrorDetails, UserMessages.LORNENO_ERR_OPEN_FILE, ce);
                    Warning objWarning = new Warning(ErrorDetails,objAF.ClientLocation, UserMessages.LORNENO_ERR_OPEN_FILE,ce);


                    if (OnLornenoError != null)
                        FireOnLornenoError(LornenoError, false);
                    if (OnLornenoWarning != null)
                        FireOnLornenoWarning(objWarning);
                    ExceptionPublisher.Publish(new Exception(ErrorDetails, ce));

                    return;
                }
                catch (CryptographicException ex)
                {
                    string ErrorDetails = "Error occured while encrypting file" +
                        String.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
                    objAF.Name,
                                                        objAF.Size,
                                                        objAF.ClientLocation
                                                    );

                    Error LornenoError = new Error(ErrorDetails, UserMessages.LORNENO_ERR_OPEN_FILE, ex);
                    Warning objWarning = new Warning(ErrorDetails, objAF.ClientLocation,UserMessages.LORNENO_ERR_OPEN_FILE, ex);


                    if (OnLornenoError != null)
                        FireOnLornenoError(LornenoError, false);
                    if (OnLornenoWarning != null)
                        FireOnLornenoWarning(objWarning);
                    ExceptionPublisher.Publish(new Exception(ErrorDetails, ex));

                    return;
                }
                catch (ConfigurationException ex)
                {
                    string ErrorDetails = "Error occured while compressing file." +
                        String.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
                    objAF.Name,
                                                        objAF.Size,
                                                        objAF.ClientLocation
                                                    );

                    Error LornenoError = new Error(ErrorDetails, UserMessages.LORNENO_ERR_OPEN_FILE, ex);
                    Warning objWarning = new Warning(ErrorDetails, objAF.ClientLocation,UserMessages.LORNENO_ERR_OPEN_FILE, ex);

                    if (OnLornenoError != null)
                        FireOnLornenoError(LornenoError, false);
                    if (OnLornenoWarning != null)
                        FireOnLornenoWarning(objWarning);
                    ExceptionPublisher.Publish(new Exception(ErrorDetails, ex));

                    return;
                }
                catch (Exception ex)
                {
                    string ErrorDetails = "Error occured while compressing file." +
                        String.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
                    objAF.Name,
                                                        objAF.Size,
                                                        objAF.ClientLocation
                                                    );

                    Error LornenoError = new Error(ErrorDetails, UserMessages.LORNENO_ERR_OPEN_FILE, ex);
                    Warning objWarning = new Warning(ErrorDetails, objAF.ClientLocation,UserMessages.LORNENO_ERR_OPEN_FILE, ex);

                    if (OnLornenoError != null)
                        FireOnLornenoError(LornenoError, false);
                    if (OnLornenoWarning != null)
                        FireOnLornenoWarning(objWarning);
                    ExceptionPublisher.Publish(new Exception(ErrorDetails, ex));

                    return;
                }

                //Convert Lorneno File into WebService Lorneno File
                WebLornenoFile objWebAF = Convert.ToWebLornenoFile(objAF);

                ConfigArbussing objConfigArbussing = this.objConfigMgr.GetArbussingConfiguration();

                // This re-read restores the full chunk size after a previous file may have shrunk
                // buffer_len.
                buffer_len = objConfigArbussing.ArbussingChunkSize;
                

                try
                {
                    // The reader keeps the encrypted file open until CloseBinaryReader. If opening
                    // fails, a warning is raised, the exception is published and the encrypted
                    // file is deleted.
                    br = new BinaryReader(File.OpenRead(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID)));
                }
                catch (ArgumentException ex)
                {
                    Warning objWarning = new Warning("Error occured in while opening handle of compressed & encrypted file.",
                        Helper.GetEncryptedFilePath(objWebAF.LornenoFileID),
                        "Restart the application & try arbussing this file. ", ex);
                    FireOnLornenoWarning(objWarning);
                    ExceptionPublisher.Publish( new Exception("Error occured in while opening handle of compressed file.", ex) );
                    DeleteFile(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID));
                    return;
                }
                catch (Exception ex)
                {
                    Warning objWarning = new Warning("Error occured in while opening handle of compressed & encrypted file.",
                        Helper.GetEncryptedFilePath(objWebAF.LornenoFileID),
                        "Restart the application & try arbussing this file. ", ex);
                    FireOnLornenoWarning(objWarning);
                    ExceptionPublisher.Publish( new Exception("Error occured in while opening handle of compressed file.", ex) );
                    DeleteFile(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID));
                    return;
                }

                //When the whole file fits into one buffer it is sent in a single call...
                bool is_single_buffer = false;
                // Example: a 40000-byte encrypted recipe with a 65536-byte chunk size shrinks
                // buffer_len to 40000 and is sent in one full-recipe request. A recipe of exactly
                // 65536 bytes is not less than the chunk, so it takes the start path with all its
                // bytes; the following LornenoRecipe then finds 0 bytes left and sends an empty
                // finish chunk.
                if (br.BaseStream.Length < buffer_len)
                {
                    buffer_len = br.BaseStream.Length;
                    is_single_buffer = true;
                }

                // A freshly opened reader is at position 0, so this test is false only for an
                // empty encrypted file, which goes straight to the finish request with null data.
                if (br.BaseStream.Position < this.renderedRecipeSize)
                {
                    // Clamps the first chunk to what remains.
                    if (this.renderedRecipeSize -
                        br.BaseStream.Position <= buffer_len)
                    {
                        buffer_len = this.renderedRecipeSize -
                            br.BaseStream.Position;
                    }

                    // The array is sized to the chunk, and the read advances the stream position
                    // from which LornenoRecipe measures what remains.
                    byte[] data = new byte[buffer_len];

                    try
                    {
                        br.BaseStream.Read(data, 0, data.Length);
                    }
                    catch (IOException ex)
                    {
                        string msg = "Error occured in reading data from compressed file." +
                            String.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
                                                        objAF.Name,
                                                        objAF.Size,
                                                        objAF.ClientLocation
                                                    );

                        Warning objWarning = new Warning(msg,
                                      Helper.GetEncryptedFilePath(objAF.LornenoFileID), "Restart the application & try arbussing this file.", ex);

                        if (OnLornenoWarning != null)
                            FireOnLornenoWarning(objWarning);
                        // A read failure ends the chain: after the warning, the reader is closed,
                        // the encrypted file is deleted, and OnLornenoError fires with a null
                        // Error and no retry.
                        ExceptionPublisher.Publish(new Exception(msg, ex));
                        this.CloseBinaryReader();
                        DeleteFile(Helper.GetEncryptedFilePath(objAF.LornenoFileID));
                        if (OnLornenoError != null)
                            FireOnLornenoError(null, false);
                        return;
                    }

                    // A single-buffer recipe gets its reply in EndLornenoRecipeCallBack directly;
                    // a longer one gets it in LornenoRecipeCallBack, which continues the chunk
                    // loop.
                    objServiceAgent = CreateServiceAgent();
                    if (is_single_buffer)
                        objServiceAgent.BeginLornenoFullRecipe(Convert.ToWebLornenoFile(objAF), null, data,
                            new LornenoCallbackDelegate(EndLornenoRecipeCallBack));
                    else
                        objServiceAgent.BeginStartRecipeArbussing(Convert.ToWebLornenoFile(objAF), data,
                            new LornenoCallbackDelegate(LornenoRecipeCallBack));

                    // The begin-progress event is raised after the request is issued, with the
                    // encrypted length as the total.
                    if (OnBeginLornenoRecipe != null)
                        FireOnBeginLornenoRecipe(this.renderedRecipeSize, objAF);
                }
                else
                {
                    EndLornenoRecipe(objAF, null);
                }
            }
            else
            {
                if (OnCancelArbussingRecipe != null)
                    FireOnCancelArbussing();
            }

        }

        /// <summary>
        /// Handles a server reply by checking for a stop and classifying any failure, then
        /// reopening the encrypted file and continuing with LornenoRecipe.
        /// </summary>
        private void BeginLornenoRecipeCallBack(WebLornenoFile objWebAF, AsyncResult ar)
        {
            ArgumentValidation.CheckForNullReference(objWebAF, "LornenoFile");
            ArgumentValidation.CheckForNullReference(ar, "AsyncResult");

            // A Stop seen when the reply arrives closes the reader, deletes the encrypted file and
            // reports a cancel before the reply is examined.
            if (ArbussingOperationState == ArbussingState.Stopped)
            {
                this.CloseBinaryReader();
                DeleteFile(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID));
                if (OnCancelArbussingRecipe != null)
                    FireOnCancelArbussing();
                return;
            }


            if (!CanContinue(ar))
            {

                Error error=null;
                string msg = String.Empty;
                // This is an exact type match. A WebAccessException is treated as a lost
                // connection: the manager stops and ConnectionManager is notified, and no file
                // error is reported.
                if(ar.Exception.GetType()==typeof(WebAccessException))
                {
                    ArbussingOperationState = ArbussingState.Stopped;
                   //notify connectionmanager
                    ConnectionManager.PublishServerDisconnection();
					if (OnStopArbussingRecipe != null)
                        FireOnStop();
                    return;
                }

                // Protocol violations and receive failures are reported with the retry flag set,
                // after the encrypted file is deleted and the agent is released.
                if (IsProtocolViolation(ar.Exception) || IsRecieveFailure(ar.Exception))
                {
                    
                    msg = String.Format("Error occured while arbussing in {0}.", "BeginLorneno")
                        + String.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
                    objWebAF.Name,
                                                    objWebAF.Size,
                                                    objWebAF.ClientLocation
                                                );

                    error = new Error(msg,
                                                " Try arbussing after some time.", ar.Exception);
                    ExceptionPublisher.Publish( new Exception(msg, ar.Exception)) ;
                    _LornenoRequestException = ar.Exception;
                    if(objWebAF!=null)
                        DeleteFile(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID));
                    DisposeServiceAgent();
                    if (OnLornenoError != null)
                        FireOnLornenoError(error, true);

                    return;
                }

                // A LornenoServerException is sorted by ErrorCode. CNTNTSVC1 raises the
                // space-exceeded event, and CNTNTSVC2 raises OnProcessError and builds an Error.
                // For CNTNTSVC1 and any other code, the Error passed on stays null.
                LornenoServerException ex = ar.Exception as LornenoServerException;
                
                if (ex != null)
                {
                    if (ex.ErrorCode == "CNTNTSVC1")
                    {
                        if (OnSpaceExccededRecipe != null)
                            FireOnSpaceExcceded();
                    }
                    else if (ex.ErrorCode == "CNTNTSVC2")
                    {
                        if (OnProcessError != null)
                            FireOnProcessError(new ProcessErrorEventArgs(ex));

                        msg = String.Format("Error occured while arbussing in {0}.", "BeginLornenoRecipeCallBack");
                        error = new Error(msg,
                                                    " Try arbussing after some time.", ex);
                    }

                    if (objWebAF != null)
                        DeleteFile(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID));
                    DisposeServiceAgent();
                    if (OnLornenoError != null)
                        FireOnLornenoError(error, false);

                    return;

                }
                else
                {
                    // Any other exception is passed to NotifyError and stops the whole chain with
                    // a disconnection notice.
                    msg = String.Format("Error occured while arbussing in {0}.", "BeginLorneno")
                       + String.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
                    objWebAF.Name,
                                                    objWebAF.Size,
                                                    objWebAF.ClientLocation
                                                );
                    error = new Error(msg, "Try arbussing after some time.",
                        ar.Exception);

                    //pass ex to service host;
                    this.NotifyError(ar);

                    if (OnLornenoError != null)
                        FireOnLornenoError(error, false);
                    ArbussingOperationState = ArbussingState.Stopped;
                    DisposeServiceAgent();
                    //notify connectionmanager
                    ConnectionManager.PublishServerDisconnection();
                    if (OnStopArbussingRecipe != null)
                        FireOnStop();

                    return;

                }

            }
            // On success, the agent for this request is released before the file is reopened.
            DisposeServiceAgent();

            LornenoFile objAF = Convert.ToLornenoFile(objWebAF);

            try
            {
                // The reader is reopened at position 0 before LornenoRecipe continues.
                br = new BinaryReader(File.OpenRead(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID)));
            }
            catch (ArgumentException ex)
            {
                Warning objWarning = new Warning("Error occured in while opening handle of compressed & encrypted file.",
                    Helper.GetEncryptedFilePath(objWebAF.LornenoFileID),
                    "Restart the application & try arbussing this file. ", ex);
                FireOnLornenoWarning(objWarning);
                ExceptionPublisher.Publish( new Exception("Error occured in while opening handle of compressed file.", ex) );
                DeleteFile(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID));
                return;
            }
            catch (Exception ex)
            {
                Warning objWarning = new Warning("Error occured in while opening handle of compressed & encrypted file.",
                    Helper.GetEncryptedFilePath(objWebAF.LornenoFileID),
                    "Restart the application & try arbussing this file. ", ex);
                FireOnLornenoWarning(objWarning);
                ExceptionPublisher.Publish(new Exception("Error occured in while opening handle of compressed file.", ex));
                DeleteFile(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID));
                return;
            }

            // Stop is checked again after the reopen, because it may have been set while the file
            // was being opened.
            if (ArbussingOperationState != ArbussingState.Stopped)
            {
                
                if (OnBeginArbussingRecipe != null)
                    FireOnBeginLorneno(Convert.ToLornenoFile(objWebAF));
                LornenoRecipe(objAF);
            }
            else
            {
                this.CloseBinaryReader();
                DeleteFile(Helper.GetEncryptedFilePath(objAF.LornenoFileID));
                if (OnCancelArbussingRecipe != null)
                    FireOnCancelArbussing();
            }

             
        }

        /// <summary>
        /// Encodes synchronously into the recipe path using a separate DifferentialManager
        /// instance. The returned Recipe carries only the file ID.
        /// </summary>
        private Recipe GenerateRecipe(LornenoFile objAF)
        {
            string RefFile=Helper.GetDeCompressedFilePath(objAF.LornenoFileID);
            string ModFile= objAF.ClientLocation;
            string RecipeFile = Helper.GetRecipePath(objAF.LornenoFileID);
            DifferentialManager objDiffMgr=new DifferentialManager();
            objDiffMgr.EncodeFile(RefFile,ModFile, RecipeFile);
            Recipe objRecipe = new Recipe();
            objRecipe.RecipeID = objAF.LornenoFileID;
            return objRecipe;
        }


        /// <summary>
        /// Sends the next chunk from the reader's current position. When the remaining bytes fit in
        /// one chunk, they are sent with the finish call instead, so the last chunk always goes
        /// through EndLornenoRecipe.
        /// </summary>
        private void LornenoRecipe(LornenoFile objAF)
        {
            // The web copy is built once and used for the middle-chunk request.
            WebLornenoFile objWebAF = Convert.ToWebLornenoFile(objAF);
            bool is_last_buffer = false;

            if (ArbussingOperationState != ArbussingState.Stopped)
            {
                //Adjusting buffer length...
                //When the file size is less the buffer size....
                if (br.BaseStream.Length < buffer_len)
                    buffer_len = br.BaseStream.Length;
                //When the remaining data fits into the buffer...
                // Uses "less than or equal", so a remainder exactly one chunk long is treated as
                // the last chunk. Example: 131072 bytes with 65536-byte chunks gives one start
                // chunk and then one finish chunk.
                if (this.renderedRecipeSize -
                     
                    br.BaseStream.Position <= buffer_len)
                {
                    //Truncate the buffer size...
                    buffer_len = this.renderedRecipeSize -
                        br.BaseStream.Position;
                        // Only this flag decides between a middle request and the finish request
                        // below.
                        is_last_buffer = true;
                }
               
   
                // Example with a 150000-byte recipe and 65536-byte chunks: the start request sends
                // 65536 bytes. This method then sees 84464 bytes left and sends a middle chunk of
                // 65536. On the next pass 18928 bytes are left, so buffer_len becomes 18928 and
                // that chunk is the last.
                byte[] data = new byte[buffer_len];

                try
                {
                    // A read failure ends the chain: the reader is closed, the encrypted file is
                    // deleted, and OnLornenoError fires with a null Error and no retry.
                    br.BaseStream.Read(data, 0, data.Length);
                }
                catch (IOException ex)
                {
                    string msg = "Error occured in reading data from compressed file." +
                        String.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
                    objAF.Name,
                                                    objAF.Size,
                                                    objAF.ClientLocation
                                                );

                    Warning objWarning = new Warning(msg,
                                  Helper.GetEncryptedFilePath(objAF.LornenoFileID), "Restart the application & try arbussing this file.", ex);

                    if( OnLornenoWarning !=null )
                        FireOnLornenoWarning(objWarning);
                    ExceptionPublisher.Publish( new Exception( msg, ex ) );
                    this.CloseBinaryReader();
                    DeleteFile(Helper.GetEncryptedFilePath(objAF.LornenoFileID));
                    if (OnLornenoError != null)
                        FireOnLornenoError(null, false);
                    return;
                }



                // A new agent is created for each chunk request and stored in objServiceAgent so
                // that the reply handler can dispose of it.
                objServiceAgent = CreateServiceAgent();
                if (is_last_buffer)
                {
                    // This path ends the chain: the final bytes go to the finish call rather than
                    // to BeginLornenoRecipe.
                    EndLornenoRecipe(Convert.ToLornenoFile(objWebAF), data);
                    return;
                }

                
                // Middle chunks get their reply in LornenoRecipeCallBack, which calls back into
                // this method, and that forms the loop.
                objServiceAgent.BeginLornenoRecipe( objWebAF, data,
                    new LornenoCallbackDelegate(LornenoRecipeCallBack) );
            }
            else
            {
                // When a Stop is seen before a chunk is read, the reader is closed and the
                // encrypted file is deleted, so no partial upload state remains on disk.
                this.CloseBinaryReader();
                DeleteFile(Helper.GetEncryptedFilePath(objAF.LornenoFileID));
                if (OnCancelArbussingRecipe != null)
                    FireOnCancelArbussing();
            }
        }

        /// <summary>
        /// Reply to a middle chunk. On success it reports progress and loops back into
        /// LornenoRecipe, and this repeats until the last chunk.
        /// </summary>
        private void LornenoRecipeCallBack(WebLornenoFile objWebAF, AsyncResult ar)
        {
            // A Stop set while the chunk was in flight is honoured here, before the reply is
            // examined.
            if (ArbussingOperationState == ArbussingState.Stopped)
            {
                this.CloseBinaryReader();
                DeleteFile(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID));
                if (OnCancelArbussingRecipe != null)
                    FireOnCancelArbussing();
                return;
            }

            if (!CanContinue(ar))
            {

                // On failure, the reader, the encrypted file and the agent are released first, so
                // every branch below ends the upload with nothing left open.
                this.CloseBinaryReader();
                    if (objWebAF != null)
                        DeleteFile(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID));
                DisposeServiceAgent();

                Error error = null;
                if (ar.Exception.GetType() == typeof(WebAccessException))
                {
                    // Treated as a lost connection: the manager stops, ConnectionManager is
                    // notified and the stop event fires.
                    ArbussingOperationState = ArbussingState.Stopped;
					//notify connectionmanager
                    ConnectionManager.PublishServerDisconnection();
                    if (OnStopArbussingRecipe != null)
                        FireOnStop();
                    return;
                }
                // These reply types are reported with the retry flag set, with file details when
                // the file object is present.
                if (IsProtocolViolation(ar.Exception) || IsRecieveFailure(ar.Exception))
                {


                    String msg = String.Empty;
                    if (objWebAF != null)
                        msg = String.Format("Error occured while arbussing in {0}.", "BeginLorneno")
                            + String.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
                                                        objWebAF.Name,
                                                        objWebAF.Size,
                                                        objWebAF.ClientLocation
                                                    );
                    else
                        msg = String.Format("Error occured while arbussing in {0}.", "BeginLorneno");

                    error = new Error(msg,
                                                " Try arbussing after some time.", ar.Exception);
                    ExceptionPublisher.Publish(new Exception(msg, ar.Exception));
                    _LornenoRequestException = ar.Exception;
                    if (OnLornenoError != null)
                        FireOnLornenoError(error, true);

                    return;
                }

                // For server errors, only CNTNTSVC2 raises OnProcessError and fills msg and error.
                // Other codes publish an empty message and pass a null Error.
                LornenoServerException ex = ar.Exception as LornenoServerException;

                if (ex != null)
                {
                    String msg = String.Empty;
                    if (ex.ErrorCode == "CNTNTSVC2")
                    {
                        if (OnProcessError != null)
                            FireOnProcessError(new ProcessErrorEventArgs(ex));

                        msg=String.Format("Error occured while arbussing in {0}.", "LornenoRecipe");
                        error = new Error(msg,
                                                    " Try arbussing after some time.", ex);
                    }

                    ExceptionPublisher.Publish(new Exception(msg, ar.Exception));
                    _LornenoRequestException = ar.Exception;

                    if (OnLornenoError != null)
                        FireOnLornenoError(error, false);

                    return;
                }
                else
                {
                    // Unclassified failures are reported, passed to NotifyError, and stop the
                    // manager with a disconnection notice.
                    error = new Error(String.Format("Error occured while arbussing in {0}.", "LornenoCallBack"),
                        objWebAF.ClientLocation, ar.Exception);

                    if (OnLornenoError != null)
                        FireOnLornenoError(error, false);
                    
                    //pass ex to service host;
                    this.NotifyError(ar);

                    ArbussingOperationState = ArbussingState.Stopped;
					//notify connectionmanager
                    ConnectionManager.PublishServerDisconnection();
                    if (OnStopArbussingRecipe != null)
                        FireOnStop();

                    return;
                }
            }
            // On success, this request's agent is released before the next chunk creates a new
            // one.
            DisposeServiceAgent();

            LornenoFile objAF = Convert.ToLornenoFile(objWebAF);
            // The file is marked as uploading before the progress event, so subscribers see that
            // state.
            objAF.FileState = LornenoFileState.Uploading;


            if (ArbussingOperationState != ArbussingState.Stopped)
            {
                // Progress is raised once per acknowledged middle chunk, with the total encrypted
                // length as its figure.
                if (OnLornenoProgressRecipe != null)
                    FireOnLornenoProgressRecipe(this.renderedRecipeSize, objAF);
                LornenoRecipe(objAF);
            }
            else
            {
                this.CloseBinaryReader();
                DeleteFile(Helper.GetEncryptedFilePath(objAF.LornenoFileID));
                if (OnCancelArbussingRecipe != null)
                    FireOnCancelArbussing();
            }

        }


        /// <summary>
        /// Sends the final chunk, or null when the encrypted file was empty. The reader is closed
        /// first because the data is already in memory. It is public, but its reply handler depends
        /// on state set earlier in the chain: renderedRecipeSize, _ToBeArbussed, _indermediatetime
        /// and the instrumentation record.
        /// </summary>
        public void EndLornenoRecipe(LornenoFile objAF, byte[] data)
        {
            if (ArbussingOperationState != ArbussingState.Stopped)
            {
                WebLornenoFile objWebAF = Convert.ToWebLornenoFile(objAF);
                this.CloseBinaryReader();
                objServiceAgent = CreateServiceAgent();
                // The finish reply goes to EndLornenoRecipeCallBack, which also handles the
                // single-buffer full-recipe reply.
                objServiceAgent.BeginFinishRecipeArbussing(objWebAF, data,
                    new LornenoCallbackDelegate(EndLornenoRecipeCallBack));

            }
            else
            {
                this.CloseBinaryReader();
                if (OnCancelArbussingRecipe != null)
                    FireOnCancelArbussing();
            }
            

        }

        private void EndLornenoRecipeCallBack(WebLornenoFile objWebAF, AsyncResult ar)
        {
            
            // A Stop set while the finish request was in flight discards the encrypted file and
            // reports a cancel.
            if (ArbussingOperationState == ArbussingState.Stopped)
            {
                this.CloseBinaryReader();
                if (objWebAF != null)
                    DeleteFile(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID));
                if (OnCancelArbussingRecipe != null)
                    FireOnCancelArbussing();
                return;
            }

            if (!CanContinue(ar))
            {
                // On failure, the reader, the agent and the encrypted file are released before the
                // exception is classified.
                this.CloseBinaryReader();
                DisposeServiceAgent();
                if (objWebAF != null)
                    DeleteFile(Helper.GetEncryptedFilePath(objWebAF.LornenoFileID));
                Error error = null;
                if (ar.Exception.GetType() == typeof(WebAccessException))
                {
                    ArbussingOperationState = ArbussingState.Stopped;
					//notify connectionmanager
                    ConnectionManager.PublishServerDisconnection();
                    if (OnStopArbussingRecipe != null)
                        FireOnStop();
                    return;
                }
                // Protocol violations and receive failures are reported with the retry flag set;
                // the message includes file details when the file object is present.
                if (IsProtocolViolation(ar.Exception) || IsRecieveFailure(ar.Exception))
                {


                    string msg = String.Empty;
                    if (objWebAF != null)
                        msg = String.Format("Error occured while arbussing in {0}.", "EndLorneno")
                            + String.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
                                                        objWebAF.Name,
                                                        objWebAF.Size,
                                                        objWebAF.ClientLocation
                                                    );
                    else
                        msg = String.Format("Error occured while arbussing in {0}.", "EndLorneno");

                    error = new Error(msg,
                                                " Try arbussing after some time.", ar.Exception);
                    ExceptionPublisher.Publish(new Exception(msg, ar.Exception));
                    _LornenoRequestException = ar.Exception;
                    if (OnLornenoError != null)
                        FireOnLornenoError(error, true);

                    return;
                }

                // For server errors, only CNTNTSVC2 raises OnProcessError and builds an Error.
                // After reporting, the reference pool item is removed as well.
                LornenoServerException ex = ar.Exception as LornenoServerException;

                if (ex != null)
                {
                    String msg = String.Empty;
                    if (ex.ErrorCode == "CNTNTSVC2")
                    {
                        if (OnProcessError != null)
                            FireOnProcessError(new ProcessErrorEventArgs(ex));

                        msg=String.Format("Error occured while arbussing in {0}.", "EndLornenoRecipeCallBack");
                        error = new Error(msg,
                                                    " Try arbussing after some time.", ex);
                    }
                    ExceptionPublisher.Publish(new Exception(msg, ar.Exception));
                    _LornenoRequestException = ar.Exception;
                    if (OnLornenoError != null)
                        FireOnLornenoError(error, false);
                    // Exceptions thrown while deleting the item are ignored, so only the error
                    // already reported reaches subscribers.
                    if (_objLornenoFileReferencePoolManager!=null)
                    {
                        try
                        {
                            _objLornenoFileReferencePoolManager.DeleteReferencePoolItem(_ToBeArbussed.LornenoFileID);
                        }
                        catch (Exception ) //Quite irritatibg messages if an exception is raised.
                        {
                            //Just silently bypassing the messages, if any anxception occurs while deleting the recipe...
                            //Note since no action is to be taken after this, so there can be an EMPTY catch block...
                        }
                    }
                    return;
                }
                else
                {
                    string msg = String.Empty;
                    if (objWebAF != null)
                        msg = String.Format("Error occured while arbussing in {0}.", "EndLorneno")
                            + String.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
                                                        objWebAF.Name,
                                                        objWebAF.Size,
                                                        objWebAF.ClientLocation
                                                    );
                    else
                        msg = String.Format("Error occured while arbussing in {0}.", "EndLorneno");

                    // This branch uses a different hint text, but the flow matches the other
                    // callbacks: notify the service host, stop, publish the disconnection and
                    // raise the stop event.
                    error = new Error(msg,
                        "This might be problem with your network. Contact system admin.", ar.Exception);

                    //pass ex to service host;
                    this.NotifyError(ar);

                    ArbussingOperationState = ArbussingState.Stopped;
					//notify connectionmanager
                    ConnectionManager.PublishServerDisconnection();
                    if (OnStopArbussingRecipe != null)
                        FireOnStop();

                    return;

                }
            }
            

            DisposeServiceAgent();

            // On success, the server's location and arbussed time are copied onto the local file.
            LornenoFile objAF = Convert.ToLornenoFile(objWebAF);
            objAF.ServerLocation = objWebAF.ServerLocation;
            objAF.LastArbussed = objWebAF.LastArbussed.ToUniversalTime();

            //now compute SpaceOccupied (in DB)
            LornenoFile objOldFile = objALM.GetLornenoFile(objAF.LornenoFileID);
            // The stored record's LastArbussed shows whether this file was uploaded before.
            // MinValue means a first upload, so its full size is charged.
            ConfigMemberShip objConfigMemberShip = this.objConfigMgr.GetMemberShipConfiguration();
            // Example: a file stored before at 1000 bytes and now 1500 grows SpaceOccupied by 500.
            // With SpaceProvided 10000 and SpaceOccupied now 4500, SpaceLeft becomes 5500. A
            // smaller file gives a negative difference and frees space.
            if (objOldFile.LastArbussed != DateTime.MinValue)
            {
                // Adds the new size minus the old size to SpaceOccupied.
                long difference = objAF.Size - objOldFile.Size;
                objConfigMemberShip = this.objConfigMgr.GetMemberShipConfiguration();
                objConfigMemberShip.SpaceOccupied += difference;
                objConfigMemberShip.SpaceLeft = objConfigMemberShip.SpaceProvided
                    - objConfigMemberShip.SpaceOccupied;

                this.objConfigMgr.SetMemberShipConfiguration(objConfigMemberShip);

            }
            else
            {
                 // First upload, for example a 2000-byte file with SpaceProvided 10000:
                 // SpaceOccupied rises from 4000 to 6000 and SpaceLeft falls from 6000 to 4000.
                 objConfigMemberShip = this.objConfigMgr.GetMemberShipConfiguration();
                objConfigMemberShip.SpaceOccupied += objAF.Size;
                objConfigMemberShip.SpaceLeft = objConfigMemberShip.SpaceProvided
                    - objConfigMemberShip.SpaceOccupied;

                this.objConfigMgr.SetMemberShipConfiguration(objConfigMemberShip);
            }
            // The reader is closed before the encrypted file is deleted below, because the delete
            // would otherwise meet an open handle.
            this.CloseBinaryReader();
            //now set the LastArbussed date after computing SpaceOccupied.
            objAF.LastArbussed = objWebAF.LastArbussed;

            //now Update the library here...
            objALM.UpdateLornenoFile(objAF);


            // Delete encrypted file
            DeleteFile(Helper.GetEncryptedFilePath(objAF.LornenoFileID));

            // The end event fires after the library update and the deletion of the encrypted file.
            if (OnEndLornenoRecipe != null)
                FireOnEndLornenoRecipe(this.renderedRecipeSize, objAF);

            // ArbussingTime runs from the end of encoding to this reply, so it covers compression,
            // encryption and every chunk.
            objDifferentialDetail.EndTime =DateTime.Now;
            objDifferentialDetail.ArbussingTime = objDifferentialDetail.EndTime - this._indermediatetime;

            // The completed instrumentation record is stored through the report manager once per
            // successful upload.
            DifferentialReportManager objReportManager = new DifferentialReportManager();

            objReportManager.InsertInstrumentation(objDifferentialDetail);
            objReportManager = null;

            //Save the configuration...
            try
            {
                // Saving comes last. A failed save is reported only as a warning and a published
                // exception, because the upload itself has already completed.
                this.objConfigMgr.Save();
            }
            catch (ConfigurationSaveException ex)
            {
                Warning objWarning = new Warning("Error occured while saving configuration.", "", "There might be some mismatch in your server space.", ex);
                FireOnLornenoWarning(objWarning);
                //Explicitly publish the exception.
                ExceptionPublisher.Publish( new Exception("Error occured while saving configuration.", ex) );
            }
        }

        #region Fired Events

        private void FireOnBeginLorneno(LornenoFile objAF)
        {
            this.ProcessDelegate(OnBeginLornenoRecipe,
                this.renderedRecipeSize , objAF);
        }

        private void FireOnEndLorneno(LornenoFile objAF)
        {
            this.ProcessDelegate(OnEndLornenoRecipe, this.renderedRecipeSize , objAF);
        }

        private void FireOnBeginArbussing()
        {
            this.ProcessDelegate(OnBeginArbussingRecipe);
        }

        private void FireOnCompleteArbussing()
        {
            this.ProcessDelegate(OnCompleteArbussingRecipe);
        }

        /// <summary>
        /// Setting Stopped before raising the event means a cancel from any step leaves the manager
        /// stopped until LornenoNow sets Started again.
        /// </summary>
        private void FireOnCancelArbussing()
        {
            this.ArbussingOperationState = ArbussingState.Stopped ;
            this.ProcessDelegate(OnCancelArbussingRecipe);
        }

        private void FireOnSpaceExcceded()
        {
            this.ProcessDelegate(OnSpaceExccededRecipe);
        }

        private void FireOnStop()
        {
            this.ProcessDelegate(OnStopArbussingRecipe);
        }

        private void FireOnLornenoError(Error objError, bool bRetry)
        {
            this.ProcessDelegate(OnLornenoError, objError, bRetry);
        }

        private void FireOnLornenoWarning(Warning objWarning)
        {
            this.ProcessDelegate(OnLornenoWarning, objWarning);
        }

        private void FireOnRecipeError(LornenoFile objLornenoFile)
        {
            this.ProcessDelegate(OnRecipeError, objLornenoFile);
        }

        private void FireOnProcessError(ProcessErrorEventArgs args)
        {
            this.ProcessDelegate(OnProcessError, this, args);
        }

        private void FireOnBeginLornenoRecipe(double totalSize , LornenoFile objAF )
        {
            this.ProcessDelegate(OnBeginLornenoRecipe,
                 totalSize , objAF);
        }

        private void FireOnLornenoProgressRecipe(double totalSize, LornenoFile objAF)
        {
            this.ProcessDelegate(OnLornenoProgressRecipe, totalSize, objAF);
        }

        private void FireOnEndLornenoRecipe(double totalSize,  LornenoFile objAF)
        {
            this.ProcessDelegate(OnEndLornenoRecipe,
                                 totalSize,  objAF);
        }
        #endregion
        
        /// <summary>
        /// Each subscriber in the invocation list is invoked separately, so each can be marshalled
        /// to its own thread. A null delegate means there are no subscribers and does nothing. An
        /// exception from one handler ends the loop, so the remaining handlers are not called.
        /// </summary>
        private void ProcessDelegate(Delegate del, params object[] args)
        {
            if (del == null)
                return;

            Delegate[] delArray = del.GetInvocationList();

            foreach (Delegate Del in delArray)
            {
                InvokeDelegate(Del, args);
            }
        }

        /// <summary>
        /// A handler whose target implements ISynchronizeInvoke, such as a Windows Forms control,
        /// runs through Invoke on that object's thread when InvokeRequired is true, and the caller
        /// waits for it. Static handlers and other targets run on the calling thread.
        /// </summary>
        private void InvokeDelegate(Delegate del, object[] args)
        {
            ISynchronizeInvoke synchronizer = del.Target as ISynchronizeInvoke;
            if (synchronizer != null)
            {
                if (synchronizer.InvokeRequired)
                {
                    // Invoke blocks until the handler finishes; an exception the handler throws
                    // reaches this caller.
                    synchronizer.Invoke(del, args);
                }
                else
                {
                    // DynamicInvoke wraps any exception the handler throws in a
                    // TargetInvocationException.
                    del.DynamicInvoke(args);
                }
            }
            else
            {
                del.DynamicInvoke(args);
            }
        }

        
        /// <summary>
        /// Built fresh for each request from a new configuration object, using the first configured
        /// web connection's address, the member ID and the proxy settings. An empty connection list
        /// makes the [0] index throw IndexOutOfRangeException.
        /// </summary>
        private ContentManagementServiceAgent CreateServiceAgent()
        {

            ConfigurationManager objConfigMgr = ConfigurationManager.CreateConfiguration();
            ConfigWebConnection[] objWebConnections = objConfigMgr.GetWebConnectionConfiguration();
            ConfigMemberShip objConfigMemberShip = objConfigMgr.GetMemberShipConfiguration();
            ContentManagementServiceAgent objServiceAgent =
                                            new ContentManagementServiceAgent(objWebConnections[0].ServiceAddress
                                            , objConfigMemberShip.MemberID, objConfigMgr.GetProxyInformation()
                                            );
            return objServiceAgent;

        }

        /// <summary>
        /// Clears the field after disposing, so a second call does nothing.
        /// </summary>
        private void DisposeServiceAgent()
        {
            if (objServiceAgent != null)
            {
                objServiceAgent.Dispose();
                objServiceAgent = null;
            }
        }

        /// <summary>
        /// Closing the reader also closes its FileStream, which releases the encrypted file so it
        /// can be deleted. The field is cleared, so repeated calls do nothing.
        /// </summary>
        private void CloseBinaryReader()
        {
            if( br != null )
            {
                br.Close();
                br = null;
            }
        }

        /// <summary>
        /// Deletion is best effort: any exception is swallowed, so a locked file or a bad path
        /// never interrupts the caller's flow.
        /// </summary>
        private void DeleteFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The comparison is by exact type, so subclasses of LornenoProtocolViolationException do
        /// not match.
        /// </summary>
        private bool IsProtocolViolation(Exception ex)
        {
            if (ex.GetType() == typeof(LornenoProtocolViolationException))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The comparison is by exact type, so subclasses of RecieveFailureException do not match.
        /// </summary>
        private bool IsRecieveFailure(Exception ex)
        {
            if (ex.GetType() == typeof(RecieveFailureException))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Compresses the recipe into the compressed path using the provider named in
        /// configuration. The same provider name selects the agent in DeCompress.
        /// </summary>
        private void Compress(string sLornenoFileID)
        {
            string CompressionMethod = objConfigMgr.GetCompressionProviderConfiguration().ProviderName;
            string CompressedFilePath = Helper.GetCompressedFilePath(sLornenoFileID);

            ArbussingHelper objArbHelper = ArbussingHelper.Create();
            CompressionAgent objCompAgent = objArbHelper.GetCompressionAgent(CompressionMethod);

            objCompAgent.CompressFile(Helper.GetRecipePath(sLornenoFileID), CompressedFilePath);
        
        }

        /// <summary>
        /// Expands the stored reference pool item from the default pool path into the decompressed
        /// path that LornenoNow encodes against.
        /// </summary>
        private void DeCompress(string sLornenoFileID)
        {
            string  strRefPath= Helper.GetReferencePoolItemPath( Helper.GetReferencePoolDefaultPath(),
                    sLornenoFileID);
            string strDeCom = Helper.GetDeCompressedFilePath(sLornenoFileID);
            string strComMethod = objConfigMgr.GetCompressionProviderConfiguration().ProviderName;

            ArbussingHelper objArbHelper = ArbussingHelper.Create();
            CompressionAgent objComAgent = objArbHelper.GetCompressionAgent(strComMethod);
            objComAgent.DeCompressFile(strRefPath, strDeCom);
        }

        /// <summary>
        /// Encrypts the compressed file into the encrypted path and records the resulting size in
        /// the instrumentation record. The encryption location is created first.
        /// </summary>
        private void Encrypt(string sLornenoFileID)
        {
            //if protectedkeys has lost, create it.
            Helper.CreateEncryptionLocation();

            string sEncryptedFilePath = Helper.GetEncryptedFilePath(sLornenoFileID);

            //create crytpographer

            ArbussingHelper objArbHelper = ArbussingHelper.Create();
            FileCryptographer objFileCryptographer = objArbHelper.GetFileCryptographer();
            objFileCryptographer.EncryptFile(Helper.GetCompressedFilePath(sLornenoFileID), sEncryptedFilePath);
            FileInfo objInfo = new FileInfo(sEncryptedFilePath);
            // This is the size after compression and encryption, which BeginLornenoRecipe later
            // reads again as renderedRecipeSize.
            objDifferentialDetail.RecipeSizeAfterCnE = objInfo.Length;
        }

        private void Decrypt(string sLornenoFileID)
        {
            string sSourceFile = Helper.GetReferencePoolItemPath(Helper.GetReferencePoolDefaultPath(), sLornenoFileID);
            string sDestinationFile = Helper.GetDecryptedFilePath(sLornenoFileID);

            ArbussingHelper objArbHelper = ArbussingHelper.Create();
            FileCryptographer objFileCryptographer = objArbHelper.GetFileCryptographer();
            objFileCryptographer.DecryptFile(sSourceFile, sDestinationFile);
        }

        #endregion
        #region IDisposable Members

        /// <summary>
        /// Setting Stopped makes any reply still in flight take its cancel branch, and the open
        /// reader is closed at once.
        /// </summary>
        public void Dispose()
        {

            ArbussingOperationState = ArbussingState.Stopped;
            CloseBinaryReader();

        }

        #endregion
    }

}
