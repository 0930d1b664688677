/*
 * Encrypts and decrypts files chunk by chunk with a symmetric provider taken from the Enterprise
 * Library cryptography configuration. The encrypted file starts with a header of 4-byte big-endian
 * ints: the chunk count, then the start offset of each encrypted chunk. An instance needs
 * CreateCryptographer first, which keeps one Cryptographer and the provider name for the
 * chunk-size lookup. The single-file, batch, static and Begin/End methods all route to the private
 * EncryptFile and DecryptFile. Those report progress after each chunk, poll a stop flag, and try
 * to delete the partial output when they flag a failure or see a stop.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Security.AccessControl;
using Lorneno.Utility.Encryption.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Configuration;
using System.Runtime.InteropServices;
using Microsoft.Practices.EnterpriseLibrary.Common;

namespace Lorneno.Utility.Encryption
{
	/// <summary>
	/// The FileCryptographer class provides the API for encrypting and decrypting files using Secret (Symmetric) encryption.
	/// </summary>
	public class FileCryptographer
	{
		/// <summary>
		/// Width in bytes of one header slot. Slot 0 holds the chunk count and slot k, at offset
		/// k*4, holds where encrypted chunk k starts; GetBytes writes each slot and GetInt reads
		/// it.
		/// </summary>
		private const int _iHeader=4;
		public event ProgressBar OnChunkEncrypt;
		public event ProgressBar OnChunkDeEncrypt;
		public event StopDelegate OnEncryptionStop;
		public event StopDelegate OnDecryptionStop;
		/// <summary>
		/// Set by every Begin method and read by every End method. There is one field per instance,
		/// so a second Begin call replaces the callback that an earlier, still-running call's End
		/// would use.
		/// </summary>
		private Delegate _dlgExceptionCallBack;
		public event FileErrorDelegate OnFileEncryptionError;
		public event FileErrorDelegate OnFileDecryptionError;
		public event FileOperationSuccessfulDelegate OnFileEncrypted;
		public event FileOperationSuccessfulDelegate OnFileDecrypted;
		public event OperationComplete OnFilesEncryptionComplete;
		public event OperationComplete OnFilesDecryptionComplete;
		/// <summary>
		/// Set together with _strCryptoProviderName by CreateCryptographer; the instance file
		/// methods throw a CryptographerNotCreated code while this is null.
		/// </summary>
		private Cryptographer _objCryptographer=null;
		private string _strCryptoProviderName=null;
		/// <summary>
		/// Read once at the start of each operation and passed down as IsSync, so changing it
		/// mid-run does not affect chunk events already being raised.
		/// </summary>
		private bool _IsSyncEventCall=false;
		/// <summary>
		/// The stop flags are set by StopEncryption/StopDecryption, polled after every chunk by the
		/// private workers and after every file by the batch methods, and cleared by the
		/// single-file methods' finally blocks or at the end of a batch.
		/// </summary>
		private bool _IsEncryptionStop=false;
		private bool _IsDecryptionStop=false;

		/// <summary>
		/// Used only when closing DecryptFile's output stream fails, to release the handle captured
		/// before the chunk loop.
		/// </summary>
		[DllImport("kernel32.dll",EntryPoint="CloseHandle",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool CloseHandle(IntPtr handle);

		public FileCryptographer()
		{
		}

		#region Properties
		/// <summary>
		/// When true, chunk events call the handlers directly; otherwise each handler in the
		/// invocation list goes through EncryptionHelper.ProcessDelegate. The batch methods also
		/// send a fresh copy of their event object when this is false.
		/// </summary>
		public bool IsSyncEvents
		{
			get
			{
				return _IsSyncEventCall;
			}
			set
			{
				_IsSyncEventCall=value;
			}
		}
		#endregion

		/// <summary>
		/// When non-null, End methods pass a worker exception to this delegate instead of letting
		/// EndInvoke rethrow it.
		/// </summary>
		private Delegate ExceptionCallback
		{
			get
			{
				return _dlgExceptionCallBack;
			}
			set
			{
				_dlgExceptionCallBack=value;
			}
		}
		
		#region Public Methods
		/// <summary>
		/// The method StopEncryption" stops the currently running FileEncryption operation on a file.
		/// </summary>
		public void StopEncryption()
		{
			// Only raises the flag: the worker sees it after the current chunk is written and its
			// progress event raised, so the chunk in hand always finishes first.
			_IsEncryptionStop=true;
		}

		/// <summary>
		/// The method StopDecryption stops the currently running File Decryption operation on the file.
		/// </summary>
		public void StopDecryption()
		{
			// As with StopEncryption, the decrypt loop sees the flag only after the current chunk
			// is written and reported.
			_IsDecryptionStop=true;
		}

		/// <summary>
		/// The method EncryptFile encrypts a file. 
		/// </summary>
		/// <param name="strFileToEncrypt">Full Path of FileToEncrypt</param>
		/// <param name="strEncryptedFile">Full path of Encrypted File</param>
		/// <param name="strEncryptedProvider">Encryption Provider Name. Should Exists in User&apos;s Configuration file or in Machine&apos;s Configuration File.</param>
		/// <param name="IsSyncEvent">Indicates if Events will be thrown synchronously in current thread or asynchronously</param>
		public static void EncryptFile(string strFileToEncrypt,string strEncryptedFile,string strEncryptedProvider,bool IsSyncEvent)
		{
			// A throwaway instance with no subscribers, so no events fire and StopEncryption
			// cannot reach the run; the chunk size comes from the provider named here.
			FileCryptographer objFileCryptographer=new FileCryptographer();
			Cryptographer objCryptographer=new Cryptographer();objCryptographer.CreateCryptoProvider(strEncryptedProvider);objFileCryptographer.EncryptFile(objCryptographer,strFileToEncrypt,strEncryptedFile,strEncryptedProvider,IsSyncEvent);
		}
		
		/// <summary>
		/// Must be called before the instance file methods. The provider name is kept because
		/// encryption reads EncryptionChunkSize from that provider's configuration; decryption
		/// needs no chunk size because the offsets are stored in the file.
		/// </summary>
		public void CreateCryptographer(string strEncryptedProvider)
		{
			ArgumentValidation.CheckForNullReference(strEncryptedProvider,"Encryption Provider Name");
			ArgumentValidation.CheckForEmptyString(strEncryptedProvider,"Encryption Provider Name");this._objCryptographer=new Cryptographer();this._objCryptographer.CreateCryptoProvider(strEncryptedProvider);this._strCryptoProviderName=strEncryptedProvider;
		}
		
		public IAsyncResult BeginEncryptFile(string strFileToEncrypt,string strEncryptedFile,AsyncCallback dlgCallBack,Delegate dlgExceptionCallBack )
		{
			// The AsyncEncrypt delegate binds to the two-string EncryptFile overload, so
			// CreateCryptographer must already have run; this instance is passed as the async
			// state.
			AsyncEncrypt asc=new AsyncEncrypt(EncryptFile);ExceptionCallback=dlgExceptionCallBack;return asc.BeginInvoke(strFileToEncrypt,strEncryptedFile,dlgCallBack,this);
		}

		public void EndEncryptFile(IAsyncResult asc)
		{
			ArgumentValidation.CheckForNullReference(asc,SR.AsyncResult);AsyncEncrypt objAsyncEncrypt=null;
			try
			{
				// The IAsyncResult must come from a delegate BeginInvoke so its AsyncDelegate can
				// be recovered; any other kind fails the cast and is rethrown as
				// FileCryptographyException.
				objAsyncEncrypt=(AsyncEncrypt)((System.Runtime.Remoting.Messaging.AsyncResult)asc).AsyncDelegate;
			}
			catch(InvalidCastException ex)
			{
				throw new FileCryptographyException(SR.ExceptionInvalidCast,ex,FileCryptographyExceptionCode.InvalidCastException);
			}
			if(objAsyncEncrypt!=null)
			{
				if(asc.IsCompleted==false)
				{
					// EndInvoke also blocks until the worker finishes, so this wait only makes the
					// order explicit.
					asc.AsyncWaitHandle.WaitOne();
				}
				// Without a callback the worker's exception comes out of EndInvoke to the caller;
				// with one, the exception goes to the callback and this method returns normally.
				if(this.ExceptionCallback==null)
				{
					objAsyncEncrypt.EndInvoke(asc);
				}
				else
				{
					
					try
					{
						objAsyncEncrypt.EndInvoke(asc);
					}
					catch(Exception ex)
					{
						EncryptionHelper.ProcessDelegate(this.ExceptionCallback,false,ex);
					}
				}
			}
			else
			{
				// Reached when the async result carries no delegate.
				throw new FileCryptographyException(SR.ExceptionInvalidCast,FileCryptographyExceptionCode.InvalidCastException);
			}
		}

		public void EncryptFile(string strFileToEncrypt,string strEncryptedFile)
		{
			if(this._objCryptographer==null)
			{
				throw new FileCryptographyException(SR.ExceptionCryptographerNotCreated,FileCryptographyExceptionCode.CryptographerNotCreated);
			}
			try
			{
				// A stopped run returns here without an exception after its output is deleted;
				// OnEncryptionStop is raised only by EncryptFiles.
				this.EncryptFile(this._objCryptographer,strFileToEncrypt,strEncryptedFile,this._strCryptoProviderName,this.IsSyncEvents);
			}
			finally
			{
				// Clearing the flag in finally keeps a stop requested during this call from
				// cancelling the next call.
				this._IsEncryptionStop=false;
			}
		}
		
		/// <summary>
		/// Writes slot 0 and zeroed offset slots, then for each chunk reads the plaintext, encrypts
		/// it, notes where the output currently ends, writes that offset into the chunk's slot, and
		/// appends the ciphertext. Example with chunk size 1024 and a 2500-byte source: 3 chunks, a
		/// 16-byte header, and chunk 1 starting at offset 16.
		/// </summary>
		private void EncryptFile(Cryptographer objCryptographer,string strFileToEncrypt,string strEncryptedFile,string strEncryptedProvider,bool IsSync)
		{
			ArgumentValidation.CheckForNullReference(strFileToEncrypt,SR.FileToEncrypt);
			ArgumentValidation.CheckForNullReference(strEncryptedFile,SR.EncryptedFile);
			ArgumentValidation.CheckForEmptyString(strFileToEncrypt,SR.FileToEncrypt);
			ArgumentValidation.CheckForEmptyString(strEncryptedFile,SR.EncryptedFile);
			byte[] arrFileDataInBytes=null;
            bool IsExceptionOccured = false;
            FileStream fsFileToEncrypt=null;
			FileStream fsEncryptedFile=null;
			byte[] arrEncryptedBytes=null;
			byte[] arrEncryptedDataChunkInBytes=null;
			int iBufferSize=0;
			CryptographyConfigurationView objCryptographyConfigurationView=null;
			Progress objProgress=new Progress();
			try
			{
				using(ConfigurationContext ctx=ConfigurationManager.GetCurrentContext())
				{
					// Looks up the provider's configuration only to get the chunk size; the
					// Cryptographer passed in does the encryption.
					objCryptographyConfigurationView=new CryptographyConfigurationView(ctx);SymmetricCryptoProviderData scpd=objCryptographyConfigurationView.GetSymmetricCryptoProviderData(strEncryptedProvider);
					iBufferSize=scpd.EncryptionChunkSize;
				}
				// This buffer serves every full chunk; the last chunk gets its own exact-size
				// array.
				arrFileDataInBytes=new byte[iBufferSize];
				try
				{
					fsFileToEncrypt=File.OpenRead(strFileToEncrypt);
				}
				catch(UnauthorizedAccessException ex)
				{
					IsExceptionOccured=true;
					throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.FileToEncrypt,SR.UnauthorizedAccessException,strFileToEncrypt),ex,FileCryptographyExceptionCode.UnauthorizedAccessException);
				}
				catch(FileNotFoundException ex)
				{
					IsExceptionOccured=true;
					throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.FileToEncrypt,SR.FileNotFoundException,strFileToEncrypt),ex,FileCryptographyExceptionCode.FileNotFoundException);
				}
				catch(NotSupportedException ex)
				{
					IsExceptionOccured=true;
					throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.FileToEncrypt,SR.NotSupportedException,strFileToEncrypt),ex,FileCryptographyExceptionCode.NotSupportedException);
				}
				catch(PathTooLongException ex)
				{
					IsExceptionOccured=true;
					throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.FileToEncrypt,SR.PathTooLongException,strFileToEncrypt),ex,FileCryptographyExceptionCode.PathTooLongException);
				}
				catch(IOException ex)
				{
					IsExceptionOccured=true;
					throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.FileToEncrypt,SR.IOException,strFileToEncrypt),ex,FileCryptographyExceptionCode.IOException);
				}
				// Rounds up: 2500 / 1024 = 2 remainder 452, so iChunks becomes 3. An empty source
				// gives 0 chunks. A configured chunk size of 0 would throw DivideByZeroException
				// here.
				int iChunks=(int)(fsFileToEncrypt.Length/iBufferSize);
				if(fsFileToEncrypt.Length%iBufferSize!=0)
				{
					iChunks++;
				}
				try
				{
					try
					{
						fsEncryptedFile=File.Create(strEncryptedFile);
					}
					catch(PathTooLongException ex)
					{
						IsExceptionOccured=true;
						throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.EncryptedFile,SR.PathTooLongException,strEncryptedFile),ex,FileCryptographyExceptionCode.EncryptedFilePathTooLongException);
					}
					catch(DirectoryNotFoundException ex)
					{
						IsExceptionOccured=true;
						throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.EncryptedFile,SR.DirectoryNotFoundException,strEncryptedFile),ex,FileCryptographyExceptionCode.DirectoryNotFoundException);
					}
					catch(IOException ex)
					{
						IsExceptionOccured=true;
						throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.EncryptedFile,SR.IOException,strEncryptedFile),ex,FileCryptographyExceptionCode.EncryptedFileIOException);
					}
					catch(UnauthorizedAccessException ex)
					{
						IsExceptionOccured=true;
						throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.EncryptedFile,SR.UnauthorizedAccessException,strEncryptedFile),ex,FileCryptographyExceptionCode.EncryptedFileUnauthorizedAccessException);
					}
					catch(NotSupportedException ex)
					{
						IsExceptionOccured=true;
						throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.EncryptedFile,SR.NotSupportedException,strEncryptedFile),ex,FileCryptographyExceptionCode.EncryptedFileNotSupportedException);
					}
					// Writes slot 0 = chunk count, then zeroes the same array so it can serve as
					// the placeholder for each offset slot. With 0 chunks nothing is written and
					// the output stays empty, which DecryptFile reads back as zero chunks.
					if(iChunks!=0)
					{
						arrEncryptedBytes=GetBytes(iChunks);
						fsEncryptedFile.Write(arrEncryptedBytes,0,arrEncryptedBytes.Length);
						for(int i=0;i<arrEncryptedBytes.Length;i++)
						{
							arrEncryptedBytes[i]=0;
						}
					}
					// Reserves slots 1..iChunks so the ciphertext starts after the full header;
					// with 3 chunks that is offsets 4, 8 and 12, and data starts at 16.
					for(int i=1;i<=iChunks;i++)
					{
						fsEncryptedFile.Write(arrEncryptedBytes,0,arrEncryptedBytes.Length);//Header is written.
					}
					int iReadFromStream;
					for(int iReadingChunks=1;iReadingChunks<=iChunks;iReadingChunks++)
					{
						//Read the fileToEncrypt.
						try
						{
							// Every chunk but the last must fill the whole buffer; a short read
							// means the source did not supply the length measured at open and is
							// rejected as invalid.
							if(iReadingChunks!=iChunks)
							{
								iReadFromStream=fsFileToEncrypt.Read(arrFileDataInBytes,0,arrFileDataInBytes.Length);
								if(iReadFromStream!=arrFileDataInBytes.Length)
								{
									throw new CryptographicException(SR.InvalidFile);
								}
							}
							else
							{
								// The last chunk takes whatever is left: 2500 - 2048 = 452 bytes
								// in the example above.
								int iChunkSize=(int)(fsFileToEncrypt.Length - fsFileToEncrypt.Position);
								arrFileDataInBytes=new byte[(int)iChunkSize];

								iReadFromStream=fsFileToEncrypt.Read(arrFileDataInBytes,0,iChunkSize);
								if(iReadFromStream!=iChunkSize)
									throw new CryptographicException(SR.InvalidFile);				
							}
						}
						catch(IOException ex)
						{
							IsExceptionOccured=true;
							throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.FileToEncrypt,SR.IOException,strFileToEncrypt),ex,FileCryptographyExceptionCode.IOException);
						}
						try
						{
							// Each chunk is encrypted on its own, and its start offset goes into
							// the header, so decryption does not rely on the ciphertext length
							// matching the chunk size.
							arrEncryptedDataChunkInBytes=objCryptographer.EncryptSymmetricWithState(arrFileDataInBytes);
						}
						catch(CryptographicException cexEncryptionException)
						{
							IsExceptionOccured=true;
							// The flag is set first so the finally block deletes the partial
							// output.
							throw cexEncryptionException;
						}
	                    //Converting the current Stream Position used to form the Header
						arrEncryptedBytes=GetBytes(((int)fsEncryptedFile.Position));
						// Slot k sits at k*4. The stream returns to the end afterwards so the
						// ciphertext is appended and not written over the header.
						fsEncryptedFile.Position=(long)iReadingChunks*_iHeader;
						fsEncryptedFile.Write(arrEncryptedBytes,0,arrEncryptedBytes.Length);
						fsEncryptedFile.Position=fsEncryptedFile.Length;
						fsEncryptedFile.Write(arrEncryptedDataChunkInBytes,0,arrEncryptedDataChunkInBytes.Length);
						// InBytes is the source position and OutBytes the output length after this
						// chunk.
						objProgress.InBytes=fsFileToEncrypt.Position;
	                    objProgress.OutBytes=fsEncryptedFile.Length;
						ThrowOnChunkEncryptEvent(this,objProgress,IsSync);						
						// A stop counts as a failure, so the finally block deletes the partial
						// output file. The flag is cleared when the single-file call or the batch
						// method that is running ends.
						if(this._IsEncryptionStop)
						{
							IsExceptionOccured=true;
							break;
						}
						arrEncryptedBytes=null;
						arrEncryptedDataChunkInBytes=null;
					}
					// The last buffered bytes are written here, so a full disk is caught below.
					fsEncryptedFile.Flush();
				}
				catch(IOException ex)
				{
					// Catches IOExceptions from the header writes, chunk writes and Flush. A full
					// disk gets the DiskSpaceFull code, which makes EncryptFiles stop the whole
					// batch.
					IsExceptionOccured=true;
					if(IsDiskFullException(ex))
					{
						throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.EncryptedFile,ex.Message,strEncryptedFile),ex,FileCryptographyExceptionCode.DiskSpaceFull);
					}
					{
						throw new FileCryptographyException(this.ExceptionFormatter(SR.EncryptionError,SR.EncryptedFile,SR.IOException,strEncryptedFile),ex,FileCryptographyExceptionCode.EncryptedFileIOException);
					}
				}
				finally
				{
					if(fsEncryptedFile!=null)
					{
						try
						{
							fsEncryptedFile.Close();
						}
						catch(IOException)
						{
							// Close writes again what a failed write left buffered. The first
							// error is kept.
							if(!IsExceptionOccured)
							{
								throw;
							}
						}
					}
					// Set by a caught failure or a stop; the partial output is removed, and a
					// failed delete is ignored.
					if(IsExceptionOccured)
					{
						if(File.Exists(strEncryptedFile))
						{
							try
							{
								File.Delete(strEncryptedFile);
							}
							catch(Exception)
							{
							}
						}
					}
				}
			}
			finally
			{
				try
				{
					// The source is closed last, and an error closing it is ignored.
					if(fsFileToEncrypt!=null)
					{
						fsFileToEncrypt.Close();
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Reads slot 0 for the chunk count and slot 1 for the first chunk's start. Each chunk runs
		/// from its slot's offset to the next slot's offset, or to end of file for the last chunk.
		/// Each chunk is decrypted on its own and appended. Offsets must not decrease and must stay
		/// inside the file, or the file is rejected as invalid.
		/// </summary>
		private void DecryptFile(Cryptographer objCryptographer,string strFileToDecrypt,string strDecryptedFile,bool IsSyncEvents)
		{			
			byte[] arrFileDataInBytes=null;
			FileStream fsFileToDecrypt=null;
			FileStream fsDecrypted=null;
			// One 4-byte buffer reused for every header slot read.
			byte[] arrIntData=new byte[4];
			byte[] arrDecryptedData=null;
			bool IsExceptionOccured=false;
			// Starts at -1 so the first chunk always allocates a buffer.
			int iBufferSize=-1;
			ArgumentValidation.CheckForNullReference(strFileToDecrypt,SR.FileToDecrypt);
			ArgumentValidation.CheckForNullReference(strDecryptedFile,SR.DecryptedFile);
			ArgumentValidation.CheckForEmptyString(strFileToDecrypt,SR.FileToDecrypt);
			ArgumentValidation.CheckForEmptyString(strDecryptedFile,SR.DecryptedFile);
			Progress objProgress=new Progress();
			int iPosition=0;
			int iLength=0;
			// Filled from the output stream before the loop so the close-failure path can still
			// release the OS handle.
			IntPtr handle=IntPtr.Zero;
			try
			{
				fsFileToDecrypt=File.OpenRead(strFileToDecrypt);				
				long fLength=fsFileToDecrypt.Length;
			}
			catch(UnauthorizedAccessException ex)
			{
				IsExceptionOccured=true;
				throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.FileToDecrypt,SR.UnauthorizedAccessException,strFileToDecrypt),ex,FileCryptographyExceptionCode.FileToDecryptUnauthorizedAccessException);
			}
			catch(FileNotFoundException ex)
			{
				IsExceptionOccured=true;
				throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.FileToDecrypt,SR.FileNotFoundException,strFileToDecrypt),ex,FileCryptographyExceptionCode.FileToDecryptNotFoundException);
			}
			catch(NotSupportedException ex)
			{
				IsExceptionOccured=true;
				throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.FileToDecrypt,SR.NotSupportedException,strFileToDecrypt),ex,FileCryptographyExceptionCode.FileToDecryptNotSupportedException);
			}
			catch(PathTooLongException ex)
			{
				IsExceptionOccured=true;
				throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.FileToDecrypt,SR.PathTooLongException,strFileToDecrypt),ex,FileCryptographyExceptionCode.FileToDecryptPathTooLongException);
			}
			catch(IOException ex)
			{
				IsExceptionOccured=true;
				throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.FileToDecrypt,SR.IOException,strFileToDecrypt),ex,FileCryptographyExceptionCode.FileToDecryptIOException);
			}
			try
			{
				try
				{					
					fsDecrypted=File.Create(strDecryptedFile);
				}				
				catch(PathTooLongException ex)
				{
					IsExceptionOccured=true;
					throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.DecryptedFile,SR.PathTooLongException,strDecryptedFile),ex,FileCryptographyExceptionCode.DecryptedFilePathTooLongException);
				}
				catch(DirectoryNotFoundException ex)
				{
					IsExceptionOccured=true;
					throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.DecryptedFile,SR.DirectoryNotFoundException,strDecryptedFile),ex,FileCryptographyExceptionCode.DecryptedFileDirectoryNotFoundException);
				}
				catch(IOException ex)
				{
					IsExceptionOccured=true;
					throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.DecryptedFile,SR.IOException,strDecryptedFile),ex,FileCryptographyExceptionCode.DecryptedFileIOException);
				}
				catch(UnauthorizedAccessException ex)
				{
					IsExceptionOccured=true;
					throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.DecryptedFile,SR.UnauthorizedAccessException,strDecryptedFile),ex,FileCryptographyExceptionCode.DecryptedFileUnauthorizedAccessException);
				}
				catch(NotSupportedException ex)
				{
					IsExceptionOccured=true;
					throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.DecryptedFile,SR.NotSupportedException,strDecryptedFile),ex,FileCryptographyExceptionCode.FileToDecryptNotSupportedException);
				}
				try
				{
					int iHeaderValue=0;
					try
					{
						// An empty input reads no bytes and leaves the new array all zero, so the
						// count is 0.
						fsFileToDecrypt.Read(arrIntData,0,arrIntData.Length);
						iHeaderValue=GetInt(arrIntData);
						// A count of 0 returns with an empty output file, which is kept because no
						// error was flagged; a negative count is rejected.
						if(iHeaderValue<=0)
						{
							if(iHeaderValue==0)
							{
								return;
							}
							else
							{
								throw new CryptographicException(SR.InvalidFile);
							}
						}
						// The header of count+1 slots must fit in the file; the long cast keeps a
						// count near int.MaxValue from overflowing. A count of 3 needs at least 16
						// bytes.
						if(((long)iHeaderValue+1)*_iHeader>fsFileToDecrypt.Length)
						{
							throw new CryptographicException(SR.InvalidFile);
						}
						// Slot 1 holds the start of the first chunk.
						fsFileToDecrypt.Read(arrIntData,0,arrIntData.Length);//Read First Header
					}
					catch(IOException ex)
					{
						IsExceptionOccured=true;
						throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.FileToDecrypt,SR.IOException,strFileToDecrypt),ex,FileCryptographyExceptionCode.FileToDecryptIOException);
					}
					int iDecryptionBufferSize=0;
					iLength=GetInt(arrIntData);
					// The first offset must lie within the file.
					if(iLength<0 || iLength>fsFileToDecrypt.Length)
					{
						throw new CryptographicException(SR.InvalidFile);
					}
					handle=fsDecrypted.Handle;
					// iLength holds the next chunk's start on entry; it becomes this chunk's
					// start, and the next slot gives this chunk's end.
					for(int i=1;i<=iHeaderValue;i++)
					{
						iPosition=iLength;
						if(i!=iHeaderValue)
						{
							// Slot i+1 holds where chunk i+1 starts, which is where chunk i ends;
							// for i=1 that slot is at offset 8.
							fsFileToDecrypt.Position=(i+1)*_iHeader;
							try
							{
								fsFileToDecrypt.Read(arrIntData,0,arrIntData.Length);
							}
							catch(IOException ex)
							{
								IsExceptionOccured=true;
								throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.FileToDecrypt,SR.IOException,strFileToDecrypt),ex,FileCryptographyExceptionCode.FileToDecryptIOException);
							}								
							iLength=GetInt(arrIntData);
							// A later offset smaller than the earlier one, or past end of file,
							// marks the file invalid.
							if(iLength<iPosition || iLength>fsFileToDecrypt.Length)
							{
								throw new CryptographicException(SR.InvalidFile);
							}
						}
						else
						{
							// The last chunk runs to end of file, so anything appended after it
							// would be decrypted as part of it.
							iLength=(int)fsFileToDecrypt.Length;
						}
						//Read the data to Decrypt Now
						iDecryptionBufferSize=iLength-iPosition;
						// The buffer is reallocated only when the chunk length changes.
						if(iBufferSize!=iDecryptionBufferSize || arrFileDataInBytes==null)
						{
							try
							{
								arrFileDataInBytes=new byte[iDecryptionBufferSize];
							}
							catch(OverflowException ex)
							{
								IsExceptionOccured=true;
								throw new CryptographicException(SR.OverFlowException,ex);							
							}
							iBufferSize=iDecryptionBufferSize;
						}
						// Reading the header slot moved the stream, so it must seek back to the
						// chunk's start before reading.
						fsFileToDecrypt.Position=iPosition;
						try
						{
							fsFileToDecrypt.Read(arrFileDataInBytes,0,arrFileDataInBytes.Length);
						}
						catch(IOException ex)
						{
							IsExceptionOccured=true;
							throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.FileToDecrypt,SR.IOException,strFileToDecrypt),ex,FileCryptographyExceptionCode.FileToDecryptIOException);
						}							
						try
						{
							arrDecryptedData=objCryptographer.DecryptSymmetricWithState(arrFileDataInBytes);
						}
						catch(CryptographicException cexDecryptionException)
						{
							IsExceptionOccured=true;
							// The flag is set before rethrowing so the finally block deletes the
							// partial output.
							throw cexDecryptionException;
						}
						try
						{
							fsDecrypted.Write(arrDecryptedData,0,arrDecryptedData.Length);	
						}
						catch(IOException ex)	
						{
							IsExceptionOccured=true;
							// A full disk gets the DiskSpaceFull code, which makes DecryptFiles
							// stop the batch.
							if(IsDiskFullException(ex))
							{
								throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.DecryptedFile,ex.Message,strDecryptedFile),ex,FileCryptographyExceptionCode.DiskSpaceFull);
							}
							{
								throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.DecryptedFile,SR.IOException,strDecryptedFile),ex,FileCryptographyExceptionCode.DecryptedFileIOException);
							}
						}		
						objProgress.InBytes=fsFileToDecrypt.Position;
						objProgress.OutBytes=fsDecrypted.Length;
						this.ThrowOnChunkDeEncryptEvent(this,objProgress,IsSyncEvents);
						// A stop is treated like a failure: the loop ends and the finally block
						// deletes the partial output.
						if(this._IsDecryptionStop)
						{
							IsExceptionOccured=true;
							break;
						}
					}
				}
				finally
				{
					try
					{
						arrFileDataInBytes=null;
						if(fsDecrypted!=null)
						{
							fsDecrypted.Close();
						}
					}
					catch(IOException ex)
					{
						// When Close fails, the handle is closed directly (on Windows) and finalization is
						// suppressed so the stream does not try to close it again. This is
						// reported as DiskSpaceFull only when no earlier error is already
						// propagating, so the first error is kept.
						if(Environment.OSVersion.Platform==PlatformID.Win32NT)
						{
							CloseHandle(handle);
						}
						System.GC.SuppressFinalize(fsDecrypted);
						fsDecrypted=null;
						handle=IntPtr.Zero;
						if(!IsExceptionOccured)
						{
							IsExceptionOccured=true;
							throw new FileCryptographyException(this.ExceptionFormatter(SR.DecryptionError,SR.DecryptedFile,ex.Message,strDecryptedFile),ex,FileCryptographyExceptionCode.DiskSpaceFull);
						}
						
					}
					finally
					{
						// Runs whether or not Close failed, and removes the output after any
						// flagged failure or stop.
						if(IsExceptionOccured && File.Exists(strDecryptedFile))
						{
							try
							{
								File.Delete(strDecryptedFile);
							}
							catch(Exception)
							{
							}		
						}
					}
				}
			}
			finally
			{
				try
				{
					// The stream is non-null here because a failed open throws before this try is
					// entered.
					fsFileToDecrypt.Close();
				}
				catch
				{
				}
			}			
		}
		
		/// <summary>
		/// This function raises an event on each completion of the encryption of a chunk.
		/// </summary>
		private void ThrowOnChunkEncryptEvent(object sender,Progress objProgress,bool IsSyncEvents)
		{
			// In the non-sync branch, each handler in the invocation list is handed to
			// EncryptionHelper.ProcessDelegate one at a time. The same Progress object is reused
			// for every chunk of the file.
			if(this.OnChunkEncrypt!=null)
			{
				if(IsSyncEvents)
				{
					OnChunkEncrypt(sender,objProgress);
				}
				else
				{
					Delegate[] delEvents=this.OnChunkEncrypt.GetInvocationList();
					for(int i=0;i<delEvents.Length;i++)
					{
						Delegate dlgEvent=delEvents[i];EncryptionHelper.ProcessDelegate(dlgEvent,true,sender,objProgress);
					}
				}
			}			
 		}

		/// <summary>
		/// This function raises an event on each completion of decryption of a chunk.
		/// </summary>
		private void ThrowOnChunkDeEncryptEvent(object sender,Progress objProgress,bool IsSyncEvents)
		{
			// Mirrors ThrowOnChunkEncryptEvent for decryption, again reusing one Progress object
			// across chunks.
			if(this.OnChunkDeEncrypt!=null)
			{
				if(IsSyncEvents)
				{
					OnChunkDeEncrypt(sender,objProgress);
				}
				else
				{
					Delegate[] delEvents=this.OnChunkDeEncrypt.GetInvocationList();
					for(int i=0;i<delEvents.Length;i++)
					{
						Delegate dlgEvent=delEvents[i];EncryptionHelper.ProcessDelegate(dlgEvent,true,sender,objProgress);
					}
				}
			}			
 		}
		
		public static void DecryptFile(string strFileToDecrypt,string strDecryptedFile,string strProviderName,bool IsSyncEvents)
		{
			FileCryptographer objFileCryptographer=new FileCryptographer();
			// A throwaway instance with no subscribers, so no events fire and StopDecryption
			// cannot reach the run.
			Cryptographer objCryptographer=new Cryptographer();objCryptographer.CreateCryptoProvider(strProviderName);objFileCryptographer.DecryptFile(objCryptographer,strFileToDecrypt,strDecryptedFile,IsSyncEvents);
		}
		
		public void DecryptFile(string strFileToDecrypt,string strDecryptedFile)
		{
			if(this._objCryptographer==null)
			{
				throw new FileCryptographyException(SR.ExceptionCryptographerNotCreated,FileCryptographyExceptionCode.DecryptionCryptographerNotCreated);
			}
			try
			{
				this.DecryptFile(this._objCryptographer,strFileToDecrypt,strDecryptedFile,this.IsSyncEvents);
			}
			finally
			{
				// Clears a stop requested during this call so it does not cancel the next one; a
				// stopped run returns normally after its output is deleted.
				this._IsDecryptionStop=false;
			}
		}
		
		public IAsyncResult BeginDecryptFile(string strFileToDecrypt,string strDecryptedFile,AsyncCallback dlgCallBack,Delegate dlgExceptionCallBack)
		{
			// Binds to the two-string DecryptFile overload, so CreateCryptographer must already
			// have run.
			AsyncDecrypt asc=new AsyncDecrypt(DecryptFile);ExceptionCallback=dlgExceptionCallBack;return asc.BeginInvoke(strFileToDecrypt,strDecryptedFile,dlgCallBack,this);
		}

		public void EndDecryptFile(IAsyncResult asc)
		{
			ArgumentValidation.CheckForNullReference(asc,SR.AsyncResult);AsyncDecrypt objAsyncDecrypt=null;
			try
			{
				// As in EndEncryptFile, only a delegate BeginInvoke result of the AsyncDecrypt
				// type passes this cast.
				objAsyncDecrypt=(AsyncDecrypt)((System.Runtime.Remoting.Messaging.AsyncResult)asc).AsyncDelegate;
			}
			catch(InvalidCastException ex)
			{
				throw new FileCryptographyException(SR.ExceptionInvalidCast,ex,FileCryptographyExceptionCode.InvalidCastException);
			}
			if(objAsyncDecrypt!=null)
			{
				if(asc.IsCompleted==false)
				{
					asc.AsyncWaitHandle.WaitOne();
				}
				// Without a callback the worker's exception surfaces from EndInvoke; with one, the
				// callback receives it and this method returns normally.
				if(this.ExceptionCallback==null)
				{
					objAsyncDecrypt.EndInvoke(asc);
				}
				else
				{					
					try
					{
						objAsyncDecrypt.EndInvoke(asc);
					}
					catch(Exception ex)
					{
						EncryptionHelper.ProcessDelegate(this.ExceptionCallback,false,ex);
					}
				}
			}
			else
			{
				throw new FileCryptographyException(SR.ExceptionInvalidCast,FileCryptographyExceptionCode.InvalidCastException);
			}
		}

		/// <summary>
		/// Encodes a non-negative int as 4 big-endian bytes by peeling off bits. Example: 300 gives
		/// low byte 44 (0x2C) in index 3 and 1 in index 2, so the result is {0,0,1,44}.
		/// </summary>
		private static byte[] GetBytes(int iSize)
		{		
			byte[] arrBytes=new byte[4];
			int j=0;
			byte byModulus=0;
			byte byBitWeight=0;
			byte i=0;
			int iDecrement=3;
			while(iSize!=0)
			{
				byModulus=(byte)(iSize%2);
				iSize/=2;
				byBitWeight=(byte)Math.Pow(2,j);
				i += ((byte)(byBitWeight*byModulus));		
				j += 1 ;
				// After 8 bits the finished byte is stored, starting at index 3 and moving toward
				// index 0.
				if(j==8)
				{
					if(iDecrement>=0)
					{
						j=0 ;
						arrBytes[iDecrement]=i;
						iDecrement -= 1;
						i =0 ;
					}
				}
			}
			// Stores the last, partly filled byte when the value runs out of bits mid-byte.
			if(iDecrement>=0)
			{
				arrBytes[iDecrement]=i;
			}
			return arrBytes;
		}
		/// <summary>
		/// Decodes GetBytes' layout, treating index 3 as least significant. Example: {0,0,1,44}
		/// gives 44 + 1*256 = 300.
		/// </summary>
		private static int GetInt(byte[] arrBytes)
		{
			int iSize=0;
			int j=0;
			int iBitPosition=0;
			int iBitWeight=0;
			byte i=0;
			for(int k=arrBytes.Length-1;k>=0;k--)
			{
				j=Convert.ToInt32(arrBytes[k]);
				while(j!= 0)
				{
					i=(byte)(j%2);
					j /=2;
					iBitWeight=(int)Math.Pow(2,iBitPosition);			
					iSize += ((iBitWeight*i));
					iBitPosition += 1 ;
				}
				// The inner loop stops at the byte's highest set bit, so the bit position is moved
				// to the next byte boundary: 8 after index 3, 16 after index 2.
				iBitPosition=(arrBytes.Length-k)*8;
			}
			return iSize;
		}		
		/// <summary>
		/// Joins the four parts with single spaces into the exception message.
		/// </summary>
		private string ExceptionFormatter(string strAction,string strVariableName,string strErrorOccurredDescription,string strElement)
		{
			string strDescription=strAction + " " + strVariableName + " " + strErrorOccurredDescription + " " + strElement;
			return strDescription;		
		}
		/// <summary>
		/// Keys are source paths and values are destination paths. The result maps each encrypted
		/// destination back to its source. A failed file raises OnFileEncryptionError and the batch
		/// moves on; a full disk or a stop ends the loop early.
		/// </summary>
		public Hashtable EncryptFiles(Hashtable htFilesList)
		{
			ArgumentValidation.CheckForNullReference(htFilesList,SR.FileLists);
			FileError expFileError=null;
			string strFileName=null;
			string strEncryptedFile=null;
			Hashtable htEncryptedFiles=new Hashtable();
			SuccessfulFileOperation objSuccessfulFileOperation=new SuccessfulFileOperation();
			if(this._objCryptographer==null)
			{
				throw new FileCryptographyException(SR.ExceptionCryptographerNotCreated,FileCryptographyExceptionCode.CryptographerNotCreated);
			}
			// Files are visited in the Hashtable's key order, which is not the order they were
			// added.
			System.Collections.IEnumerator enm=htFilesList.Keys.GetEnumerator();
			bool IsExceptionCaughtForFile=false;
			while(enm.MoveNext())
			{
				strFileName=(string)enm.Current;
				strEncryptedFile=(string)htFilesList[strFileName];
				try
				{
					this.EncryptFile(this._objCryptographer,strFileName,strEncryptedFile,this._strCryptoProviderName,this.IsSyncEvents);
				}
				catch(ArgumentNullException ex)
				{
					IsExceptionCaughtForFile=true;
					expFileError=new FileError();
					expFileError.ExceptionOccured=ex;
				}
				catch(ArgumentException ex)
				{
					IsExceptionCaughtForFile=true;
					expFileError=new FileError();
					expFileError.ExceptionOccured=ex;
					expFileError.FileName=strFileName;
				}
				catch(FileCryptographyException ex)
				{
					expFileError=new FileError();
					expFileError.ExceptionOccured=ex;
					expFileError.FileName=strFileName;
					IsExceptionCaughtForFile=true;
					// A full disk is reported at once and ends the batch. The stop check is
					// skipped, and the completion event still fires after the loop unless a stop
					// was also requested.
					if(FileCryptographyExceptionCode.DiskSpaceFull==ex.ErrorCode)
					{
						this.FireOnFileEncyError(expFileError);
						break;
					}
				}
				catch(CryptographicException ex)
				{
					expFileError=new FileError();
					expFileError.ExceptionOccured=ex;
					expFileError.FileName=strFileName;
					IsExceptionCaughtForFile=true;
				}
				// The stop check comes before the error and success branches, so the file in hand
				// when the batch stops is neither reported nor added to the result.
				if(this._IsEncryptionStop)
				{
					break;
				}
				else if(IsExceptionCaughtForFile)
				{
					IsExceptionCaughtForFile=false;
					this.FireOnFileEncyError(expFileError);
				}				
				else
				{
					try
					{
						// Two sources sharing one destination make Add throw; that is reported as
						// FileOverwritten, and the success event below is still raised for the
						// file.
						htEncryptedFiles.Add(strEncryptedFile,strFileName);
					}
					catch(ArgumentException ex)
					{
						FileError fileError=new FileError();
						fileError.ExceptionOccured=new FileCryptographyException(SR.FileOverwrrittenException,ex,FileCryptographyExceptionCode.FileOverwritten);
						fileError.FileName=strFileName;
						this.FireOnFileEncyError(fileError);
					}
					if(this.OnFileEncrypted!=null)
					{
						objSuccessfulFileOperation.FileName=strFileName;
						// In async mode each raise gets its own object, since the shared one is
						// overwritten for the next file while handlers may still run.
						if(this.IsSyncEvents==false)
						{
							SuccessfulFileOperation obj=new SuccessfulFileOperation();
							obj.FileName=objSuccessfulFileOperation.FileName;
							objSuccessfulFileOperation=obj;
						}
						Delegate[] delEvents=this.OnFileEncrypted.GetInvocationList();
						for(int i=0;i<delEvents.Length;i++)
						{
							Delegate dlgEvent=delEvents[i];EncryptionHelper.ProcessDelegate(dlgEvent,this.IsSyncEvents,this,objSuccessfulFileOperation);
						}					
					}
				}
			}
			// Clears the flag and raises OnEncryptionStop in place of the completion event.
			if(this._IsEncryptionStop)
			{
				this._IsEncryptionStop=false;
				if(this.OnEncryptionStop!=null)
				{
					Delegate[] delEvents=this.OnEncryptionStop.GetInvocationList();
					for(int i=0;i<delEvents.Length;i++)
					{
						Delegate dlgEvent=delEvents[i];EncryptionHelper.ProcessDelegate(dlgEvent,this.IsSyncEvents,this,EventArgs.Empty);
					}
				}
			}
			else if(this.OnFilesEncryptionComplete!=null)
			{
				Delegate[] delEvents=this.OnFilesEncryptionComplete.GetInvocationList();
				for(int i=0;i<delEvents.Length;i++)
				{
					Delegate dlgEvent=delEvents[i];EncryptionHelper.ProcessDelegate(dlgEvent,this.IsSyncEvents,this);					
				}
			}
			return htEncryptedFiles;
		}
		private void FireOnFileEncyError(FileError fileError)
		{
			if(this.OnFileEncryptionError!=null)
			{
				// In async mode the handlers get a copy of the error object.
				if(this.IsSyncEvents==false)
				{
					FileError obj=new FileError();
					obj.FileName=fileError.FileName;
					obj.ExceptionOccured=fileError.ExceptionOccured;
					fileError=obj;
					obj=null;
				}
				Delegate[] delEvents=this.OnFileEncryptionError.GetInvocationList();
				for(int i=0;i<delEvents.Length;i++)
				{
					Delegate dlgEvent=delEvents[i];EncryptionHelper.ProcessDelegate(dlgEvent,this.IsSyncEvents,this,fileError);
				}
			}
		}		
		public IAsyncResult BeginEncryptFiles(Hashtable htFileList,AsyncCallback dlgCallBack,Delegate dlgExceptionCallBack)
		{
			// The delegate runs EncryptFiles on the instance's cryptographer, so
			// CreateCryptographer must already have run.
			this.ExceptionCallback=dlgExceptionCallBack;AsyncMultipleFiles asc=new AsyncMultipleFiles(EncryptFiles);return asc.BeginInvoke(htFileList,dlgCallBack,this);
		}
		
		public Hashtable EndEncryptFiles(IAsyncResult asc)
		{
			ArgumentValidation.CheckForNullReference(asc,SR.AsyncResult);AsyncMultipleFiles objAsyncEncrypt=null;Hashtable htEncryptedFiles=null;
			try
			{
				objAsyncEncrypt=(AsyncMultipleFiles)((System.Runtime.Remoting.Messaging.AsyncResult)asc).AsyncDelegate;
			}
			catch(InvalidCastException ex)
			{
				throw new FileCryptographyException(SR.ExceptionInvalidCast,ex,FileCryptographyExceptionCode.InvalidCastException);
			}
			if(objAsyncEncrypt!=null)
			{
				if(asc.IsCompleted==false)
				{
					asc.AsyncWaitHandle.WaitOne();
				}
				// When the callback received the exception, the returned table stays null.
				if(this.ExceptionCallback==null)
				{
					htEncryptedFiles=objAsyncEncrypt.EndInvoke(asc);
				}
				else
				{					
					try
					{
						htEncryptedFiles=objAsyncEncrypt.EndInvoke(asc);
					}
					catch(Exception ex)
					{
						EncryptionHelper.ProcessDelegate(this.ExceptionCallback,false,ex);
					}
				}
			}
			else
			{
				throw new FileCryptographyException(SR.ExceptionInvalidCast,FileCryptographyExceptionCode.InvalidCastException);
			}
			return htEncryptedFiles;
		}
		
		/// <summary>
		/// Returns the files that were not decrypted, keyed by source path: failed files, the file
		/// in hand at a stop, and every file after an early exit. A full disk or a stop ends the
		/// loop.
		/// </summary>
		public Hashtable DecryptFiles(Hashtable htFileList)
		{
			ArgumentValidation.CheckForNullReference(htFileList,SR.FileLists);
			Hashtable htDecryptDestinationFile=new Hashtable();
			string strFileToDecrypt=null;
			string strDestFile=null;
			SuccessfulFileOperation objSuccessfulFileOperation=new SuccessfulFileOperation();
			// This error object is shared across files in sync mode; in async mode it is replaced
			// by a copy before each raise.
			FileError objFileError=new FileError();
			bool fIsDiskSpaceFull=false;

			if(this._objCryptographer==null)
			{
				throw new FileCryptographyException(SR.ExceptionCryptographerNotCreated,FileCryptographyExceptionCode.DecryptionCryptographerNotCreated);
			}
			System.Collections.IEnumerator enm=htFileList.Keys.GetEnumerator();
			bool IsExceptionCaughtForFile=false;
			while(enm.MoveNext())
			{
				strFileToDecrypt=(string)enm.Current;
				strDestFile=(string)htFileList[enm.Current];
				try
				{
					this.DecryptFile(this._objCryptographer,strFileToDecrypt,strDestFile,this.IsSyncEvents);
				}
				catch(ArgumentNullException anEx)
				{
					IsExceptionCaughtForFile=true;
					objFileError.ExceptionOccured=anEx;
				}
				catch(ArgumentException anEx)
				{
					IsExceptionCaughtForFile=true;
					objFileError.ExceptionOccured=anEx;
					objFileError.FileName=strFileToDecrypt;
				}
				catch(CryptographicException ex)
				{
					IsExceptionCaughtForFile=true;
					objFileError.ExceptionOccured=ex;
					objFileError.FileName=strFileToDecrypt;
				}
				catch(FileCryptographyException ex)
				{
					IsExceptionCaughtForFile=true;
					objFileError.ExceptionOccured=ex;
					objFileError.FileName=strFileToDecrypt;
					if(ex.ErrorCode==FileCryptographyExceptionCode.DiskSpaceFull)
					{
						fIsDiskSpaceFull=true;
					}
				}
				if(this._IsDecryptionStop)
				{
					// The file in hand is listed as not decrypted even if it had finished. Keys
					// come from the input table's keys, so Add never sees a duplicate.
					htDecryptDestinationFile.Add(strFileToDecrypt,strDestFile);
					break;
				}
				else if(IsExceptionCaughtForFile)
				{
					IsExceptionCaughtForFile=false;
					if(this.OnFileDecryptionError!=null)
					{
						if(this.IsSyncEvents==false)
						{
							FileError oe=new FileError();
							oe.FileName=objFileError.FileName;
							oe.ExceptionOccured=objFileError.ExceptionOccured;
							objFileError=oe;
							oe=null;
						}
						Delegate[] delEvents=this.OnFileDecryptionError.GetInvocationList();
						for(int i=0;i<delEvents.Length;i++)
						{
							Delegate dlgEvent=delEvents[i];EncryptionHelper.ProcessDelegate(dlgEvent,this.IsSyncEvents,this,objFileError);
						}
					}
					// Failed files go into the result, and a full disk then stops the batch.
					htDecryptDestinationFile.Add(strFileToDecrypt,strDestFile);				
					if(fIsDiskSpaceFull==true)
					{
						break;
					}
					continue;
				}
				if(this.OnFileDecrypted!=null)
				{
					objSuccessfulFileOperation.FileName=strFileToDecrypt;
					if(this.IsSyncEvents==false)
					{
						SuccessfulFileOperation obj=new SuccessfulFileOperation();
						obj.FileName=strFileToDecrypt;
						objSuccessfulFileOperation=obj;
						obj=null;
					}
					Delegate[] delEvents=this.OnFileDecrypted.GetInvocationList();
					for(int i=0;i<delEvents.Length;i++)
					{
						Delegate dlgEvent=delEvents[i];EncryptionHelper.ProcessDelegate(dlgEvent,this.IsSyncEvents,this,objSuccessfulFileOperation);
					}					
				}
			}
			// Adds the unvisited files after an early exit; after a full pass the enumerator is
			// exhausted and this loop does nothing.
			while(enm.MoveNext())
			{
				htDecryptDestinationFile.Add(enm.Current,htFileList[enm.Current]);
			}
			// Clears the flag and raises OnDecryptionStop in place of the completion event.
			if(this._IsDecryptionStop)
			{
				this._IsDecryptionStop=false;
				if(this.OnDecryptionStop!=null)
				{
					Delegate[] delEvents=this.OnDecryptionStop.GetInvocationList();
					for(int i=0;i<delEvents.Length;i++)
					{
						Delegate dlgEvent=delEvents[i];EncryptionHelper.ProcessDelegate(dlgEvent,this.IsSyncEvents,this,EventArgs.Empty);
					}
				}
			}
			else if(this.OnFilesDecryptionComplete!=null)
			{
				Delegate[] delEvents=this.OnFilesDecryptionComplete.GetInvocationList();
				for(int i=0;i<delEvents.Length;i++)
				{
					Delegate dlgEvent=delEvents[i];EncryptionHelper.ProcessDelegate(dlgEvent,this.IsSyncEvents,this);
				}
			}
			return htDecryptDestinationFile;
		}
		
		public IAsyncResult BeginDecryptFiles(Hashtable htFileList,AsyncCallback dlgCallBack,Delegate dlgExceptionCallBack)
		{
			// Runs DecryptFiles, so the returned table lists files that were not decrypted;
			// CreateCryptographer must already have run.
			this.ExceptionCallback=dlgExceptionCallBack;AsyncMultipleFiles asc=new AsyncMultipleFiles(DecryptFiles);return asc.BeginInvoke(htFileList,dlgCallBack,this);
		}

		public Hashtable EndDecryptFiles(IAsyncResult asc)
		{
			ArgumentValidation.CheckForNullReference(asc,SR.AsyncResult);AsyncMultipleFiles objAsyncDecrypt=null;Hashtable htNotDecryptedFiles=null;
			try
			{
				objAsyncDecrypt=(AsyncMultipleFiles)((System.Runtime.Remoting.Messaging.AsyncResult)asc).AsyncDelegate;
			}
			catch(InvalidCastException ex)
			{
				throw new FileCryptographyException(SR.ExceptionInvalidCast,ex,FileCryptographyExceptionCode.InvalidCastException);
			}
			if(objAsyncDecrypt!=null)
			{
				if(asc.IsCompleted==false)
				{
					asc.AsyncWaitHandle.WaitOne();
				}
				// When the callback received the exception, null is returned in place of the
				// table.
				if(this.ExceptionCallback==null)
				{
					htNotDecryptedFiles=objAsyncDecrypt.EndInvoke(asc);
				}
				else
				{					
					try
					{
						htNotDecryptedFiles=objAsyncDecrypt.EndInvoke(asc);
					}
					catch(Exception ex)
					{
						EncryptionHelper.ProcessDelegate(this.ExceptionCallback,false,ex);
					}
				}
			}
			else
			{
				throw new FileCryptographyException(SR.ExceptionInvalidCast,FileCryptographyExceptionCode.InvalidCastException);
			}
			return htNotDecryptedFiles;
		}		
		#endregion

		/// <summary>
		/// A full disk is recognised by the English Windows message text or by the error code in the
		/// HResult: 0x80070070 (Windows ERROR_DISK_FULL) or 0x80070027 (ERROR_HANDLE_DISK_FULL, which Mono
		/// gives for ENOSPC).
		/// </summary>
		private static bool IsDiskFullException(IOException ex)
		{
			// The message check matches only that exact string, trailing CRLF included; otherwise
			// only the two HResult values count.
			if(ex.Message.Equals("There is not enough space on the disk.\r\n") || ex.HResult==unchecked((int)0x80070070) || ex.HResult==unchecked((int)0x80070027))
			{
				return true;
			}
			return false;
		}
	}

}
