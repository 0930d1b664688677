using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.ComponentModel;

using Lorneno.Common;

using Lorneno.Utility.Compression;
using Lorneno.Utility.Encryption;
using Lorneno.Client.Resources;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.BusinessObjects;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Collections.Generic;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    /// <summary>
    /// The events are static, so subscribers hear from every Restorer instance. The working state,
    /// the current file collection and the result lists belong to one instance, and both RestoreNow
    /// and RestoreArchive overwrite them, so two runs on the same instance would write to the same
    /// fields.
    /// </summary>
    public class Restorer
    {
        /// <summary>
        /// Stopped is the cancel signal: CheckIfRestorationCancelled and the decryption and
        /// decompression progress handlers poll it, and the disk-full paths set it when the user
        /// declines to retry. Each run sets it to Restoring when it starts. The setter locks the
        /// instance, but the getter reads without the lock.
        /// </summary>
        public RestorationState RestorationOperationState
        {
            set
            {
                lock (this)
                {
                    _restorationState = value;
                }
            }
            get { return _restorationState; }
        }

        /// <summary>
        /// The save-as and successfully restored lists get a ClientLocation indexer, and the
        /// deleted list gets none. These three lists are what FireOnCompleteRestoration hands to
        /// subscribers when a run ends.
        /// </summary>
        public Restorer()
        {
            _objDeletedFiles = new ArchivalFiles();
            _saveAsFiles = new ArchivalFiles();

            _saveAsFiles.AddIndexer("ClientLocation");

            _objSuccessfullRestoredFiles = new ArchivalFiles();
            _objSuccessfullRestoredFiles.AddIndexer("ClientLocation");
        }
        #region delegates + Events
        /// <summary>
        /// Matches the signature of RestoreNow so that BeginRestoreNow can run it through
        /// BeginInvoke. RestoreArchiveHandler below does the same for RestoreArchive.
        /// </summary>
        public delegate void RestoreNowHandler(ArchivalFiles objArchivalFiles, Hashtable htInnerTable);
        public delegate void RestoreArchiveHandler(Hashtable htBag, Hashtable htInnerTable);

        public delegate void FileProgressHandler(object sender, FileProgressEventArgs evtArg);
        public delegate void FileErrorHandler(object sender, RestorationErrorEventArg evtArg);
        public delegate void FileProcessCompeletedHandler(object sender, ArchivalFileEventArg evtArg);

        /// <summary>
        /// Each event is static, and each Fire method passes it to ProcessDelegate, which calls
        /// every subscriber in turn. A subscriber that throws is published and does not stop the
        /// others or the restoration.
        /// </summary>
        static public event EventHandler OnCompressionStarted;
        static public event EventHandler OnCompressionStopped;

        static public event MediaWriter.ProgressDelegate OnCompressionProgress;

        static public event EventHandler OnCompressionCompleted;
        static public event FileProcessCompeletedHandler OnFileCompressed;
        static public event EventHandler OnEncryptionStarted;
        static public event EventHandler OnEncryptionStopped;

        static public event MediaWriter.ProgressDelegate OnEncryptionProgress;

        static public event EventHandler OnEncryptionCompleted;
        static public event FileProcessCompeletedHandler OnFileEncrypted;
        static public event FileProcessCompletedHandler OnFileRestored;
        static public event FileErrorHandler OnFileError;

        static public event EventHandler onStartRestoration;
        static public event CompleteRestorationHandler OnCompleteRestoration;
        static public event EventHandler OnCancelRestoration;

        static public event MediaWriter.ProgressDelegate OnRestorationProgress;
        static public event RestoreArchivalFileHandler OnRestoreArchivalFileHandler; 
        static public event RestorationProcessStateChangedHandler onRestorationStateChanged;

        /// <summary>
        /// Only the first subscriber in this event's invocation list is asked, through
        /// InvokeReturnDelegate, and its bool answer decides the outcome: true retries or carries
        /// on, false sets the state to Stopped. A subscriber that throws counts as false.
        /// </summary>
        static public event DiskFullExceptionHandler OnDiskFullException;

        static public event EventHandler OnBeginFileCopy;
        static public event EventHandler OnEndFileCopy;
        #endregion

        #region static methods that fire Events

        static private void FireOnCompressionStarted(object sender)
        {
            Trace.WriteLine("Compression Started");
            EventArgs e = EventArgs.Empty;
            ProcessDelegate(OnCompressionStarted, new object[] { sender, e });
        }

        static private void FireOnRestorationStateChanged(object sender, RestorationState oRestorationState)
        {
            Trace.WriteLine("Restoration State Changed : " + oRestorationState);
            RestorationProcessStateEventArgs e = new RestorationProcessStateEventArgs(oRestorationState);
            ProcessDelegate(onRestorationStateChanged, new object[] { sender, e });
        }

        static private void FireOnCompressionStopped(object sender)
        {
            Trace.WriteLine("Compression Stopped");
            EventArgs e = EventArgs.Empty;
            ProcessDelegate(OnCompressionStopped, new object[] { sender, e });
        }

        static private void FireOnCompressionProgress(object sender, float progress)
        {
            ProcessProgressEventArgs e = new ProcessProgressEventArgs(progress);
            ProcessDelegate(OnCompressionProgress, new object[] { sender, e });
        }

        static private void FireOnCompressionCompleted(object sender)
        {
            Trace.WriteLine("Compression completed");
            EventArgs e = EventArgs.Empty;
            ProcessDelegate(OnCompressionCompleted, new object[] { sender, e });
        }
        static private void FireOnFileCompressed(object sender, ArchivalFile objArchivalFile)
        {
            Trace.WriteLine("File Compressed : " + objArchivalFile.Name);
            ArchivalFileEventArg e = new ArchivalFileEventArg(objArchivalFile);
            ProcessDelegate(OnFileCompressed, new object[] { sender, e });
        }

        static private void FireOnEncryptionStarted(object sender)
        {
            Trace.WriteLine("Encryption Started ");
            EventArgs e = EventArgs.Empty;
            ProcessDelegate(OnEncryptionStarted, new object[] { sender, e });
        }

        static private void FireOnEncryptionStopped(object sender)
        {
            Trace.WriteLine("Encryption Stopped ");
            EventArgs e = EventArgs.Empty;
            ProcessDelegate(OnEncryptionStopped, new object[] { sender, e });
        }

        static private void FireOnFileEncrypted(object sender, ArchivalFile objArchivalFile)
        {
            Trace.WriteLine("File Encrypted :" + objArchivalFile.ClientLocation);
            ArchivalFileEventArg e = new ArchivalFileEventArg(objArchivalFile);
            ProcessDelegate(OnFileEncrypted, new object[] { sender, e });
        }

        static private void FireOnEncrytionProgress(object sender, float progress)
        {
            ProcessProgressEventArgs e = new ProcessProgressEventArgs(progress);
            ProcessDelegate(OnEncryptionProgress, new object[] { sender, e });
        }

        static private void FireOnEncryptionCompleted(object sender)
        {
            Trace.WriteLine("Encryption completed");
            EventArgs e = EventArgs.Empty;
            ProcessDelegate(OnEncryptionCompleted, new object[] { sender, e });
        }

        /// <summary>
        /// A failure while building the progress arguments is swallowed, so progress reporting can
        /// never end a restoration.
        /// </summary>
        private void FireOnRestorationProgress(object sender, float progress)
        {
            try
            {
                ProcessProgressEventArgs e = new ProcessProgressEventArgs(progress);
                ProcessDelegate(OnRestorationProgress, new object[] { sender, e });
            }
            catch
            {
            }
        }


        /// <summary>
        /// Subscribers receive the file, the phase in which the failure happened (Copying,
        /// Decrypting or Decompresing) and the cause. PerformFileErrorOperation is the only caller
        /// and raises this only once it has resolved the path to a file in the current collection.
        /// </summary>
        private void FireOnFileError(object sender, ArchivalFile objArchivalFile, RestorationState restorationState, Exception exCause)
        {
            RestorationErrorEventArg e = new RestorationErrorEventArg(objArchivalFile, restorationState, exCause);
            ProcessDelegate(OnFileError, new object[] { sender, e });
        }



        /// <summary>
        /// Subscribers of onStartRestoration, OnCancelRestoration, OnBeginFileCopy and
        /// OnEndFileCopy receive null instead of EventArgs.Empty, so handlers must not dereference
        /// the argument.
        /// </summary>
        private void FireOnStartRestoration()
        {
            ProcessDelegate(onStartRestoration, new object[] { this, null });
        }

        /// <summary>
        /// RestoreArchive calls this with three nulls when it has no jobs, so handlers must accept
        /// null lists.
        /// </summary>
        private void FireOnCompleteRestoration(ArchivalFiles successFullyRestoreFiles, ArchivalFiles deletedFiles, ArchivalFiles saveAsFiles)
        {
            CompleteRestorationEventArgs e = new CompleteRestorationEventArgs(successFullyRestoreFiles, deletedFiles, saveAsFiles);
            ProcessDelegate(OnCompleteRestoration, new object[] { this, e });
        }

        private void FireOnCancelRestoration()
        {
            ProcessDelegate(OnCancelRestoration, new object[] { this, null });
        }

        //Generic file restored event
        private void FireOnFileRestore(object sender, ArchivalFile oArchivalFile)
        {
            // The sender passed to subscribers is always this instance; the sender parameter is
            // not used. AddRestoredArchivalFile raises this just before it replaces the target
            // file.
            ProcessDelegate(OnFileRestored, new object[] { this, new ArchivalFileEventArg(oArchivalFile) });
        }

        private void FireOnBeginFileCopy()
        {
            ProcessDelegate(OnBeginFileCopy, new object[] { this, null });
        }

        private void FireOnEndFileCopy()
        {
            ProcessDelegate(OnEndFileCopy, new object[] { this, null });
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// RestoreNow runs on a thread-pool thread. The delegate itself is passed as the async
        /// state because RestoreNowCallBack casts AsyncState back to RestoreNowHandler to call
        /// EndInvoke. The callback given here must therefore end up in RestoreNowCallBack with this
        /// result.
        /// </summary>
        public IAsyncResult BeginRestoreNow(ArchivalFiles objArchivalFiles, Hashtable htArchivalJobHistories, AsyncCallback objAyncCallBack)
        {
            RestoreNowHandler objRestoreNow = new RestoreNowHandler(RestoreNow);
            return objRestoreNow.BeginInvoke(objArchivalFiles, htArchivalJobHistories, objAyncCallBack, objRestoreNow);
        }

        /// <summary>
        /// Runs on the worker thread once RestoreNow has returned or thrown, and raises completion
        /// with the lists collected during the run.
        /// </summary>
        public void RestoreNowCallBack(IAsyncResult objIAsyncResult)
        {
            ArgumentValidation.CheckForNullReference(objIAsyncResult, "IAsyncResult ");
            RestoreNowHandler objRestorerNowHandler = (RestoreNowHandler)objIAsyncResult.AsyncState;
            try
            {
                // EndInvoke rethrows any exception from RestoreNow here, to the caller of the
                // callback, before completion is raised, so a failed run is not reported complete.
                objRestorerNowHandler.EndInvoke(objIAsyncResult);

                FireOnCompleteRestoration(_objSuccessfullRestoredFiles, _objDeletedFiles, _saveAsFiles);
            }
            finally
            {
                // Clearing happens in finally so the next run starts with empty restored and
                // deleted lists even when EndInvoke rethrows. The cancel event is raised after
                // completion when the state is Stopped, whether the user cancelled or a disk-full
                // answer stopped the run.
                _objSuccessfullRestoredFiles.Clear();
                _objDeletedFiles.Clear();

                if (RestorationOperationState == RestorationState.Stopped)
                {
                    FireOnCancelRestoration();
                }
            }
        }

        /// <summary>
        /// Restores each file on its own, in the order of a snapshot array, so changes to the
        /// caller's collection during the run are not seen. Encrypted files are decrypted from
        /// ServerLocation and unencrypted ones are copied from it. Either way, the result lands in
        /// the temporary "0.&lt;ArchivalFileID&gt;" file that AddRestoredArchivalFile moves into
        /// place. Failures of a single file raise OnFileError and the loop goes on; a missing media
        /// folder, an IOException while decrypting, a missing media while copying, or a security
        /// failure are thrown and end the run.
        /// </summary>
        public void RestoreNow(ArchivalFiles objArchivalFiles, Hashtable htArchivalJobHistories)
        {
            ArgumentValidation.CheckForNullReference(objArchivalFiles, "ArchivalFile to restore");
            ArgumentValidation.CheckForNullReference(htArchivalJobHistories, "ArchivalJobHistories");

            string strServerPath = string.Empty;
            string strTemporaryPath = string.Empty;

            _objArchivalFiles = objArchivalFiles;

            // The list manager is created before any file is handled; what it sets up is not
            // visible from here.
            ArchivalListManager.CreateArchivalListManager();
            RestorationOperationState = RestorationState.Restoring;
            FireOnRestorationStateChanged(this, RestorationState.Restoring);
            // Resets the running byte total that CalculateProgress adds to, so percentages start
            // from zero for this run.
            lnPreviousProgress = 0;

            ArchivalFile objArchivalFile;

            ArchivalJobHistoryInfo objArchivalJobHistory;

            ArchivalFile[] arrArchivalFile = new ArchivalFile[_objArchivalFiles.Count];
            _objArchivalFiles.CopyTo(arrArchivalFile, 0);

            for (int I = 0; I < arrArchivalFile.Length; I++)
            {
                objArchivalFile = arrArchivalFile[I];
                // Checked before every file, so setting the state to Stopped ends the run after
                // the file in hand. A run stopped this way returns normally, and
                // RestoreNowCallBack then raises completion and cancellation.
                if (CheckIfRestorationCancelled())
                {
                    return;
                }

                if (objArchivalFile == null) continue;

                // The rest of the loop works on the clone, so AddRestoredArchivalFile records the
                // clone, not the array entry, in the result lists.
                objArchivalFile = objArchivalFile.Clone() as ArchivalFile;

                // The job history is found by the file's ArchivalSetWriteTime key. With no entry
                // the media check below is skipped and the file goes down the plain copy branch.
                objArchivalJobHistory = htArchivalJobHistories[objArchivalFile.ArchivalSetWriteTime] as ArchivalJobHistoryInfo;

                // A missing archival location throws out of RestoreNow and ends the whole run,
                // since every later file of that set would fail the same way.
                if (objArchivalJobHistory != null && !Directory.Exists(objArchivalJobHistory.ArchivalLocation))
                {
                    throw new MediaNotFoundException("Destination Media not found");
                }
                if (objArchivalJobHistory != null && objArchivalJobHistory.IsEncryptionRequired)
                {
                    // Worked example: a ClientLocation of C:\Docs\a.txt with ArchivalFileID 17
                    // gives C:\Docs\0.17. The decrypted data goes there first, so the existing
                    // a.txt is replaced only once a complete copy exists.
                    strTemporaryPath = Path.Combine(Path.GetDirectoryName(objArchivalFile.ClientLocation), "0." + objArchivalFile.ArchivalFileID);
                    strServerPath = objArchivalFile.ServerLocation;

                    if (CheckIfRestorationCancelled())
                    {
                        return;
                    }

                    if (File.Exists(strServerPath))
                    {
                        try
                        {
                            // Creates the target folder in case it was removed since archiving, so
                            // the decryptor can write the temporary file.
                            Directory.CreateDirectory(Path.GetDirectoryName(strTemporaryPath));
                            // A RestorationException from failing to create the cryptographer
                            // lands in the general catch below and is reported as a Decrypting
                            // error for this file.
                            DeEncryptSingleFile(strServerPath, strTemporaryPath, objArchivalJobHistory.EncryptionProviderName);
                        }
                        catch (CryptographicException ex)
                        {
                            FileHelper.DeleteFile(strTemporaryPath);
                            // Bad key or corrupt data affects only this file: the partial output
                            // is deleted and the loop continues with the next file.
                            PerformFileErrorOperation(strTemporaryPath, RestorationState.Decrypting, ex);
                        }
                        catch (FileCryptographyException ex)
                        {
                            FileHelper.DeleteFile(strTemporaryPath);

                            // When the user answers true, I-- followed by continue makes the
                            // loop's increment return to the same index, so the file is cloned and
                            // decrypted again. An answer of false, or having no subscriber, stops
                            // the run and leaves the loop.
                            if (ex.ErrorCode == ENCR_FILE_NOT_ENOUGH_DISK_SPACE)
                            {
                                if (OnDiskFullException != null)
                                {
                                    //Send event message to UI to raise a error message
                                    Delegate[] del = OnDiskFullException.GetInvocationList();
                                    string strDriveVolume = GetVolumeLetter(objArchivalFile.ClientLocation);
                                    string message = string.Format(Lorneno.Client.Resources.UserMessages.ARCHIVALAGENT_ERR_DISKFULL_RESTORE, strDriveVolume);

                                    try
                                    {
                                        if (InvokeReturnDelegate(del[0], new object[] { this, message, objArchivalFile }) == true)
                                        {
                                            I--;
                                            continue;
                                        }
                                        else
                                        {
                                            RestorationOperationState = RestorationState.Stopped;
                                            break;
                                        }
                                    }
                                    //Neglect any exception we get while calling plugin
                                    catch { }
                                }
                                else
                                {
                                    RestorationOperationState = RestorationState.Stopped;
                                    break;
                                }
                            }
                            else
                            {
                                // Other decryptor error codes are reported for this file with a
                                // MediaNotFoundException wrapper, and the loop goes on.
                                PerformFileErrorOperation(strTemporaryPath, RestorationState.Decrypting,
                                    new MediaNotFoundException(ex.Message, ex));
                            }
                        }
                        catch (IOException iex)
                        {
                            FileHelper.DeleteFile(strTemporaryPath);
                            // An IOException while decrypting is not treated per file: the run
                            // ends with a RestorationException that wraps a
                            // MediaNotFoundException.
                            throw new RestorationException("Error while restoring files", new MediaNotFoundException(iex.Message, iex));
                        }
                        catch (Exception exDecryptionError)
                        {
                            FileHelper.DeleteFile(strTemporaryPath);
                            PerformFileErrorOperation(strTemporaryPath, RestorationState.Decrypting, exDecryptionError);
                        }

                        
                        // A cancel during decryption can leave a partial temporary file, so it is
                        // deleted before returning.
                        if (CheckIfRestorationCancelled())
                        {
                            FileHelper.DeleteFile(strTemporaryPath);
                            return;
                        }

                        // This runs after every catch that did not exit the loop. A failed
                        // decryption arrives here with the temporary file already deleted, and
                        // the user's file at the target is then left as it is.
                        if (File.Exists(strTemporaryPath))
                            AddRestoredArchivalFile(objArchivalFile, strTemporaryPath);
                    }
                    else
                    {
                        // The server copy is missing, so the file is reported by its
                        // ArchivalFileID with a FileNotFoundException and the loop goes on.
                        PerformFileErrorOperation(objArchivalFile.ArchivalFileID, RestorationState.Decrypting,
                            new FileNotFoundException());
                    }
                }
                else //copy the files
                {
                    // Same temporary path rule as the encrypted branch: "0." plus the
                    // ArchivalFileID, in the folder of ClientLocation.
                    strServerPath = objArchivalFile.ServerLocation;
                    strTemporaryPath = Path.Combine(Path.GetDirectoryName(objArchivalFile.ClientLocation), "0." + objArchivalFile.ArchivalFileID);
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(strTemporaryPath));
                        // CopyFileToLocal turns low-level errors into
                        // ArchivalFileNotFoundException, MediaNotFoundException or
                        // RestorationException, and the catches below choose from these whether to
                        // skip the file, end the run, or ask about disk space.
                        CopyFileToLocal(strServerPath, strTemporaryPath);
                        //fire the appropriate events before clearing the local variables
                        AddRestoredArchivalFile(objArchivalFile, strTemporaryPath);
                    }
                    catch (ArchivalFileNotFoundException anfe)
                    {
                        // Only this file is missing on the media; it is reported and the loop
                        // continues.
                        FileHelper.DeleteFile(strTemporaryPath);
                        PerformFileErrorOperation(objArchivalFile.ClientLocation, RestorationState.Copying, anfe);
                    }
                    catch (MediaNotFoundException mnfe)
                    {
                        // The whole media is missing, so the run ends after the partial temporary
                        // file is removed.
                        ExceptionPublisher.Publish(mnfe);
                        FileHelper.DeleteFile(strTemporaryPath);
                        throw new RestorationException("Media not found while restoration", mnfe);
                    }
                    catch (RestorationException exRestorationError)//here we should check wheather disk is full or security exception
                    {
                        FileHelper.DeleteFile(strTemporaryPath);
                        ExceptionPublisher.Publish(exRestorationError);
                        // Only an inner exception whose type is exactly IOException, not a
                        // subclass, takes the disk-full path. CopyFileToLocal produces it from its
                        // own IOException catch.
                        if ((exRestorationError.InnerException != null) && exRestorationError.InnerException.GetType() == typeof(IOException))
                        {
                            if ((exRestorationError.InnerException != null) && IsDiskFullException(exRestorationError.InnerException))
                            {
                                if (OnDiskFullException != null)
                                {
                                    //Send event message to UI to raise a error message
                                    Delegate[] del = OnDiskFullException.GetInvocationList();
                                    string strDriveVolume = GetVolumeLetter(objArchivalFile.ClientLocation);
                                    string message = string.Format(Lorneno.Client.Resources.UserMessages.ARCHIVALAGENT_ERR_DISKFULL_RESTORE, strDriveVolume);

                                    try
                                    {
                                        if (InvokeReturnDelegate(del[0], new object[] { this, message, objArchivalFile }) == true)
                                        {
                                            // There is no continue here, so after I-- the loop's
                                            // increment returns to the same index and the copy is
                                            // retried when the user agrees.
                                            I--;
                                        }
                                        else
                                        {
                                            RestorationOperationState = RestorationState.Stopped;
                                        }
                                    }
                                    //Neglect any exception we get while calling plugin
                                    catch { }
                                }
                                else
                                {
                                    RestorationOperationState = RestorationState.Stopped;
                                }
                            }
                            else
                            {
                                PerformFileErrorOperation(objArchivalFile.Name, RestorationState.Decompresing, exRestorationError);
                            }
                        }
                        else
                        {
                            // CopyFileToLocal wraps UnauthorizedAccessException and
                            // System.Security.SecurityException in this SecurityException type.
                            // Access failures end the run, and any other inner cause becomes a
                            // Copying error for this file.
                            if (exRestorationError.InnerException.GetType() == typeof(SecurityException))
                            {
                                throw exRestorationError;
                            }
                            PerformFileErrorOperation(objArchivalFile.ClientLocation, RestorationState.Copying, exRestorationError);
                        }
                    }
                }
            }//end of for loop
        }

        /// <summary>
        /// Runs RestoreArchive on a thread-pool thread and passes the delegate as the async state,
        /// which RestoreArchiveCallBack casts back to call EndInvoke.
        /// </summary>
        public IAsyncResult BeginRestoreArchive(Hashtable htBag, Hashtable htArchivalJobHistories, AsyncCallback objAsyncCallBack)
        {
            RestoreArchiveHandler objRestoreArchive = new RestoreArchiveHandler(RestoreArchive);
            return objRestoreArchive.BeginInvoke(htBag, htArchivalJobHistories, objAsyncCallBack, objRestoreArchive);
        }

        /// <summary>
        /// The counterpart of RestoreNowCallBack for whole-archive runs. Completion is raised only
        /// when EndInvoke does not throw, and the lists are cleared either way.
        /// </summary>
        public void RestoreArchiveCallBack(IAsyncResult objIAsyncResult)
        {
            RestoreArchiveHandler objRestoreArchive = (RestoreArchiveHandler)objIAsyncResult.AsyncState;
            try
            {
                // EndInvoke rethrows here any exception RestoreArchive threw, before the completion
                // event, so a failed run is not reported complete.
                objRestoreArchive.EndInvoke(objIAsyncResult);
                FireOnCompleteRestoration(_objSuccessfullRestoredFiles, _objDeletedFiles, _saveAsFiles);
            }
            finally
            {
                //remove all the elements from collection
                _objSuccessfullRestoredFiles.Clear();
                _objDeletedFiles.Clear();

                if (RestorationOperationState == RestorationState.Stopped)
                {
                    FireOnCancelRestoration();
                }
            }
        }


        /// <summary>
        /// htBags maps each ArchivalJobID string to the ArchivalFiles to take from that job's
        /// archive, and htArchivalJobHistoryInfo maps the same IDs to job histories. Each job's
        /// archive is checked, decrypted into a temporary file if it is encrypted, and then
        /// decompressed. Files are moved into place one by one from the provider's per-file
        /// callback during Decompress, not after it. Any failure to find or decrypt an archive is
        /// thrown and ends the run.
        /// </summary>
        public void RestoreArchive(Hashtable htBags, Hashtable htArchivalJobHistoryInfo)
        {
            ArgumentValidation.CheckForNullReference(htBags, "HashTable Bag");
            ArgumentValidation.CheckForNullReference(htArchivalJobHistoryInfo, "InnerHashTable");

            _htArchivalJobHistories = htArchivalJobHistoryInfo;
            RestorationOperationState = RestorationState.Restoring;

            // With no jobs the state becomes Stopped and completion is raised at once with null
            // lists; the loop below then has nothing to process.
            if (htBags.Keys.Count == 0)
            {
                RestorationOperationState = RestorationState.Stopped;
                FireOnCompleteRestoration(null, null, null);
            }            

            lnPreviousProgress = 0;
            string strSource = string.Empty;
            Exception errorSource = null;

            FireOnRestorationStateChanged(this, RestorationState.Restoring);

            ArchivalJobHistoryInfo objArchivalJobHistoryInfo;
            string stemporaryFile;
            bool mediaNotFoundErrorInAllArchive = false;
            // Hashtable key order is not defined, so jobs are restored in no fixed order. A
            // failure on one job leaves the jobs already done restored.
            foreach (string strArchivalJobID in htBags.Keys)
            {
                if (CheckIfRestorationCancelled())
                {
                    break;
                }

                // Every key of htBags must have an entry here: a missing one gives null, and
                // reading ServerLocation on the next lines throws.
                objArchivalJobHistoryInfo = (ArchivalJobHistoryInfo)htArchivalJobHistoryInfo[strArchivalJobID];
                // Set for each job, because the decompression callbacks, CalculateProgress and
                // PerformFileErrorOperation all look files up in this field.
                _objArchivalFiles = (ArchivalFiles)htBags[strArchivalJobID];
                strSource = objArchivalJobHistoryInfo.ServerLocation;

                // A missing media folder or archive file throws straight out of the loop. The
                // remaining jobs are not tried.
                if (!Directory.Exists(objArchivalJobHistoryInfo.ArchivalLocation))
                {
                    mediaNotFoundErrorInAllArchive = true;
                    throw new MediaNotFoundException("Error reading from the destination media.", new Exception());
                }

                if (!File.Exists(strSource))
                {
                    mediaNotFoundErrorInAllArchive = true;
                    throw new ArchiveNotFoundException("Archive not present at the path. Error reading from destination path.", new Exception());
                }

                //handle encrypted archives
                if (objArchivalJobHistoryInfo.IsEncryptionRequired)
                {
                    Helper.CreateEncryptionLocation();
                    // The decrypted archive is written to the encryption location under the job's
                    // ID and then used as the decompression source.
                    stemporaryFile = Path.Combine(Helper.GetEncryptedLocation(), objArchivalJobHistoryInfo.ArchivalJobID);
                    FireOnRestorationStateChanged(this, RestorationState.Decrypting);
                    try
                    {
                        // A RestorationException from failing to create the cryptographer is
                        // caught by the general catch below and comes out as an invalid-archive
                        // failure.
                        DeEncryptFile(strSource, stemporaryFile, objArchivalJobHistoryInfo.EncryptionProviderName);
                    }
                    catch (CryptographicException)
                    {
                        FileHelper.DeleteFile(stemporaryFile);
                        throw new RestorationException("Invalid Archive couldn't be decrypted.", new InvalidArchiveException());
                    }
                    catch (FileCryptographyException fcex)
                    {
                        FileHelper.DeleteFile(stemporaryFile);
                        // Unlike RestoreNow, this path does not ask the user: a lack of disk space
                        // ends the run with a DiskFullException cause, and every other decryption
                        // failure ends it with InvalidArchiveException.
                        if (fcex.ErrorCode == ENCR_FILE_NOT_ENOUGH_DISK_SPACE)
                        {
                            throw new RestorationException("Disk was full during Encryption Process", new DiskFullException());
                        }
                        throw new RestorationException("Invalid Archive couldn't be decrypted.", new InvalidArchiveException());
                    }
                    catch (Exception)
                    {
                        FileHelper.DeleteFile(stemporaryFile);
                        throw new RestorationException("Invalid Archive couldn't be decrypted.", new InvalidArchiveException());
                    }
                    
                    // If the state became Stopped during decryption, the progress handler asked
                    // the decryptor to stop. Whatever was written is deleted and no further job is
                    // processed.
                    if (CheckIfRestorationCancelled())
                    {
                        FileHelper.DeleteFile(stemporaryFile);
                        break;
                    }
                    FireOnEncryptionCompleted(this);
                    FireOnRestorationStateChanged(this, RestorationState.Restoring);

                    // Decompress from the decrypted temporary copy, then delete it, also when
                    // decompressing fails. The original media file is only read.
                    try
                    {
                        Decompress(stemporaryFile, objArchivalJobHistoryInfo.CompressionProviderName, _objArchivalFiles.GetObject());
                    }
                    finally
                    {
                        FileHelper.DeleteFile(stemporaryFile);
                    }
                    FireOnCompressionCompleted(this);
                }
                else //handle plain archives
                {
                    // This path is built from the job ID in the temporary folder and is deleted
                    // around decompression. Decompression itself reads the media file in
                    // strSource.
                    stemporaryFile = Path.Combine(Helper.GetTemporaryFolderPath(), objArchivalJobHistoryInfo.ArchivalJobID);
                    FireOnRestorationStateChanged(this, RestorationState.Restoring);
                    
                    if (CheckIfRestorationCancelled())
                    {
                        FileHelper.DeleteFile(stemporaryFile);
                        break;
                    }

                    Helper.CreateCompressionLocation();
                    // Only the plain path raises compression started. Compression completed can
                    // also come from the provider's completion callback inside Decompress, so
                    // subscribers may see it more than once per job.
                    FireOnCompressionStarted(this);
                    // Here the source is the media file itself, which Decompress only reads.
                    Decompress(strSource, objArchivalJobHistoryInfo.CompressionProviderName, _objArchivalFiles.GetObject());
                    FileHelper.DeleteFile(stemporaryFile);
                    FireOnCompressionCompleted(this);
                }//end of if else
            }//end of for loop
            if(mediaNotFoundErrorInAllArchive==true && errorSource!=null)
                throw errorSource;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Only the Stopped state counts as cancelled. Callers check it between steps, so a cancel
        /// takes effect at the next check, not at once.
        /// </summary>
        private bool CheckIfRestorationCancelled()
        {
            if (RestorationOperationState == RestorationState.Stopped)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the cumulative percentage of bytes restored after this file and adds the file's
        /// size to the running total. Example with TotalData 1000: a 200-byte file gives
        /// (200+0)*100/1000 = 20, and a following 300-byte file gives (300+200)*100/1000 = 50. A
        /// zero TotalData or any exception yields 0 without advancing the total.
        /// </summary>
        private float CalculateProgress(ArchivalFile oArchivalFile, ArchivalFiles oArchivalFiles)
        {
            float lnCurrentProgress = 0;

            try
            {
                if (oArchivalFiles.TotalData != 0)
                {
                    long lnTotalSize = oArchivalFiles.TotalData;
                    lnCurrentProgress = ((oArchivalFile.FileSize + lnPreviousProgress) * 100) / lnTotalSize;

                    lnPreviousProgress = lnPreviousProgress + oArchivalFile.FileSize;
                }
            }
            catch { }

            return lnCurrentProgress;
        }

        /// <summary>
        /// Loads the exclusion locations once and keeps them in arrExLocations; an empty result is
        /// loaded again on the next call. A file counts as excluded when its ClientLocation starts
        /// with any exclusion path, using a plain, case-sensitive string prefix test.
        /// </summary>
        private bool IsExcludedWatchedFile(ArchivalFile objArchivalFile)
        {
            if (arrExLocations == null || arrExLocations.Length == 0)
            {
                ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
                //Get exclusion locations
                arrExLocations = objArchivalJobManager.GetExclusionLocations();
            }

            for (int J = 0; J < arrExLocations.Length; J++)
            {
                Location objExLocation = arrExLocations[J];

                if (objArchivalFile.ClientLocation.StartsWith(objExLocation.Path))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a new ArchivalJobManager on every call and asks whether the extension, without
        /// its dot, is a persisted filter.
        /// </summary>
        private bool IsPersistedFilter(string sFilter)
        {
            ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
            return objArchivalJobManager.ContainFilter(sFilter);
        }

        /// <summary>
        /// Cache of exclusion locations, filled on first use by IsExcludedWatchedFile and kept for
        /// the life of the instance.
        /// </summary>
        Location[] arrExLocations = null;

        /// <summary>
        /// Moves a finished temporary file over the file's ClientLocation and records the outcome.
        /// A file counts as a persisted-filter file only when its extension is a persisted filter,
        /// Reserved4 is not an explicit false, and it is not under an exclusion location. Such
        /// files go to the restored list, and to the deleted list if they replaced an existing
        /// file; all others go to the save-as list. The temporary file is deleted whatever happens.
        /// </summary>
        private void AddRestoredArchivalFile(ArchivalFile oArchivalFile, string sTemporaryPath)
        {
            float lnCurrentProgress;
            bool lcPersistedFilter = false;

            try
            {
                string strExtn = Path.GetExtension(oArchivalFile.ClientLocation);

                if (strExtn != null || strExtn != string.Empty)
                {
                    // ".txt" becomes "txt". For a path with no extension, GetExtension gives an
                    // empty string, Remove throws, and the empty catch leaves the flag false.
                    strExtn = strExtn.Remove(0, 1);
                }
                //Find persisted filter here
                lcPersistedFilter = IsPersistedFilter(strExtn);
            }
            catch { }
            // A non-empty Reserved4 must convert to a bool: false turns the flag off, and a value
            // that cannot convert throws here, outside any catch.
            if(oArchivalFile.Reserved4 != null && oArchivalFile.Reserved4.ToString() != string.Empty && !System.Convert.ToBoolean(oArchivalFile.Reserved4))
            {
                lcPersistedFilter = false;
            }

            if (IsExcludedWatchedFile(oArchivalFile))
            {
                lcPersistedFilter = false;
            }

            // Takes the timestamps from the temporary file before the move and makes
            // ClientLocation a full path. The move below uses that full path.
            SetFileInfoEntries(oArchivalFile, sTemporaryPath);
            // An existing read-only target would make File.Delete fail, so it is made writable
            // first.
            FileHelper.ChangeFileAttributesToWritable(oArchivalFile.ClientLocation);

            try
            {
                // When cancelled, nothing is moved, and the finally block removes the temporary
                // file.
                if (!CheckIfRestorationCancelled())
                {
                    FireOnFileRestore(this, oArchivalFile);

                    // File.Move throws if the destination exists, so the old file is deleted
                    // first. Only persisted-filter files are reported as deleted.
                    if (File.Exists(oArchivalFile.ClientLocation))
                    {
                        File.Delete(oArchivalFile.ClientLocation);
                        if (lcPersistedFilter)
                        {
                            _objDeletedFiles.Add(oArchivalFile);
                        }
                    }

                    File.Move(sTemporaryPath, oArchivalFile.ClientLocation);

                    //Calculate Progress & Fire event
                    lnCurrentProgress = CalculateProgress(oArchivalFile, _objArchivalFiles);

                    FireOnRestorationProgress(this, lnCurrentProgress);
                    // Persisted-filter files have their timestamps re-read from the final location
                    // before they are added to the restored list.
                    if (lcPersistedFilter)
                    {
                        SetFileInfoEntries(oArchivalFile, oArchivalFile.ClientLocation);
                        _objSuccessfullRestoredFiles.Add(oArchivalFile);
                    }
                    else
                    {
                        _saveAsFiles.Add(oArchivalFile);
                    }
                }
            }
            catch (System.UnauthorizedAccessException uex)
            {
                ExceptionPublisher.Publish(uex);
                FileHelper.DeleteFile(sTemporaryPath);
            }
            catch (IOException ioex)
            {
                ExceptionPublisher.Publish(ioex);
                FileHelper.DeleteFile(sTemporaryPath);

                // When the disk is full, a subscriber's false answer stops the run, and true just
                // carries on, with no retry here. With no subscriber the run ends with a
                // DiskFullException cause. Other IOExceptions are only published.
                if (IsDiskFullException(ioex))
                {
                    if (OnDiskFullException != null)
                    {
                        //Send event message to UI to raise a error message
                        Delegate[] del = OnDiskFullException.GetInvocationList();
                        string strDriveVolume = GetVolumeLetter(oArchivalFile.ClientLocation);
                        string message = string.Format(Lorneno.Client.Resources.UserMessages.ARCHIVALAGENT_ERR_DISKFULL_RESTORE, strDriveVolume);
                        try
                        {
                            if (InvokeReturnDelegate(del[0], new object[] { this, message, oArchivalFile }) == false)
                            {
                                RestorationOperationState = RestorationState.Stopped;
                            }
                        }
                        //Neglect any exception we get while calling plugin
                        catch { }

                    }
                    else
                    {
                        throw new RestorationException("Insufficent space in the drive. All of your data will not get archived.", new DiskFullException("Insufficent space in the drive. All of your data will not get archived.", ioex));
                    }
                }
            }
            catch (Exception exError)
            {
                ExceptionPublisher.Publish(exError);
                FileHelper.DeleteFile(sTemporaryPath);
                PerformFileErrorOperation(oArchivalFile.ClientLocation, RestorationState.Copying, exError);
            }
            finally
            {
                // Runs in every outcome. After a successful move the temporary path no longer
                // holds the file.
                FileHelper.DeleteFile(sTemporaryPath);
            }
        }

        /// <summary>
        /// Splits on the volume separator and rebuilds the root. Example: "D:\Docs\a.txt" gives
        /// "D:\". A path without a colon comes back whole with ":\" appended, for example
        /// "\\srv\share\a.txt" gives "\\srv\share\a.txt:\".
        /// </summary>
        private string GetVolumeLetter(string sPath)
        {
            string message = sPath;
            string[] messageArray = message.Split(new char[] { Path.VolumeSeparatorChar });

            if (messageArray != null && messageArray.Length > 0)
            {
                return (messageArray[0] + Path.VolumeSeparatorChar + Path.DirectorySeparatorChar);
            }
            return string.Empty;
        }

        /// <summary>
        /// Compares the message text exactly, including the trailing CR LF, so any other wording of
        /// the message is not treated as disk full.
        /// </summary>
        private bool IsDiskFullException(Exception ex)
        {
            if (ex.Message == "There is not enough space on the disk.\r\n")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Subscribes this instance to the static FileHelper chunk event. Removing with a new
        /// delegate works because delegates compare equal when they have the same target and
        /// method.
        /// </summary>
        private void AttachFilehelperEvents()
        {
            FileHelper.onChunkCopied += new ProgressHandler(FileHelper_onChunkCopied);
        }

        private void DetachFilehelperEvents()
        {
            FileHelper.onChunkCopied -= new ProgressHandler(FileHelper_onChunkCopied);
        }

        /// <summary>
        /// Asks the copying FileHelper to stop once the state is Stopped, so a long copy can end
        /// between chunks.
        /// </summary>
        private void FileHelper_onChunkCopied(object sender, CopyProgress objProgress)
        {
            if (CheckIfRestorationCancelled())
            {
                ((FileHelper)sender).StopCopying();
            }
        }

        /// <summary>
        /// Deletes any leftover temporary file, then copies. FileNotFoundException and
        /// DirectoryNotFoundException derive from IOException, so their catches must come before
        /// the IOException catch, or both would become a plain RestorationException. Access
        /// failures are wrapped twice so that RestoreNow can see a SecurityException as the inner
        /// cause.
        /// </summary>
        private void CopyFileToLocal(string sSourceLocation, string sDestinationLocation)
        {
            FileHelper.DeleteFile(sDestinationLocation);
            try
            {
                FileHelper objFileHelper = new FileHelper();
                objFileHelper.CopyNetworkFile(sSourceLocation, sDestinationLocation);
            }
            catch (FileNotFoundException ex)
            {
                throw new ArchivalFileNotFoundException("File not found at the specified path. Error reading from destination path.", ex);
            }
            catch (DirectoryNotFoundException ex)
            {
                throw new MediaNotFoundException("Restoration media is not found at the specified path", ex);
            }
            catch (IOException ex)
            {
                throw new RestorationException("Error reading the file from the destination location.", ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                SecurityException sx = new SecurityException("Error reading archive from the destination location.", ex);
                throw new RestorationException("Error reading the file from the destination location.", sx);
            }
            catch (System.Security.SecurityException ex)
            {
                SecurityException sx = new SecurityException("Error reading archive from the destination location.", ex);
                throw new RestorationException("Error reading the file from the destination location.", sx);
            }
            catch (Exception ex)
            {
                throw new RestorationException("Error reading the file from the destination location.",ex);
            }
        }

        /// <summary>
        /// Any failure to create the provider becomes a RestorationException with the cause kept
        /// inside. The chunk handler is attached only while DecryptFile runs, and the finally
        /// removes it even when decryption throws.
        /// </summary>
        private void DeEncryptSingleFile(string sSourcePath, string sDestinationPath, string sProviderName)
        {
            FileCryptographer objFileCryptographer = new FileCryptographer();

            try
            {
                objFileCryptographer.CreateCryptographer(sProviderName);
            }
            catch (System.Configuration.ConfigurationException cex)
            {
                Trace.WriteLine(cex.ToString());
                throw new RestorationException("Error creating FileCryptograper", cex);
            }
            catch (ArgumentException arex)
            {
                Trace.WriteLine(arex.ToString());
                throw new RestorationException("Error Creating FileCryptograper", arex);
            }
            catch (Exception exCryptographerCreation)
            {
                Trace.WriteLine(exCryptographerCreation.ToString());
                throw new RestorationException("Error Creating FileCryptograper", exCryptographerCreation);
            }

            objFileCryptographer.OnChunkDeEncrypt += new ProgressBar(objFileCryptographer_OnChunkDeEncrypt);
            try
            {
                objFileCryptographer.DecryptFile(sSourcePath, sDestinationPath);
            }
            finally
            {
                objFileCryptographer.OnChunkDeEncrypt -= new ProgressBar(objFileCryptographer_OnChunkDeEncrypt);
            }
        }

        /// <summary>
        /// Same steps as DeEncryptSingleFile; RestoreArchive uses this one for whole archives.
        /// </summary>
        private void DeEncryptFile(string sSourcePath, string sDestinationPath, string sProviderName)
        {
            FileCryptographer objFileCryptographer = new FileCryptographer();

            try
            {
                objFileCryptographer.CreateCryptographer(sProviderName);
            }
            catch (System.Configuration.ConfigurationException cex)
            {
                Trace.WriteLine(cex.ToString());
                throw new RestorationException("Error creating FileCryptograper", cex);
            }
            catch (ArgumentException arex)
            {
                Trace.WriteLine(arex.ToString());
                throw new RestorationException("Error Creating FileCryptograper", arex);
            }
            catch (Exception exCryptographerCreation)
            {
                Trace.WriteLine(exCryptographerCreation.ToString());
                throw new RestorationException("Error Creating FileCryptograper", exCryptographerCreation);
            }

            objFileCryptographer.OnChunkDeEncrypt += new ProgressBar(objFileCryptographer_OnChunkDeEncrypt);

            try
            {
                objFileCryptographer.DecryptFile(sSourcePath, sDestinationPath);
            }
            finally
            {
                objFileCryptographer.OnChunkDeEncrypt -= new ProgressBar(objFileCryptographer_OnChunkDeEncrypt);
            }
        }

        private void objFileCryptographer_OnDecryptionStop(FileCryptographer sender, EventArgs args)
        {
        }

        /// <summary>
        /// Called for each decrypted chunk; once the state is Stopped it asks the cryptographer to
        /// stop. Any exception from that request is swallowed so it cannot fail the decryption
        /// call.
        /// </summary>
        private void objFileCryptographer_OnChunkDeEncrypt(object sender, Progress objProgress)
        {
            try
            {
                if (RestorationOperationState == RestorationState.Stopped)
                {
                    ((FileCryptographer)sender).StopDecryption();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds htCopy, which maps each file's ArchivalFileID to its temporary path, so the
        /// provider extracts only those entries and writes each to "0.&lt;ID&gt;" beside its
        /// target. Example: ID 42 with ClientLocation C:\Data\r.doc maps to C:\Data\0.42. Two files
        /// with the same ID make Hashtable.Add throw before any provider is created. The provider
        /// is kept in a field so the error callback can stop it, and its handlers are removed in
        /// finally.
        /// </summary>
        private void Decompress(string sSourcePath, string sProviderName, Hashtable htFilesToDecompress)
        {
            ArchivalFile objArchivalFile = new ArchivalFile();
            Hashtable htCopy = new Hashtable();

            // To remove the change  the key   we have used this format
            IEnumerator oEnumerator = htFilesToDecompress.Values.GetEnumerator();
            while (oEnumerator.MoveNext())
            {
                objArchivalFile = oEnumerator.Current as ArchivalFile;
                htCopy.Add(objArchivalFile.ArchivalFileID, Path.Combine(Path.GetDirectoryName(objArchivalFile.ClientLocation), "0." + objArchivalFile.ArchivalFileID));
            }
            try
            {
                // Catches go from specific to general, and every provider-creation failure becomes
                // a RestorationException that keeps the cause.
                objICompressionArchive = CompressionAgent.GetArchiveProvider(sProviderName);
            }
            catch (System.Configuration.ConfigurationException ex)
            {
                Trace.WriteLine(ex.Message);
                throw new RestorationException("Error occured while creating Compression Provider", ex);
            }
            catch (Lorneno.Utility.Compression.ZipNewProvider.Zip.ZipException zex)
            {
                Trace.WriteLine(zex.Message);
                throw new RestorationException("Error occured while creating Compression provider", zex);
            }
            catch (Lorneno.Utility.Compression.CompressionException cex)
            {
                Trace.WriteLine(cex.Message);
                throw new RestorationException("Error occured while creating Compression provider", cex);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                throw new RestorationException("Error occured while creating Compression provider", ex);
            }

            objICompressionArchive.OnArchiveDeCompressionComplete += new ArchiveDeCompressionComplete(objICompressionArchive_OnArchiveDeCompressionComplete);
            objICompressionArchive.OnArchiveDeCompressionStop += new ArchiveStopDelegate(objICompressionArchive_OnArchiveDeCompressionStop);
            objICompressionArchive.OnArchiveFileDeCompressed += new ArchiveFileSuccessfulDelegate(objICompressionArchive_OnArchiveFileDeCompressed);
            objICompressionArchive.OnArchiveFileDeCompressedError += new ArchiveFileErrorDelegate(objICompressionArchive_OnArchiveFileDeCompressedError);
            objICompressionArchive.OnProgress += new Lorneno.Utility.Compression.CompressionProvider.ProgressBar(objICompressionArchive_OnProgress);
            try
            {
                // The per-file callbacks fire during this call and move files into place as each
                // one is extracted. An IOException here is reported as a MediaNotFoundException
                // cause.
                objICompressionArchive.DeCompressSelectedFiles(sSourcePath, htCopy);
            }
            catch (Lorneno.Utility.Compression.ZipNewProvider.Zip.ZipException zex)
            {
                Trace.WriteLine(zex.Message);
                throw new RestorationException("Error occured while Restoring Files", zex);
            }
            catch (System.IO.IOException ioex)
            {
                Trace.WriteLine(ioex.Message);
                throw new RestorationException("Error occured while Restoring Files", new MediaNotFoundException(ioex.Message, ioex));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                throw new RestorationException("Error occured while Restoring Files", ex);
            }
            finally
            {
                objICompressionArchive.OnArchiveDeCompressionComplete -= new ArchiveDeCompressionComplete(objICompressionArchive_OnArchiveDeCompressionComplete);
                objICompressionArchive.OnArchiveDeCompressionStop -= new ArchiveStopDelegate(objICompressionArchive_OnArchiveDeCompressionStop);
                objICompressionArchive.OnArchiveFileDeCompressed -= new ArchiveFileSuccessfulDelegate(objICompressionArchive_OnArchiveFileDeCompressed);
                objICompressionArchive.OnArchiveFileDeCompressedError -= new ArchiveFileErrorDelegate(objICompressionArchive_OnArchiveFileDeCompressedError);
                objICompressionArchive.OnProgress -= new Lorneno.Utility.Compression.CompressionProvider.ProgressBar(objICompressionArchive_OnProgress);
            }
        }

        private void objICompressionArchive_OnArchiveDeCompressionComplete(ICompressionArchive sender)
        {
            FireOnCompressionCompleted(this);
        }

        private void objICompressionArchive_OnArchiveDeCompressionStop(ICompressionArchive sender, EventArgs e)
        {
        }


        /// <summary>
        /// Files not found in the current collection are ignored. The temporary path is rebuilt by
        /// the same rule Decompress used for htCopy; the two must stay in step, or
        /// AddRestoredArchivalFile will find nothing to move.
        /// </summary>
        private void objICompressionArchive_OnArchiveFileDeCompressed(ICompressionArchive sender, ArchiveFile objArchiveFile)
        {
            ArchivalFile oArchivalFile = _objArchivalFiles[objArchiveFile.FileName];
            if (oArchivalFile != null)
            {
                FireOnFileCompressed(this, oArchivalFile);
                string filePathName = Path.Combine(Path.GetDirectoryName(oArchivalFile.ClientLocation), "0." + oArchivalFile.ArchivalFileID);
                AddRestoredArchivalFile(oArchivalFile, filePathName);
            }
        }

        private void objICompressionArchive_OnArchiveFileDeCompressedError(ICompressionArchive sender, ArchiveFileError objArchiveFileError)
        {
            string output = objArchiveFileError.FileName;
            ArchivalFile oArchivalFile;
            Exception innerException = objArchiveFileError.OccuredException;

            Trace.WriteLine(innerException.ToString());
            oArchivalFile =   _objArchivalFiles[output];

            // Only an IOException, exactly or as the direct inner cause, can count as disk full.
            // Declining the retry, or having no subscriber, stops the provider and sets Stopped.
            // Any other error is reported as a Decompresing error for the named file.
            if (innerException.GetType() == typeof(IOException) || (innerException.InnerException != null && innerException.InnerException.GetType() == typeof(IOException)))
            {
                ExceptionPublisher.Publish(innerException);
                if (IsDiskFullException(innerException) || (innerException.InnerException != null && IsDiskFullException(innerException.InnerException)))
                {
                    if (OnDiskFullException != null)
                    {
                        //Send event message to UI to raise a error message
                        Delegate[] del = OnDiskFullException.GetInvocationList();
                        string strDriveVolume = GetVolumeLetter(oArchivalFile.ClientLocation);
                        string message = string.Format(Lorneno.Client.Resources.UserMessages.ARCHIVALAGENT_ERR_DISKFULL_RESTORE, strDriveVolume);
                        try
                        {
                            if (InvokeReturnDelegate(del[0], new object[] { this, message, oArchivalFile }) == false)
                            {
                                if (objICompressionArchive != null)
                                    objICompressionArchive.StopArchiveDeCompression();
                                RestorationOperationState = RestorationState.Stopped;
                            }
                        }
                        //Neglect any exception we get while calling plugin
                        catch { }

                    }
                    else
                    {
                        if (objICompressionArchive != null)
                            objICompressionArchive.StopArchiveDeCompression();
                        RestorationOperationState = RestorationState.Stopped;
                    }
                }
                else
                {
                    PerformFileErrorOperation(output, RestorationState.Decompresing, innerException);
                }
            }
            else
            {
                PerformFileErrorOperation(output, RestorationState.Decompresing, innerException);
            }
        }

        /// <summary>
        /// Checked on each provider progress tick; once Stopped, the provider is asked to stop.
        /// Failures are published, not thrown.
        /// </summary>
        private void objICompressionArchive_OnProgress(object sender, CodeProgress objCodeProgress)
        {
            try
            {
                if (RestorationOperationState == RestorationState.Stopped)
                {
                    ((ICompressionArchive)sender).StopArchiveDeCompression();
                }
            }
            catch (Exception exp)
            {
                ExceptionPublisher.Publish(exp);
            }
        }

        /// <summary>
        /// Leaves the file unchanged when the path does not exist. Otherwise ClientLocation becomes
        /// a full path and the three timestamps are taken from that file, cut to whole seconds.
        /// </summary>
        private void SetFileInfoEntries(ArchivalFile objAF, string sFilePath)
        {
            if (!File.Exists(sFilePath))
            {
                return;
            }

            FileInfo objFileInfo = new FileInfo(sFilePath);
            objAF.ClientLocation = Path.GetFullPath(objAF.ClientLocation);
            objAF.Accessed = this.GetDateTimeUptoSeconds(objFileInfo.LastAccessTime);
            objAF.Created = this.GetDateTimeUptoSeconds(objFileInfo.CreationTime);
            objAF.Modified = this.GetDateTimeUptoSeconds(objFileInfo.LastWriteTime);
        }

        /// <summary>
        /// Drops the part below one second, for example 10:15:30.789 becomes 10:15:30. Because the
        /// Kind is not passed to the constructor, the result's Kind is Unspecified.
        /// </summary>
        private DateTime GetDateTimeUptoSeconds(DateTime dtTime)
        {
            DateTime result = new DateTime(dtTime.Year, dtTime.Month, dtTime.Day, dtTime.Hour, dtTime.Minute, dtTime.Second);
            return result;
        }

        /// <summary>
        /// First looks up by ClientLocation and then by file name alone. If neither lookup finds
        /// the file, the error is dropped without raising OnFileError.
        /// </summary>
        private void PerformFileErrorOperation(string strFilePath, RestorationState restorationState, Exception exCause)
        {
            ArchivalFile objArchivalFile = _objArchivalFiles["ClientLocation", strFilePath] as ArchivalFile;

            if (objArchivalFile == null)
            {
                string strFileName = System.IO.Path.GetFileName(strFilePath);
                objArchivalFile = _objArchivalFiles[strFileName];
            }

            if (objArchivalFile != null)
            {
                FireOnFileError(this, objArchivalFile, restorationState, exCause);
            }
        }

        private void PerformFileErrorOperation(string strArchivePath, Exception exCause)
        {
        }

        /// <summary>
        /// A null event means no subscribers and nothing is done. Each subscriber is invoked on its
        /// own so that one failing does not stop the rest.
        /// </summary>
        private static void ProcessDelegate(Delegate del, params object[] args)
        {
            Delegate[] delist = del == null ? null : del.GetInvocationList();
            if (delist == null) return;

            foreach (Delegate subDel in delist)
            {
                InvokeDelegate(subDel, args);
            }
        }

        /// <summary>
        /// Marshals the call to the target's thread when it is an ISynchronizeInvoke that needs it.
        /// Any exception or a null return gives false, which callers treat as "do not retry, stop".
        /// </summary>
        static private bool InvokeReturnDelegate(Delegate objDelegate, params object[] args)
        {
            object objReturn = null;

            ISynchronizeInvoke target = objDelegate.Target as ISynchronizeInvoke;
            try
            {
                if (target == null)
                    objReturn = objDelegate.DynamicInvoke(args);
                else if (target.InvokeRequired)
                    objReturn = target.Invoke(objDelegate, args);
                else
                    objReturn = objDelegate.DynamicInvoke(args);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                Trace.WriteLine(ex.ToString());
                ExceptionPublisher.Publish(ex);
                return false;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                ExceptionPublisher.Publish(ex);
                return false;
            }
            if (objReturn != null)
                return (bool)objReturn;
            else
                return false;
        }

        /// <summary>
        /// Exceptions from a subscriber, on any thread, are published and never reach the restoring
        /// code.
        /// </summary>
        static private void InvokeDelegate(Delegate del, object[] args)
        {
            try
            {
                ISynchronizeInvoke target = del.Target as ISynchronizeInvoke;

                if (target != null)
                {
                    if (target.InvokeRequired == false)
                    {
                        del.DynamicInvoke(args);
                    }
                    else
                    {
                        try
                        {
                            target.Invoke(del, args);
                        }
                        catch (Exception exp)
                        {
                            ExceptionPublisher.Publish(exp);
                        }
                    }
                }
                else
                {
                    del.DynamicInvoke(args);
                }
            }
            catch (Exception exp)
            {
                ExceptionPublisher.Publish(exp);
            }
        }

        /// <summary>
        /// Writes the error to the job manager's log. Failures to create the manager or to log are
        /// ignored.
        /// </summary>
        private static void LogError(Exception exError, string strSource)
        {
            try
            {
                ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
                objArchivalJobManager.LogError(exError, strSource);
            }
            catch (ArchivalJobManagerInitException)
            {
            }
            catch (ArchivalJobManagerException)
            {
            }
        }

        /// <summary>
        /// Publishes the error, then logs it through the given manager when there is one. Every
        /// failure is swallowed.
        /// </summary>
        private static void LogError(Exception exError, string strSource, ArchivalJobManager objArchivalJobManager)
        {
            try
            {
                ExceptionPublisher.Publish(exError);
                if (objArchivalJobManager != null)
                {
                    objArchivalJobManager.LogError(exError, strSource);
                }
            }
            catch (ArchivalJobManagerException)
            {
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds a start entry whose time is UTC and whose source is always "ArchivalManager".
        /// Failure to create the manager is only traced.
        /// </summary>
        private static void LogProcessStart(ArchivingState objArchivingState)
        {
            try
            {
                ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
                LogProcessStart(objArchivalJobManager, objArchivingState);
            }
            catch (ArchivalJobManagerInitException ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private static void LogProcessStart(ArchivalJobManager objArchivalJobManager, ArchivingState objArchivingState)
        {
            LogInformation objLogInformation = new LogInformation();
            objLogInformation.Event = objArchivingState.ToString() + " Started";
            objLogInformation.MachineName = Environment.MachineName;
            objLogInformation.Source = "ArchivalManager";
            objLogInformation.LogEntryID = Guid.NewGuid().ToString();
            objLogInformation.Description = objArchivingState.ToString() + " Started";
            objLogInformation.LogEntryTime = DateTime.Now.ToUniversalTime();

            Trace.WriteLine(objLogInformation.Description);
            try
            {
                objArchivalJobManager.AddLog(objLogInformation);
            }
            catch (ArchivalJobManagerException)
            {
            }
        }

        /// <summary>
        /// Failure to create the manager is ignored, and no finish entry is written.
        /// </summary>
        private static void LogProcessFinish(ArchivingState objArchivingState)
        {
            try
            {
                ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
                LogProcessFinish(objArchivalJobManager, objArchivingState);
            }
            catch (ArchivalJobManagerInitException)
            {
            }
        }

        /// <summary>
        /// Writes a finish entry only when a manager is given; a logging failure is traced and not
        /// thrown.
        /// </summary>
        private static void LogProcessFinish(ArchivalJobManager objArchivalJobManager, ArchivingState objArchivingState)
        {
            if (objArchivalJobManager != null)
            {
                LogInformation objLogInformation = new LogInformation();
                objLogInformation.Event = objArchivingState.ToString() + " Finished";
                objLogInformation.MachineName = Environment.MachineName;
                objLogInformation.Source = "ArchivalManager";
                objLogInformation.LogEntryID = Guid.NewGuid().ToString();
                objLogInformation.Description = objArchivingState + " Finished";
                objLogInformation.LogEntryTime = DateTime.Now.ToUniversalTime();

                Trace.WriteLine(objLogInformation.Description);
                try
                {
                    objArchivalJobManager.AddLog(objLogInformation);
                }
                catch (ArchivalJobManagerException ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Same as LogProcessFinish, but with "Stopped" in the event and the description.
        /// </summary>
        private static void LogProcessStopped(ArchivalJobManager objArchivalJobManager, ArchivingState objArchivingState)
        {
            if (objArchivalJobManager != null)
            {
                LogInformation objLogInformation = new LogInformation();
                objLogInformation.Event = objArchivingState.ToString() + " Stopped";
                objLogInformation.MachineName = Environment.MachineName;
                objLogInformation.Source = "ArchivalManager";
                objLogInformation.LogEntryID = Guid.NewGuid().ToString();
                objLogInformation.Description = objArchivingState + " Stopped";
                objLogInformation.LogEntryTime = DateTime.Now.ToUniversalTime();

                Trace.WriteLine(objLogInformation.Description);
                try
                {
                    objArchivalJobManager.AddLog(objLogInformation);
                }
                catch (ArchivalJobManagerException ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
        }
 
        #endregion

        #region Member

        /// <summary>
        /// The FileCryptographyException error code that both decryption paths treat as running out
        /// of disk space.
        /// </summary>
        private const float ENCR_FILE_NOT_ENOUGH_DISK_SPACE = 2032f;

        /// <summary>
        /// Bytes counted so far in this run; RestoreNow and RestoreArchive reset it to zero, and
        /// CalculateProgress adds each file's size.
        /// </summary>
        long lnPreviousProgress = 0;
        private RestorationState _restorationState = RestorationState.None;
        private Hashtable _htArchivalJobHistories = null;
        /// <summary>
        /// The provider of the Decompress call in progress, kept so the decompression error
        /// callback can stop it.
        /// </summary>
        private ICompressionArchive objICompressionArchive = null;
        /// <summary>
        /// The files of the current run or job, used to look up files by the decompression
        /// callbacks, CalculateProgress and PerformFileErrorOperation.
        /// </summary>
        private ArchivalFiles _objArchivalFiles = null;
        private ArchivalFiles _objSuccessfullRestoredFiles = null;
        private ArchivalFiles _objDeletedFiles = null;
        private ArchivalFiles _saveAsFiles = null;
        private string strEncryptFilePath = string.Empty;
        #endregion
    }
}
