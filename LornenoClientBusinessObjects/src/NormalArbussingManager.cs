/*
 * Prepares a local file for upload and sends it to a content service in chunks, reporting each
 * stage through static events. LornenoNow records the file and sets the state to Started.
 * BeginLorneno then checks quota, takes a CRC of the original and queues Compress on a thread-pool
 * thread. EndCompress encrypts the compressed file, measures the encrypted result, opens a reader
 * on it and sends either one single request or a start request. After a start request,
 * LornenoCallBack and Lorneno alternate until EndLorneno sends the last bytes. The instance fields
 * _ToBeArbussed, br, buffer_len and objServiceAgent carry one upload across these callbacks, and
 * each callback first checks ArbussingOperationState so that setting it to Stopped cancels at the
 * next step. A successful finish adjusts the membership space figures, records the file in the
 * list manager and saves the configuration.
 */
using System;



using System.IO;

using System.ComponentModel;

using System.Security.Cryptography;

using Lorneno.Client.Base;

using Lorneno.Server;

using Lorneno.Common;

using Lorneno.Client;

using Lorneno.Utility.Compression;

using Lorneno.Utility.Encryption;

using LornenoFile = Lorneno.Client.Base.LornenoFile;

using ConfigMemberShip = Lorneno.Client.Base.ConfigMemberShip;

using ConfigArbussing = Lorneno.Client.Base.ConfigArbussing;


using System.Configuration;

using System.Runtime.CompilerServices;

namespace Lorneno.Client.BusinessObjects

{
	/// <summary>
	/// One instance drives one upload at a time, because the file, reader, chunk size and service
	/// agent are instance fields reused by every callback. The events are static, so a subscriber
	/// receives notifications from every instance.
	/// </summary>
	public class NormalArbussingManager:WebCallManager,IDisposable

	{

		/// <summary>
		/// Looks up file records by ID, in Compress and when an upload finishes, and stores the
		/// uploaded record afterwards.
		/// </summary>
		LornenoListManager		objALM			=	null;

		/// <summary>
		/// Source of membership space, device ID, provider names and chunk size. The space figures
		/// are written back and saved after a successful upload.
		/// </summary>
		ConfigurationManager	objConfigMgr	=	null;

		// registers for this event

		static UpSellAlertHandler objShowUpSell = null;

		/// <summary>
		/// Holds the exception that ended the most recent failed request, for protocol violations
		/// and some server error codes.
		/// </summary>
		private Exception _LornenoRequestException	= null;

		/// <summary>
		/// Accessed only through ArbussingOperationState under a lock. Stopped is the cancellation
		/// signal that every asynchronous step checks before doing work.
		/// </summary>
		private ArbussingState _ArbussingState = ArbussingState.Default;

		#region Progress Events

		/// <summary>
		/// Uses custom accessors so that adding and removing handlers is serialized; on a static
		/// accessor, Synchronized locks on the type. BeginLorneno calls the combined delegate
		/// directly, so these handlers run on the calling thread and are not marshalled through
		/// ProcessDelegate.
		/// </summary>
		public static event UpSellAlertHandler OnShowUpSellAlert

		{

			[MethodImpl(MethodImplOptions.Synchronized)]

			add 

			{ 

				objShowUpSell += value;

			}

			[MethodImpl(MethodImplOptions.Synchronized)]

			remove 

			{

				objShowUpSell -= value;

			}

		}

		/// <summary>

		/// Will report complete progress of compression

		/// or encryption 

		/// </summary>

		public static event EventHandler		OnCompressionStopped				= null;

		public static event ProgressDelegate	OnCompressionProgress				= null;

		/// <summary>
		/// The compression and encryption file events are raised with the manager as sender and the
		/// file wrapped in LornenoFileEventArgs.
		/// </summary>
		public static event FileProcessHandler	OnFileCompressed					= null;

		public static event FileProcessHandler	OnFileCompressionStarted			= null;

		public static event FileProcessHandler	OnEncryptionStarted					= null;

		public static event EventHandler		OnEncryptionStopped					= null;

		public static event ProgressDelegate	OnEncryptionProgress				= null;

		public static event FileProcessHandler	OnFileEncrypted						= null;

		public static event FileErrorHandler	OnFileError							= null;

		#endregion

		#region OnAribus event handler


		/// <summary>
		/// These upload events are raised through ProcessDelegate with only the file, or with no
		/// argument at all; no sender is passed.
		/// </summary>
		public static event StaticEventHandler	OnBeginArbussing					= null;
		public static event LornenoHandler		OnBeginLorneno						= null;

		public static event LornenoHandler		OnLornenoProgress						= null;

		public static event LornenoHandler		OnEndLorneno							= null;

		/// <summary>
		/// Raised both before compression, when the file is larger than SpaceLeft, and when the
		/// server answers with code CNTNTSVC1.
		/// </summary>
		public static event LornenoHandler		OnSpaceExcceded						= null;

		public static event StaticEventHandler	OnCompleteArbussing					= null;

		public static event StaticEventHandler	OnCancelArbussing					= null;

		public static event StaticEventHandler	OnStop								= null;

		public static event StaticEventHandler	onNoArbussableFiles					= null;	

		/// <summary>
		/// Receives an Error, which may be null, and a retry flag. The flag is true for protocol
		/// violations and some server codes, and false for local read, compression and encryption
		/// failures and for CancelArbussing.
		/// </summary>
		public static event ArbussingError		OnLornenoError						= null;

		public static event ArbussingWarning	OnLornenoWarning						= null;

		#endregion

		#region ErrorProcessing




		/// <summary>

		/// Occurs if any error (other than arbussing) occurs while processing 

		/// a file for arbussing. 

		/// </summary>

		public static event ProcessErrorHandler OnProcessError						= null;

		#endregion


		/// <summary>
		/// Reader over the encrypted file. EndCompress opens it, and each chunk read advances its
		/// Position, so Position counts the bytes already handed to the service. CloseBinaryReader,
		/// FireOnCancelArbussing, EndLorneno and Dispose close it.
		/// </summary>
		private BinaryReader br;
		/// <summary>
		/// Current chunk size. It starts at ArbussingChunkSize and shrinks to the file length or to
		/// the remaining byte count, and nothing in the loop grows it back.
		/// </summary>
		private long buffer_len = 0;

		public ArbussingState ArbussingOperationState
		{
			get
			{

				// Locks on the instance because the state is written by the caller, by Dispose and
				// by callbacks running on other threads.
				lock (this)
				{

					return _ArbussingState;

				}
			}

			set
			{
				lock(this)
				{
					_ArbussingState = value;

				}

			}

		}

		/// <summary>
		/// The file passed to LornenoNow. The callbacks derive the encrypted-file path from its ID
		/// and copy its Created and Modified values onto the finished record.
		/// </summary>
		private Lorneno.Client.Base.LornenoFile _ToBeArbussed = null;

		/// <summary>
		/// Replaced by a new agent before each request, and disposed by the callback that handles
		/// that request's result.
		/// </summary>
		private ContentManagementServiceAgent	objServiceAgent;

		#region Constructors

		public NormalArbussingManager():base()
		{
			// Creates the list and configuration managers that every later step reads from.
			Initialize();
		}

		#endregion Constructors



		#region Method - Initialize()
		/// <summary>
		/// This does basic initialization
		/// </summary>
		private void Initialize()
		{

			objALM			=	LornenoListManager.CreateLornenoListManager();

			objConfigMgr	=	ConfigurationManager.CreateConfiguration();

		}

		#endregion Method - Initialize()

		#region Nifty Stuff
		/// <summary>
		/// Public entry point. It raises OnBeginArbussing, sets the state to Started so that an
		/// earlier Stopped does not cancel this upload, stores the file in _ToBeArbussed and runs
		/// the synchronous checks.
		/// </summary>
		public void LornenoNow(Lorneno.Client.Base.LornenoFile objAF)
		{

			if (OnBeginArbussing != null)
			{
				FireOnBeginArbussing();
			}

			ArbussingOperationState = ArbussingState.Started;
			_ToBeArbussed = objAF;
			BeginLorneno(objAF);
		}

		#endregion

		#region Process Methods - BeginLorneno(LornenoFile objAF)

		/// <summary>
		/// Computes the percentage of storage left and compares it with the
		/// MinStoragePercentageLeftToUpsell app setting. For example, SpaceLeft 50 of SpaceProvided
		/// 1000 gives 5.0, which is below a setting of 10, so it returns true. A missing setting
		/// converts to 0. If SpaceProvided is 0, the double division gives Infinity or NaN, and
		/// neither compares below the minimum.
		/// </summary>
		private bool IsUpsellAlertRequired()
		{
			bool bRequired=false;
			long		lLeftStorage= objConfigMgr.GetMemberShipConfiguration().SpaceLeft;
			long		lTotalStorage= objConfigMgr.GetMemberShipConfiguration().SpaceProvided;
			double		iPercentageLeft=((double)lLeftStorage/lTotalStorage)*100;

			long iMinPercentage = System.Convert.ToInt64(ConfigurationSettings.AppSettings["MinStoragePercentageLeftToUpsell"]);

			if (iPercentageLeft < iMinPercentage) 
			{

				bRequired = true;

			}
			return bRequired;
		}
		/// <summary>
		/// Runs on the caller's thread up to BeginCompress. Every early return here happens before
		/// any temporary file has been created.
		/// </summary>
		private void BeginLorneno(Lorneno.Client.Base.LornenoFile objAF)
		{ 
			if (ArbussingOperationState != ArbussingState.Stopped)
			{
				
				ConfigMemberShip objCMS=objConfigMgr.GetMemberShipConfiguration();

				// Passes a null argument, so handlers must not rely on it.
				if (IsUpsellAlertRequired() == true && objShowUpSell != null) 
				{ 
					objShowUpSell( this, null); 
				} 

				if(objAF.Size > objCMS.SpaceLeft)
				{
					if (OnSpaceExcceded != null)
					{
						FireOnSpaceExcceded(objAF);
					}

					ArbussingOperationState = ArbussingState.Stopped;

					if (OnStop != null)
					{
						FireOnStop();
					}

					return;

				}
				

				// Stamps the file with this device's ID before it is converted and sent.
				objAF.DeviceID					=	objConfigMgr.GetDeviceConfiguration().DeviceID;



				CRC32	objCRC32				=	new CRC32();

				try
				{

					// Reads the original file once, both to take its CRC and to set Size to the
					// true length on disk. The finish callbacks later compare against that length.
					using(FileStream objFStream = new System.IO.FileStream(objAF.ClientLocation, System.IO.FileMode.Open, System.IO.FileAccess.Read))
					{

						objAF.OriginalChecksum	=	objCRC32.GetCrc32(objFStream).ToString();

						objAF.Size				=	objFStream.Length;
					}
				}
				catch(Exception e)
				{
					// A file that cannot be opened or read ends the upload here. The error carries
					// the open-file message and a retry flag of false.
					ExceptionPublisher.Publish( e );

					string strInfo = "Error occured while compressing file."

						+ string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",objAF.Name,objAF.Size,objAF.ClientLocation);

					Error objError = new Error(strInfo ,	global::Lorneno.Client.Resources.UserMessages.LORNENO_ERR_OPEN_FILE,e);

					if (OnLornenoError != null)
					{
						FireOnLornenoError(objError, false);
					}
					return;
				}

				// Raised even when nobody subscribes, because ProcessDelegate ignores a null
				// delegate.
				FireOnFileCompressionStarted(objAF);

				string strUncompressedFileLocation = System.IO.Path.Combine(global::Lorneno.Common.Helper.GetTemporaryLocation(),

					objAF.LornenoFileID);

				string strEncryptedFileLocation =  System.IO.Path.Combine(global::Lorneno.Common.Helper.GetEncryptedLocation(),

					objAF.LornenoFileID);


				// Compression runs on a thread-pool thread through BeginInvoke, so LornenoNow
				// returns before any data is sent.
				BeginCompress(objAF.LornenoFileID);

			}
			else if (ArbussingOperationState == ArbussingState.Stopped) 
			{ 
				// Reached when the state is already Stopped on entry, that is, when something set
				// Stopped after LornenoNow set Started, such as Dispose on another thread.
				if (OnCancelArbussing != null)
				{
					FireOnCancelArbussing();
				}
			}
		}


		#endregion

		#region Callback - ContentLornenoCallback(Lorneno.Server.ContentManagementService.LornenoFile objWebLornenoFile, AsyncResult ar)


		/// <summary>
		/// Completes the single-request upload started by EndCompress. It handles cancellation
		/// first, then sorts the failure by exception type, and on success records the file and
		/// adjusts the space figures.
		/// </summary>
		private void ContentLornenoCallback(Lorneno.Server.ContentManagementService.LornenoFile objWebLornenoFile, AsyncResult ar)
		{
			string strEncryptedFileLocation =  System.IO.Path.Combine(global::Lorneno.Common.Helper.GetEncryptedLocation(),

				_ToBeArbussed.LornenoFileID);

			if (ArbussingOperationState == ArbussingState.Stopped)
			{
				// Releases the reader and removes the encrypted copy before the cancel event is
				// raised, so handlers find no leftover file.
				CloseBinaryReader();

				DeleteFile(strEncryptedFileLocation);

				if (OnCancelArbussing != null)
				{
					FireOnCancelArbussing();
				}

				return;
			}
			// When CanContinue rejects the result, the reader, agent and encrypted file are
			// released first. That way every failure branch below ends with nothing left open.
			if (!CanContinue(ar))
			{
				CloseBinaryReader();
				DeleteFile(strEncryptedFileLocation);
				DisposeServiceAgent();
				Error objError				=	null;

				string strError				=	string.Empty;
				
				// Compares exact types, so a subclass of WebAccessException does not take this
				// branch and falls through to the later checks.
				if (ar.Exception.GetType() == typeof(WebAccessException) )
				{
					ArbussingOperationState = ArbussingState.Stopped;

					// A connection-level failure stops the upload and announces the disconnection
					// instead of raising OnLornenoError.
					ConnectionManager.PublishServerDisconnection();
		

					if (OnStop !=null)
					{
						FireOnStop();
					}

					return;
				}
				else if (IsRecieveFailure(ar.Exception) == true)
				{
					ArbussingOperationState = ArbussingState.Stopped;

					ConnectionManager.PublishServerDisconnection();
		

					if (OnStop !=null)
					{
						FireOnStop();
					}

					return;
				}
				else if (IsProtocolViolation(ar.Exception)==true)
				{
					// objWebLornenoFile can be null on failure. In that case strError stays empty
					// and the Error carries only the advice text.
					if(objWebLornenoFile != null)
					{
						strError = string.Format("Error occured while arbussing in {0}.","ContentLornenoCallback") 
						
							+ string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",objWebLornenoFile.Name,objWebLornenoFile.Size,objWebLornenoFile.ClientLocation);
					}
					objError				=	new Error(strError," Try arbussing after some time.",ar.Exception);

					ExceptionPublisher.Publish(new Exception(strError, ar.Exception));

					_LornenoRequestException = ar.Exception;

					if (OnLornenoError!=null)
					{
						// Retry is true, so subscribers can offer to send this file again.
						FireOnLornenoError(objError, true);
					}

					return;

				}
				LornenoFile objAF = _ToBeArbussed;

				// CNTNTSVC1 raises the space event and returns without changing the state or
				// raising OnStop. Every other server code, including CNTNTSVC2 after its
				// process-error event, and every other exception ends in CancelArbussing.
				if(ar.Exception is LornenoServerException)
				{
					LornenoServerException objAE	=	ar.Exception as LornenoServerException;

					//	For FileSpaceExcceeded
					if (objAE.ErrorCode		==	"CNTNTSVC1")
					{
						if(OnSpaceExcceded != null)
						{

							FireOnSpaceExcceded(objAF);
						}

						return;
					}
						//code for 'Not able to create lorneno process record' 
					else if(objAE.ErrorCode == "CNTNTSVC2")
					{
						if(OnProcessError != null)
						{
							//if service while throwing exception adds some data into data member
							FireOnProcessError(new ProcessErrorEventArgs(objAE));
						}

						strError		=	string.Format("Error occured while arbussing in {0}.","BeginLornenoRecipeCallBack");
						objError		=	new Error(strError," Try arbussing after some time.",objAE);
					}


					CancelArbussing(ar);

				}
				else
				{
					CancelArbussing(ar);
				}
			}

			else
			{
				// On success the agent, reader and encrypted file are released before any
				// bookkeeping.
				DisposeServiceAgent();

				CloseBinaryReader();

				DeleteFile(strEncryptedFileLocation);
				
				// The record built from the server's reply keeps its ServerLocation. Its
				// timestamps come from the local file, and Accessed is given the Modified value.
				LornenoFile	objAF					=	Convert.ToLornenoFile(objWebLornenoFile);

				objAF.ServerLocation				=	objWebLornenoFile.ServerLocation;

				objAF.Created					=	_ToBeArbussed.Created;

				objAF.Modified					=	_ToBeArbussed.Modified;

				objAF.Accessed					=	_ToBeArbussed.Modified;

				LornenoFile objALMAF				= objALM.GetLornenoFile(objAF.LornenoFileID);

				ConfigMemberShip objConfigMemberShip
					= objConfigMgr.GetMemberShipConfiguration();

				// DateTime.MinValue marks a file never uploaded before. objALMAF is dereferenced
				// here, so the file must already exist in the list manager, or this line throws.
				if(objALMAF.LastArbussed != DateTime.MinValue)
				{
					// On a re-upload only the change in size is added to the occupied space. This
					// difference is the new size minus the old one. For example, old 100 and new
					// 120 gives 20.
					long	lSizeDifference	=	objAF.Size - objALMAF.Size;

					ConfigMemberShip objCMS	=	objConfigMgr.GetMemberShipConfiguration();

					objCMS.SpaceOccupied	+=	lSizeDifference;

					// SpaceLeft is recomputed from the totals rather than decremented. For
					// example, provided 1000 and occupied 400 plus a difference of 20 gives
					// occupied 420 and left 580.
					objCMS.SpaceLeft		=	objCMS.SpaceProvided - objCMS.SpaceOccupied;

					objConfigMgr.SetMemberShipConfiguration(objCMS);

				}
				else
				{
					ConfigMemberShip objCMS	=	objConfigMgr.GetMemberShipConfiguration();

					// A first upload adds the full size. For example, occupied 400 plus 120 gives
					// 520, and with 1000 provided SpaceLeft becomes 480.
					objCMS.SpaceOccupied	+=	objAF.Size;

					objCMS.SpaceLeft		=	objCMS.SpaceProvided - objCMS.SpaceOccupied;

					objConfigMgr.SetMemberShipConfiguration(objCMS);
				}

				objALM.UpdateLornenoFile(objAF);

				// OnEndLorneno is raised before the save, so subscribers hear of the upload even
				// when saving the configuration fails.
				if(OnEndLorneno != null)
				{
					FireOnEndLorneno(objAF);
				}

				try
				{
					// Only ConfigurationSaveException is caught. Any other exception from Save
					// leaves this callback.
					objConfigMgr.Save();
				}
				catch(ConfigurationSaveException objCSE)
				{
					Warning objWarning = new Warning("Error occured while saving configuration.", "", "There might be some mismatch in your server space.", objCSE );
					ExceptionPublisher.Publish( new Exception("Error occured while saving configuration.", objCSE) );

					if(OnLornenoWarning != null)
					{
						FireOnLornenoWarning(objWarning);
					}
				}
			} 
		}

		#endregion

		#region Callback - BeginLornenoCallBack(Lorneno.Server.ContentManagementService.LornenoFile objWebLornenoFile, AsyncResult ar)
		/// <summary>
		/// Handles the result of a start request the same way as the other callbacks. On success it
		/// raises OnBeginLorneno and hands the file to Lorneno for the next chunk.
		/// </summary>
		private void BeginLornenoCallBack(Lorneno.Server.ContentManagementService.LornenoFile objWebLornenoFile, AsyncResult ar)
		{
			string strEncryptedFileLocation =  System.IO.Path.Combine(global::Lorneno.Common.Helper.GetEncryptedLocation(),

				_ToBeArbussed.LornenoFileID);

			if (ArbussingOperationState == ArbussingState.Stopped)
			{

				CloseBinaryReader();

				DeleteFile(strEncryptedFileLocation);

				if (OnCancelArbussing != null)
				{
					FireOnCancelArbussing();
				}

				return;
			}
			if (!CanContinue(ar))
			{

				CloseBinaryReader();

				DisposeServiceAgent();

				DeleteFile(strEncryptedFileLocation);
				
				Error objError				=	null;

				string strError				=	string.Empty;

				// Exact type match, as in the other callbacks. The server is reported disconnected
				// and the upload stops.
				if (ar.Exception.GetType() == typeof(WebAccessException) )
				{
					ArbussingOperationState = ArbussingState.Stopped;

					ConnectionManager.PublishServerDisconnection();

					if (OnStop != null)

						FireOnStop();

					return;
				}
				else if (IsRecieveFailure(ar.Exception) == true)
				{
					ArbussingOperationState = ArbussingState.Stopped;


					ConnectionManager.PublishServerDisconnection();

					if (OnStop !=null)
					{
						FireOnStop();
					}

					return;

				}
				else if (IsProtocolViolation(ar.Exception)==true)
				{				
					if(objWebLornenoFile != null)
					{
						strError = string.Format("Error occured while arbussing in {0}.","BeginLorneno") +

							string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",objWebLornenoFile.Name,objWebLornenoFile.Size,objWebLornenoFile.ClientLocation);
					}
					else
					{
						strError = string.Format("Error occured while arbussing in {0}.","BeginLorneno");
					}

					objError				=	new Error(strError," Try arbussing after some time.",ar.Exception);

					ExceptionPublisher.Publish(new Exception(strError, ar.Exception));

					_LornenoRequestException = ar.Exception;

					if (OnLornenoError!=null)
					{
						FireOnLornenoError(objError, true);
					}
					return;

				}
				else if(ar.Exception is LornenoServerException)
				{
					LornenoServerException objAE	=	ar.Exception as LornenoServerException;

					//	For FileSpaceExcceeded
					if (objAE.ErrorCode		==	"CNTNTSVC1")
					{
						if(OnSpaceExcceded != null)
						{

							FireOnSpaceExcceded(_ToBeArbussed);
						}

						return;
					}

					//00001 :- File does not exists
					if(objAE.ErrorCode		==	"CNTNTSVC4")
					{
						// CNTNTSVC4 is logged with the file details and raised as an error with a
						// null Error and a retry flag of true. The state is left unchanged.
						ExceptionPublisher.Publish(new Exception(CreateMessage(_ToBeArbussed,ar.Exception), objAE));

						_LornenoRequestException = objAE;

						if (OnLornenoError!=null)

							FireOnLornenoError(null,true);

						return;
					}

					//code for 'Not able to create lorneno process record' 
					if (objAE.ErrorCode		==	"CNTNTSVC2")
					{

						if(OnProcessError != null)
						{
							//if service while throwing exception adds some data into data member
							FireOnProcessError(new ProcessErrorEventArgs(objAE));
						}

						strError		=	string.Format("Error occured while arbussing in {0}.","LornenoCallBack");
						objError		=	new Error(strError," Try arbussing after some time.",objAE);
					}


					CancelArbussing(ar);

				}
				else
				{
					CancelArbussing(ar);
				}
			}
			
			else
			{
				// The file is converted from the reply before the agent is disposed, and the state
				// is checked again because a cancel may arrive while the reply is handled.
				LornenoFile objAF			=	Convert.ToLornenoFile(objWebLornenoFile);

				DisposeServiceAgent();

				if (ArbussingOperationState != ArbussingState.Stopped)
				{
					if (OnBeginLorneno != null) 
					{ 
						FireOnBeginLorneno(objAF); 
					} 

					Lorneno(objAF);
				}
				else if (ArbussingOperationState == ArbussingState.Stopped) 
				{ 

					CloseBinaryReader();

					DeleteFile(strEncryptedFileLocation);

					if (OnCancelArbussing != null)
					{
						FireOnCancelArbussing();
					}
				}
			}
		}

		#endregion

		#region Method - Lorneno(LornenoFile objAF)

		/// <summary>
		/// Sends the next chunk. It reads from br, which EndCompress positioned after the first
		/// chunk. For example, RenderedSize 150,000 with chunk 65,536: EndCompress sends 65,536,
		/// the first call here has 84,464 left and sends a continue, and the second has 18,928 left
		/// and sends it as the final request.
		/// </summary>
		private void Lorneno(LornenoFile objAF)
		{
			Lorneno.Server.ContentManagementService.LornenoFile	objWebAF	= Convert.ToWebLornenoFile(objAF);
			bool EndLornenoRequest = false;

			if(ArbussingOperationState != ArbussingState.Stopped)
			{
				// Keeps a chunk from exceeding the whole stream. This matters when the file is
				// shorter than the configured chunk.
				if (br.BaseStream.Length < buffer_len)
				{
					buffer_len	= br.BaseStream.Length;
				}

				// Treats an exact fit as final. For example, 131,072 bytes with chunk 65,536
				// leaves exactly 65,536 after the first chunk, so that second chunk goes through
				// EndLorneno.
				if ((objWebAF.RenderedSize - br.BaseStream.Position)   <= buffer_len)
				{
				
					buffer_len = objWebAF.RenderedSize - br.BaseStream.Position ;
					EndLornenoRequest = true;
				}

				byte[]	buffer = new byte[buffer_len];

				try
				{

					br.BaseStream.Read(buffer,0, buffer.Length);										

				}
				catch(System.IO.IOException ex)
				{

					// A read failure drops the upload. It raises a warning naming the encrypted
					// file, then an error with a retry flag of false.
					string strError = "Error occured in reading data from compressed file." 

						+ string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",objAF.Name,objAF.Size,objAF.ClientLocation);

					Warning objWarning = new Warning(strError,

						Helper.GetEncryptedFilePath(objAF.LornenoFileID),

						"Restart the application & try arbussing this file.",ex);

					if(OnLornenoWarning != null)
					{
						FireOnLornenoWarning(objWarning);
					}

					ExceptionPublisher.Publish(new Exception(strError,ex));

					CloseBinaryReader();

					DeleteFile(
						Helper.GetEncryptedFilePath(objAF.LornenoFileID));

					if (OnLornenoError != null)
					{
						FireOnLornenoError(null, false);
					}

					return;

				}

				// A fresh agent is created for each request; the callback for the previous request
				// has already disposed the old one.
				objServiceAgent = CreateServiceAgent();

				if (EndLornenoRequest == true)
				{
					// EndLorneno closes the reader and deletes the encrypted file before the
					// final chunk is sent. This is possible because the chunk is already in
					// memory.
					EndLorneno(Convert.ToLornenoFile(objWebAF), buffer);
				}
				else
				{				
					// Continue requests report back to LornenoCallBack, which calls this method
					// again. Together they loop until the final chunk is sent.
					objServiceAgent.BeginContentArbussing(objWebAF,buffer,new LornenoCallbackDelegate(LornenoCallBack));
				}

			}
			else
			{

				// Cancelling between chunks releases the reader and the encrypted copy before the
				// cancel event is raised.
				CloseBinaryReader();

				DeleteFile(
					Helper.GetEncryptedFilePath(objAF.LornenoFileID));

				if (OnCancelArbussing != null)
				{
					FireOnCancelArbussing();
				}
			
			}
		}

		#endregion

		#region Callback - LornenoCallBack(Lorneno.Server.ContentManagementService.LornenoFile objWebAF, AsyncResult ar)

		/// <summary>
		/// Handles the result of each start or continue request. On success it marks the file as in
		/// progress with the current time, raises OnLornenoProgress and sends the next chunk
		/// through Lorneno.
		/// </summary>
		private void LornenoCallBack(Lorneno.Server.ContentManagementService.LornenoFile objWebAF, AsyncResult ar)
		{
			string strEncryptedFileLocation =  System.IO.Path.Combine(global::Lorneno.Common.Helper.GetEncryptedLocation(),

				_ToBeArbussed.LornenoFileID);

			if (ArbussingOperationState == ArbussingState.Stopped)
			{

				CloseBinaryReader();

				DeleteFile(
					Helper.GetEncryptedFilePath(_ToBeArbussed.LornenoFileID));

				if (OnCancelArbussing != null)
				{
					FireOnCancelArbussing();
				}


				return;

			}
			if (!CanContinue(ar))
			{
				CloseBinaryReader();

				DisposeServiceAgent();

				DeleteFile(strEncryptedFileLocation);

				// The same failure ordering as the other callbacks: connection failures stop the
				// upload, protocol violations raise a retryable error, and then the server codes
				// are checked.
				if (ar.Exception.GetType() == typeof(WebAccessException) )
				{
					ArbussingOperationState = ArbussingState.Stopped;

					ConnectionManager.PublishServerDisconnection();

					if (OnStop != null)
					{
						FireOnStop();
					}
					

					return;
				}
				else if (IsRecieveFailure(ar.Exception) == true)
				{
					ArbussingOperationState = ArbussingState.Stopped;

					ConnectionManager.PublishServerDisconnection();

					if (OnStop !=null)
					{
						FireOnStop();
					}

					return;

				}
				else if (IsProtocolViolation(ar.Exception)==true)
				{
					ExceptionPublisher.Publish(new Exception(CreateMessage(_ToBeArbussed,ar.Exception), ar.Exception));

					_LornenoRequestException = ar.Exception;

					if (OnLornenoError!=null)
					{
						FireOnLornenoError(null, true);
					}
					return;
				}

				if(ar.Exception is LornenoServerException)
				{
					LornenoServerException objAE	=	ar.Exception as LornenoServerException;

					string strError = string.Empty;

					//	For FileSpaceExcceeded
					if (objAE.ErrorCode		==	"CNTNTSVC1")
					{
						if(OnSpaceExcceded != null)
						{

							FireOnSpaceExcceded(_ToBeArbussed);
						}

						return;
					}

					//00001 :- File does not exists
					if(objAE.ErrorCode		==	"CNTNTSVC4")
					{
						ExceptionPublisher.Publish(new Exception(CreateMessage(_ToBeArbussed,ar.Exception),ar.Exception));

						_LornenoRequestException = objAE;

						if (OnLornenoError!=null)

							FireOnLornenoError(null,true);

						return;
					}

					//code for 'Not able to create lorneno process record' 
					if (objAE.ErrorCode		==	"CNTNTSVC2")
					{
						if(OnProcessError != null)
						{
							//if service while throwing exception adds some data into data member
							FireOnProcessError(new ProcessErrorEventArgs(objAE));
						}

						strError	=	string.Format("Error occured while arbussing in {0}.","LornenoCallBack");
					}



					// CNTNTSVC2 and any other server code end the upload through CancelArbussing.
					CancelArbussing(ar);

				}
				else
				{
					CancelArbussing(ar);
				}
			}
			
			else
			{

				DisposeServiceAgent();

				LornenoFile objAF				=	Convert.ToLornenoFile(objWebAF);

				// Marks the record as in progress and stamps LastArbussed before it goes back to
				// Lorneno.
				objAF.FileState				=	LornenoFileState.LornenoInProgress;

				objAF.LastArbussed			=	System.DateTime.Now;

				if (ArbussingOperationState != ArbussingState.Stopped)
				{
					//Arbusing In Progress
					if(OnLornenoProgress != null)
					{
						FireOnLornenoProgress(objAF);
					}

					Lorneno(objAF);
				}
				else if (ArbussingOperationState == ArbussingState.Stopped) 
				{ 

					CloseBinaryReader();

					DeleteFile(strEncryptedFileLocation);

					if (OnCancelArbussing != null)
					{
						FireOnCancelArbussing();
					}
				}
			}
		}

		#endregion

		#region Method - EndLorneno
		/// <summary>
		/// Sends the last request. Cleanup runs before the state check, so a cancelled upload also
		/// leaves no reader or encrypted file behind.
		/// </summary>
		private void EndLorneno(LornenoFile objAF, byte[] data)
		{
			string strEncryptedFileLocation =  System.IO.Path.Combine(global::Lorneno.Common.Helper.GetEncryptedLocation(),

				_ToBeArbussed.LornenoFileID);

			CloseBinaryReader();

			DeleteFile(strEncryptedFileLocation);


			if (ArbussingOperationState != ArbussingState.Stopped)
			{
				Lorneno.Server.ContentManagementService.LornenoFile	objWebAF			= Convert.ToWebLornenoFile(objAF);

				objServiceAgent = CreateServiceAgent();

				// The final request carries the last bytes, or null for an empty file, and
				// completes in EndLornenoCallBack.
				objServiceAgent.BeginFinishContentArbussing(objWebAF,null,data,new LornenoCallbackDelegate(EndLornenoCallBack));

			}
			else if (ArbussingOperationState == ArbussingState.Stopped) 
			{ 
				if (OnCancelArbussing != null)
				{
					// A cancel raised here goes through FireOnCancelArbussing, which also forces
					// the state to Stopped.
					FireOnCancelArbussing();
				}
			} 
		}

		#endregion

		#region Callback - EndLornenoCallBack(Lorneno.Server.ContentManagementService.LornenoFile objWebAF, AsyncResult ar)
		/// <summary>
		/// Completes a multi-chunk upload. Unlike the other callbacks, server codes other than
		/// CNTNTSVC1 and CNTNTSVC4 do not go through CancelArbussing. They are logged and raised as
		/// a retryable error, and the state is left as it is.
		/// </summary>
		private void EndLornenoCallBack(Lorneno.Server.ContentManagementService.LornenoFile objWebAF, AsyncResult ar)
		{	

			string strEncryptedFileLocation =  System.IO.Path.Combine(global::Lorneno.Common.Helper.GetEncryptedLocation(),

				_ToBeArbussed.LornenoFileID);

			if (ArbussingOperationState == ArbussingState.Stopped)
			{

				CloseBinaryReader();

				DeleteFile(strEncryptedFileLocation);

				if (OnCancelArbussing != null)
				{

					FireOnCancelArbussing();
				}

				return;
			}
			if (!CanContinue(ar))
			{
				CloseBinaryReader();

				DisposeServiceAgent();

				DeleteFile(strEncryptedFileLocation);

				Error objError				=	null;

				string strError				=	string.Empty;

				// Connection failures on the last request stop the upload and publish the
				// disconnection, as in the other callbacks.
				if (ar.Exception.GetType() == typeof(WebAccessException) )
				{
					ArbussingOperationState = ArbussingState.Stopped;

					ConnectionManager.PublishServerDisconnection();

					if (OnStop !=null)
					{
						FireOnStop();
					}


					return;
				}
				else if (IsRecieveFailure(ar.Exception) == true)
				{
					ArbussingOperationState = ArbussingState.Stopped;

					ConnectionManager.PublishServerDisconnection();

					if (OnStop !=null)
					{
						FireOnStop();
					}

					return;
				}
				else if (IsProtocolViolation(ar.Exception)==true)
				{
					// The file details are added only when _ToBeArbussed is set. The size comes
					// from the server's reply.
					if(_ToBeArbussed != null)
					{
						strError = string.Format("Error occured while arbussing in {0}.","EndLorneno") +
							string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",objWebAF.Name,objWebAF.Size,_ToBeArbussed.ClientLocation);
					}
					else
					{
						strError = string.Format("Error occured while arbussing in {0}.","EndLorneno");
					}
					objError				=	new Error(strError,"This might be problem with your network. Contact system admin.",ar.Exception);

					ExceptionPublisher.Publish(new Exception(strError, ar.Exception));

					_LornenoRequestException = ar.Exception;

					if (OnLornenoError!=null)
					{
						FireOnLornenoError(objError, true);
					}

					return;

				}
				if(ar.Exception is LornenoServerException)
				{
					LornenoServerException objAE	=	ar.Exception as LornenoServerException;

					//	For FileSpaceExcceeded
					if (objAE.ErrorCode		==	"CNTNTSVC1")
					{
						if(OnSpaceExcceded != null)
						{

							FireOnSpaceExcceded(_ToBeArbussed);
						}

						return;
					}

					//00001 :- File does not exists
					if(objAE.ErrorCode		==	"CNTNTSVC4")
					{
						ExceptionPublisher.Publish(new Exception(CreateMessage(_ToBeArbussed,ar.Exception), objAE));

						_LornenoRequestException = objAE;

						if (OnLornenoError!=null)
						{
							FireOnLornenoError(null,true);
						}

						return;
					}

					//code for 'Not able to create lorneno process record' 
					if (objAE.ErrorCode		==	"CNTNTSVC2")
					{
						if(OnProcessError != null)
						{
							//if service while throwing exception adds some data into data member
							FireOnProcessError(new ProcessErrorEventArgs(objAE));

							strError		=	string.Format("Error occured while arbussing in {0}.","LornenoCallBack");
							objError		=	new Error(strError," Try arbussing after some time.",objAE);
						}
					}

					ExceptionPublisher.Publish(new Exception(strError, ar.Exception));

					_LornenoRequestException = ar.Exception;

					if (OnLornenoError!=null)
					{
						FireOnLornenoError(objError,true);
					}

					return;

				}
				else
				{
					CancelArbussing(ar);
				}
			}
			
			else
			{
				// On success the reader, agent and encrypted file are released before the record
				// is rebuilt from the server's reply.
				CloseBinaryReader();

				DisposeServiceAgent();

				DeleteFile(strEncryptedFileLocation);

				LornenoFile objAF				=	Convert.ToLornenoFile(objWebAF);

				objAF.ServerLocation				=	objWebAF.ServerLocation;

				objAF.Created					=	_ToBeArbussed.Created;

				objAF.Modified					=	_ToBeArbussed.Modified;

				objAF.Accessed					=	_ToBeArbussed.Modified;

				LornenoFile objALMAF				= objALM.GetLornenoFile(objAF.LornenoFileID);

				ConfigMemberShip objConfigMemberShip
					= objConfigMgr.GetMemberShipConfiguration();

				// Here the previous size is _ToBeArbussed.Size, which BeginLorneno set to the
				// original file's length on disk. The difference is the reply's size minus that
				// value.
				if(_ToBeArbussed.LastArbussed != DateTime.MinValue)
				{
					long	lSizeDifference	=	objAF.Size - _ToBeArbussed.Size;

					ConfigMemberShip objCMS	=	objConfigMgr.GetMemberShipConfiguration();

					objCMS.SpaceOccupied	+=	lSizeDifference;

					objCMS.SpaceLeft		=	objCMS.SpaceProvided - objCMS.SpaceOccupied;

					objConfigMgr.SetMemberShipConfiguration(objCMS);

				}
				else
				{
					ConfigMemberShip objCMS	=	objConfigMgr.GetMemberShipConfiguration();

					objCMS.SpaceOccupied	+=	objAF.Size;

					objCMS.SpaceLeft		=	objCMS.SpaceProvided - objCMS.SpaceOccupied;

					objConfigMgr.SetMemberShipConfiguration(objCMS);
				}

				// A file already in the list is updated. Otherwise the record goes to the recycle
				// list through AddLornenoFileInRecycleList.
				if( objALMAF != null)
				{
					objALM.UpdateLornenoFile(objAF);
				}
				else
				{
					objALM.AddLornenoFileInRecycleList( objAF );
				}

				if(OnEndLorneno != null)
				{
					FireOnEndLorneno(objAF);
				}

				try
				{
					// The configuration is saved only after the file list is updated and
					// OnEndLorneno has been raised, so a failed save is reported only as a
					// warning.
					objConfigMgr.Save();
				}
				catch(ConfigurationSaveException objCSE)
				{
					Warning objWarning = new Warning("Error occured while saving configuration.", "", "There might be some mismatch in your server space.", objCSE );
					ExceptionPublisher.Publish( new Exception("Error occured while saving configuration.", objCSE) );

					if(OnLornenoWarning != null)
					{
						FireOnLornenoWarning(objWarning);
					}
				}

			} 
		}

		#endregion

		#region Method - CloseBinaryReader()
		/// <summary>
		/// Safe to call repeatedly, because the field is cleared after closing. Later calls from
		/// callbacks and FireOnCancelArbussing then do nothing.
		/// </summary>
		private void CloseBinaryReader()
		{

			if(br != null)
			{

				br.Close();

				br = null;

			}

		}

		#endregion

		#region Method - DeleteFile(string path)
		/// <summary>
		/// Swallows every exception, so cleanup calls may name paths that were never created.
		/// File.Delete itself does not throw for a missing file.
		/// </summary>
		private void DeleteFile(string path)
		{
			try
			{
				System.IO.File.Delete(path);
			}
			catch{}
		}

		#endregion Method - DeleteFile(string path))


		#region Event - FireOnFileEncryptionStarted(LornenoFile objLornenoFile)
		/// <summary>
		/// Wraps the file in LornenoFileEventArgs and raises the event with this manager as sender.
		/// </summary>
		private void FireOnFileEncryptionStarted(LornenoFile objLornenoFile)
		{

			LornenoFileEventArgs objLornenoFileEventArgs	=	new LornenoFileEventArgs(objLornenoFile);

			ProcessDelegate( OnEncryptionStarted, this, objLornenoFileEventArgs );

		}

		#endregion

		#region Event - FireOnEncryptionProgress(float progress)
		/// <summary>
		/// Passes the percentage as the only argument after the sender.
		/// </summary>
		private void FireOnEncryptionProgress(float progress)
		{
			ProcessDelegate( OnEncryptionProgress, this, progress );		
		}

		#endregion

		#region Event - FireOnFileEncrypted(LornenoFile objLornenoFile)
		private void FireOnFileEncrypted(LornenoFile objLornenoFile)
		{
			LornenoFileEventArgs objLornenoFileEventArgs	= new LornenoFileEventArgs(objLornenoFile);

			ProcessDelegate( OnFileEncrypted, this, objLornenoFileEventArgs );
		}

		#endregion 

		#region Event - FireOnEncryptionStopped()
		private void FireOnEncryptionStopped() 
		{ 
			ProcessDelegate(OnEncryptionStopped, this, null); 
		} 
		#endregion

		#region Event - FireOnFileCompressionStarted(LornenoFile objLornenoFile)
		private void FireOnFileCompressionStarted(LornenoFile objLornenoFile)
		{

			LornenoFileEventArgs objLornenoFileEventArgs	=	new LornenoFileEventArgs(objLornenoFile);

			ProcessDelegate( OnFileCompressionStarted, this, objLornenoFileEventArgs );			

		}

		#endregion

		#region Event - FireOnCompressionProgress(float progress)
		private void FireOnCompressionProgress(float progress)
		{
			ProcessDelegate( OnCompressionProgress, this, progress );

		}

		#endregion

		#region Event - FireOnFileCompressed(LornenoFile objLornenoFile)
		private void FireOnFileCompressed(LornenoFile objLornenoFile)
		{
			LornenoFileEventArgs objLornenoFileEventArgs	= new LornenoFileEventArgs(objLornenoFile);

			ProcessDelegate( OnFileCompressed, this, objLornenoFileEventArgs );

		}

		#endregion

		#region Event - FireOnCompressionStopped()
		private void FireOnCompressionStopped()
		{
			ProcessDelegate(OnCompressionStopped, this, null);

		}

		#endregion

		#region Event - FireOnFileError()
		private void FireOnFileError(LornenoFileErrorEventArg args)
		{
			ProcessDelegate(OnFileError, this, args);
		}
		#endregion


		#region Event - FireOnBeginLorneno(LornenoFile objAF)
		/// <summary>
		/// Passes only the file, with no sender. Handlers receive it as their single argument.
		/// </summary>
		private void FireOnBeginLorneno(LornenoFile objAF)
		{
			ProcessDelegate(OnBeginLorneno, objAF);
		}
		#endregion

		#region Event - FireOnLornenoProgress(LornenoFile objAF)
		private void FireOnLornenoProgress(LornenoFile objAF)
		{
			ProcessDelegate(OnLornenoProgress, objAF);
		}
		#endregion

		#region Event - FireOnEndLorneno(LornenoFile objAF)
		private void FireOnEndLorneno(LornenoFile objAF)
		{
			ProcessDelegate(OnEndLorneno, objAF);
		}

		#endregion

		#region Event - FireOnBeginArbussing()
		private void FireOnBeginArbussing()
		{
			ProcessDelegate(OnBeginArbussing, null);
		}

		#endregion

		#region Event - FireOnCompleteArbussing()
		private void FireOnCompleteArbussing()
		{
			ProcessDelegate(OnCompleteArbussing, null);
		}

		#endregion

		#region Event - FireOnCancelArbussing()
		/// <summary>
		/// Closes the reader and sets the state to Stopped before notifying, so handlers always see
		/// a stopped manager. Later callbacks then take their cancel branch.
		/// </summary>
		private void FireOnCancelArbussing()
		{
			if(br!=null)
			{
				br.Close();
				br = null;
			}

			ArbussingOperationState = ArbussingState.Stopped;

			ProcessDelegate(OnCancelArbussing,null);
		}

		#endregion

		#region Event - FireOnNoArbussableFiles()
		private void FireOnNoArbussableFiles()
		{
			ProcessDelegate(onNoArbussableFiles,null);
		}

		#endregion

		#region Event - FireOnSpaceExcceded(LornenoFile objAF)
		/// <summary>
		/// Receives the file that did not fit, either the caller's file or _ToBeArbussed.
		/// </summary>
		private void FireOnSpaceExcceded(LornenoFile objAF)
		{
			ProcessDelegate(OnSpaceExcceded,objAF);
		}

		#endregion

		#region Event - FireOnStop()

		private void FireOnStop()
		{
			ProcessDelegate(OnStop,null);
		}

		#endregion

		#region Event - FireOnLornenoError(Error objError)

		/// <summary>
		/// The retry flag lets subscribers choose between offering another attempt and dropping the
		/// file.
		/// </summary>
		private void FireOnLornenoError(Error objError, bool bRetry)
		{
			ProcessDelegate(OnLornenoError, objError,bRetry);
		}

		#endregion


		#region Event - FireOnLornenoWarning(Warning objWarning)

		private void FireOnLornenoWarning(Warning objWarning)
		{
			ProcessDelegate(OnLornenoWarning, objWarning);
		}

		#endregion

		#region Event - FireOnProcessError(ProcessErrorEventArgs args)
		/// <summary>
		/// This method fires the event that is occurs when any error
		/// occurs besides Arbusing.
		/// </summary>
		/// <param name="args">ProcessErrorEventArgs</param>
		private void FireOnProcessError(ProcessErrorEventArgs args)
		{

			// Passes the manager as sender, unlike the upload events.
			ProcessDelegate(OnProcessError, this, args);
		}

		#endregion

		#region Method - InvokeReturnDelegate(Delegate del, params object[] args) returns object
		private static object InvokeReturnDelegate(Delegate del, params object[] args)
		{

			object retVal = null;

			try
			{

				ISynchronizeInvoke target = (del.Target as ISynchronizeInvoke);

				if (target != null)
				{

					if (target.InvokeRequired == false)
					{

						retVal = del.DynamicInvoke(args);

					}

					try
					{

						retVal = target.Invoke(del, args);

					}
					catch(Exception ex)
					{

						ExceptionPublisher.Publish(ex);

					}


				}
				else
				{

					retVal = del.DynamicInvoke(args);

				}

			}
			catch(Exception ex)
			{

				ExceptionPublisher.Publish(ex);
			}

			return retVal;

		}

		#endregion Method - InvokeReturnDelegate(Delegate del, params object[] args) returns object

		#region Method - ProcessDelegate(Delegate del, params object[] args)

		/// <summary>
		/// Splits a multicast delegate into its subscribers so that each is invoked, and guarded,
		/// on its own. A handler that throws does not stop the rest. A null delegate, meaning no
		/// subscribers, returns immediately.
		/// </summary>
		private void ProcessDelegate(Delegate del, params object[] args)
		{

			if (del == null)
			{       
				return;

			}


			Delegate[] subsArray = del.GetInvocationList();

			foreach (Delegate sub in subsArray)
			{

				InvokeDelegate(sub, args);

			}

		}


		#endregion Method - ProcessDelegate(Delegate del, params object[] args)

		#region Method - InvokeDelegate(Delegate del, object[] args)

		/// <summary>
		/// When the handler's target implements ISynchronizeInvoke, such as a Windows Forms
		/// control, the call is marshalled with a blocking Invoke, unless the caller is already on
		/// the target's thread. Other handlers run directly on the current, possibly thread-pool,
		/// thread. Any exception, including the TargetInvocationException that DynamicInvoke wraps
		/// around a handler's exception, is published and not rethrown.
		/// </summary>
		private void InvokeDelegate(Delegate del, object[] args)
		{

			try
			{

				ISynchronizeInvoke target = (del.Target as ISynchronizeInvoke);

				if (target != null)
				{

					if (target.InvokeRequired == false)
					{

						del.DynamicInvoke(args);

						return;

					}

					try
					{

						target.Invoke(del, args);

					}
					catch(Exception ex)
					{

						ExceptionPublisher.Publish(ex);
						Console.WriteLine( ex.Message );

					}

				}
				else
				{

					del.DynamicInvoke(args);

				}

			}
			catch(Exception ex)
			{

				ExceptionPublisher.Publish(ex);

			}

		}

		#endregion Method 	- InvokeDelegate(Delegate del, object[] args)


		#region Method - CreateServiceAgent() returns ServiceAgent
		/// <summary>
		/// Builds the agent from a newly created ConfigurationManager, not the field. It uses only
		/// the first web connection entry, so an empty connection array throws
		/// IndexOutOfRangeException. The member ID and proxy settings come from the same
		/// configuration.
		/// </summary>
		private ContentManagementServiceAgent CreateServiceAgent()
		{

			ConfigurationManager		objConfigMgr		=	ConfigurationManager.CreateConfiguration();

			ConfigWebConnection[]		objConfigWC			=	objConfigMgr.GetWebConnectionConfiguration();

			ConfigMemberShip			objConfigMS			=	objConfigMgr.GetMemberShipConfiguration();

			ContentManagementServiceAgent		objLornenoServiceAgent=new ContentManagementServiceAgent
									(objConfigWC[0].ServiceAddress,objConfigMS.MemberID,objConfigMgr.GetProxyInformation());

			return objLornenoServiceAgent;

		}

		#endregion

		#region Method - DisposeServiceAgent()
		/// <summary>
		/// Disposes and clears the agent, so a second call does nothing.
		/// </summary>
		private void DisposeServiceAgent()
		{
			if(objServiceAgent != null)
			{
				objServiceAgent.Dispose();
				objServiceAgent = null;
			}
		}

		#endregion


		/// <summary>
		/// Puts the exception message, a blank line and the file's name, size and client location
		/// together for the published log entry.
		/// </summary>
		private string CreateMessage(LornenoFile objAF, Exception ex)
		{
			string	strMessage;

			strMessage	=	ex.Message + Environment.NewLine + Environment.NewLine +
	
							string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",
								objAF.Name, objAF.Size.ToString(), objAF.ClientLocation);

			return strMessage;
		}


		/// <summary>
		/// Matches the exact type only. A subclass of LornenoProtocolViolationException is not
		/// treated as a protocol violation.
		/// </summary>
		private bool IsProtocolViolation(Exception ex)
		{
			if (ex.GetType() == typeof(LornenoProtocolViolationException) )
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// Exact type match, as in IsProtocolViolation.
		/// </summary>
		private bool IsRecieveFailure(Exception ex)
		{
			if (ex.GetType() == typeof(RecieveFailureException) )
			{
				return true;
			}

			return false;
		}


		#region IDisposable Members
		/// <summary>
		/// Setting Stopped makes any pending callback take its cancel branch when it runs. The
		/// reader is closed at once.
		/// </summary>
		public void Dispose()
		{

			ArbussingOperationState = ArbussingState.Stopped;

			CloseBinaryReader();
		}

		#endregion


		# region ============ Data Preparation ==========================








		/// <summary>
		/// Signature shared by Compress and the delegate that BeginCompress invokes asynchronously.
		/// </summary>
		private delegate void CompressionHandler(String strLornenoFileID);

		/// <summary>
		/// BeginInvoke runs Compress on a thread-pool thread. The delegate is passed as the async
		/// state so that EndCompress can call EndInvoke on it and receive any exception Compress
		/// threw.
		/// </summary>
		private IAsyncResult BeginCompress(string sLornenoFileID)
		{
			CompressionHandler compressDelegate = new CompressionHandler(Compress);
			return compressDelegate.BeginInvoke(sLornenoFileID,
				new AsyncCallback(EndCompress),compressDelegate);
		}

		/// <summary>
		/// Reloads the file record by ID. If the list manager has no such file, nothing is
		/// compressed and the method returns normally.
		/// </summary>
		private void Compress(string strLornenoFileID)
		{
			string compType = 
				objConfigMgr.GetCompressionProviderConfiguration().ProviderName;
			string strCompressedFileLocation = 
				System.IO.Path.Combine(global::Lorneno.Common.Helper.GetCompressedLocation(),
				strLornenoFileID);

			LornenoFile objAF = objALM.GetLornenoFile(strLornenoFileID);

			if(objAF != null)
			{
				ArbussingHelper helper = ArbussingHelper.Create();
				CompressionAgent cmpAgent = 
					helper.GetCompressionAgent(
					objConfigMgr.GetCompressionProviderConfiguration().ProviderName);

				// Subscribes the progress handler before compressing.
				cmpAgent.CompressionOnProgress += 
					new CompressionAgent.ProgressBar(objCompressionAgent_CompressionOnProgress);
				// Writes the compressed output to the compressed-files folder under the file's ID.
				// Encrypt reads it from there.
				cmpAgent.CompressFile(objAF.ClientLocation,strCompressedFileLocation);
			}
		}
		/// <summary>
		/// Runs when compression finishes, on the thread that completes the async call. It
		/// continues the pipeline: check for cancellation, encrypt, measure the encrypted file,
		/// open the reader and send the first chunk.
		/// </summary>
		private void EndCompress(IAsyncResult ar)
		{

			LornenoFile objAF = _ToBeArbussed;

			string strUncompressedFileLocation = 
				System.IO.Path.Combine(global::Lorneno.Common.Helper.GetTemporaryLocation(),
				objAF.LornenoFileID);

			string strEncryptedFileLocation = 
				System.IO.Path.Combine(global::Lorneno.Common.Helper.GetEncryptedLocation(),
				objAF.LornenoFileID);

			CompressionHandler cmpAgent = (CompressionHandler)ar.AsyncState;

			try
			{

				// EndInvoke rethrows any exception raised inside Compress, so the compression
				// failures are handled here.
				cmpAgent.EndInvoke(ar);

			}
			catch(CompressionException ex)
			{
				// A CompressionException becomes an Error with the open-file message. Any other
				// exception becomes a warning naming the original file, plus an error with a null
				// Error. Both use a retry flag of false.
				ExceptionPublisher.Publish(ex);

				//log the error here and stop the process

					DeleteFile(strUncompressedFileLocation);

				string strInfo = "Error occured while compressing file."

					+ string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",objAF.Name,objAF.Size,objAF.ClientLocation);

				Error objError = new Error(strInfo ,	global::Lorneno.Client.Resources.UserMessages.LORNENO_ERR_OPEN_FILE,ex);

				if (OnLornenoError!=null)
				{
					FireOnLornenoError(objError,false);
				}
				return;
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);

				DeleteFile(strUncompressedFileLocation);

				string strInfo = "Error occured while compressing file."

					+ string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",objAF.Name,objAF.Size,objAF.ClientLocation);

				Warning objWarning = new Warning(strInfo ,objAF.ClientLocation,	global::Lorneno.Client.Resources.UserMessages.LORNENO_ERR_OPEN_FILE, ex );

				if(OnLornenoWarning != null)
				{
					FireOnLornenoWarning(objWarning);
				}

				if (OnLornenoError!=null)
				{
					FireOnLornenoError(null,false);
				}
				return;
			}

			// Cancellation after compression removes the temporary and encrypted copies before the
			// cancel event is raised.
			if (ArbussingOperationState == ArbussingState.Stopped)
			{
				CloseBinaryReader();

				DeleteFile(strUncompressedFileLocation);

				DeleteFile(strEncryptedFileLocation);

				if (OnCancelArbussing != null)
				{
					FireOnCancelArbussing();
				}

				return;

			}

			#region File Encryption

			// Encryption runs synchronously on this same thread. Its exceptions are caught below
			// rather than propagated.
			FireOnFileEncryptionStarted(objAF);

			try
			{

				Encrypt(objAF.LornenoFileID);
			}
			catch(CryptographicException ex)
			{
				// A CryptographicException and any other exception are handled the same way: the
				// encrypted file is deleted, and a warning and then a null error are raised.
				ExceptionPublisher.Publish( ex );

				//log the error here and stop the process

				DeleteFile(strEncryptedFileLocation);

				string strInfo = "Error occured while compressing file."

					+ string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",objAF.Name,objAF.Size,objAF.ClientLocation);

				Warning objWarning = new Warning(strInfo , objAF.ClientLocation,
	
					global::Lorneno.Client.Resources.UserMessages.LORNENO_ERR_OPEN_FILE, ex );

				if(OnLornenoWarning != null)
				{
					FireOnLornenoWarning(objWarning);
				}
				
				if (OnLornenoError!=null)
				{
					FireOnLornenoError(null,false);
				}

				return;
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish( ex );

				DeleteFile(strEncryptedFileLocation);

				string strInfo = "Error occured while compressing file."

					+ string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",objAF.Name,objAF.Size,objAF.ClientLocation);

				Warning objWarning = new Warning(strInfo ,	objAF.ClientLocation, global::Lorneno.Client.Resources.UserMessages.LORNENO_ERR_OPEN_FILE , ex );

				if(OnLornenoWarning != null)
				{
					FireOnLornenoWarning(objWarning);
				}
				
				if (OnLornenoError!=null)
				{
					FireOnLornenoError(null,false);
				}

				return;
			}

			#endregion File Encryption

			#region Getting File Size for Arbusing (RenderChecksum)
			string strLocation		=	string.Empty;
			// RenderedSize and RenderedChecksum describe the encrypted file that is actually sent.
			// RenderedSize decides the chunking below and in Lorneno.
			strLocation		=	Helper.GetEncryptedFilePath(objAF.LornenoFileID);

			try
			{
				CRC32	objCRC32				=	new CRC32();

				using(FileStream objFStream = new System.IO.FileStream(strLocation, System.IO.FileMode.Open, System.IO.FileAccess.Read))
				{
					objAF.RenderedChecksum	=	objCRC32.GetCrc32(objFStream).ToString();

					objAF.RenderedSize		=	objFStream.Length;
				}
			}
			catch(Exception objE)
			{
				// If the encrypted file cannot be measured, it is dropped and an error with a
				// retry flag of false is raised.
				ExceptionPublisher.Publish( objE );

				CloseBinaryReader();

				DeleteFile(strEncryptedFileLocation);

				if (OnLornenoError!=null)
				{
					FireOnLornenoError(null,false);
				}

				return;
			}

			#endregion

			// A second cancellation check, because encryption and checksumming may take long.
			if (ArbussingOperationState == ArbussingState.Stopped)
			{
				CloseBinaryReader();

				DeleteFile(strUncompressedFileLocation);

				DeleteFile(strEncryptedFileLocation);

				if (OnCancelArbussing != null)
				{
					FireOnCancelArbussing();
				}

				return;
			}


			this.objServiceAgent = CreateServiceAgent();

			ConfigArbussing objConfigArbussing = 
				objConfigMgr.GetArbussingConfiguration();
			
			// ArbussingChunkSize sets the starting size of each chunk. Lorneno then shrinks it
			// for short files or for the last chunk.
			buffer_len	=	objConfigArbussing.ArbussingChunkSize;

			try
			{
				// Opens the encrypted file that every chunk read uses until the upload finishes or
				// is cancelled.
				br	=	new System.IO.BinaryReader(System.IO.File.OpenRead(global::Lorneno.Common.Helper.GetEncryptedFilePath(objAF.LornenoFileID)));
			}
			catch(Exception objE)
			{
				// If the file cannot be opened, the error is raised before the warning.
				Warning objWarning = new Warning("Error occured in while opening handle of compressed file.",
					global::Lorneno.Common.Helper.GetEncryptedFilePath(objAF.LornenoFileID),"Restart the application & try arbussing this file. ", objE);


				ExceptionPublisher.Publish(new Exception("Error occured in while opening handle of compressed file.", objE));

				CloseBinaryReader();

				DeleteFile(strEncryptedFileLocation);


				if (OnLornenoError!=null)
				{
					FireOnLornenoError(null,false);
				}

				if(OnLornenoWarning != null)
				{
					FireOnLornenoWarning(objWarning);
				}

				return;
			}

			bool EndLornenoRequest = false;

			// A file shorter than one chunk is sent in a single call, so it uses
			// BeginContentLorneno instead of the start, continue and finish sequence. For
			// example, a 40,000-byte file with a 65,536-byte chunk size reads 40,000 bytes and is
			// sent in one request.
			if (br.BaseStream.Length < buffer_len)
			{
				buffer_len	= br.BaseStream.Length;
				EndLornenoRequest = true;
			}

			// Position is zero on a freshly opened reader, so this branch is skipped only when
			// RenderedSize is zero, and an empty file goes straight to EndLorneno with null data.
			if (br.BaseStream.Position < objAF.RenderedSize)
			{
				// Caps the first chunk at the bytes that remain.
				if( (objAF.RenderedSize - br.BaseStream.Position) <= buffer_len )
				{
					buffer_len = objAF.RenderedSize - br.BaseStream.Position ;
				}
				byte[]	buffer = new byte[buffer_len];

				try
				{

					// The first chunk is read here. The next Lorneno call resumes from the
					// reader's Position.
					br.BaseStream.Read(buffer,0, buffer.Length);										

				}
				catch(System.IO.IOException ex)
				{

					// A first-chunk read failure is handled the same way as in Lorneno: a warning,
					// then an error with a retry flag of false.
					string strError = "Error occured in reading data from compressed file."

						+ string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",objAF.Name,objAF.Size,objAF.ClientLocation);


					Warning objWarning = new Warning(strError,

						global::Lorneno.Common.Helper.GetEncryptedFilePath(objAF.LornenoFileID),

						"Restart the application & try arbussing this file.",ex);


					if(OnLornenoWarning != null)
					{
						FireOnLornenoWarning(objWarning);
					}


					ExceptionPublisher.Publish(new Exception(  strError,  ex));


					CloseBinaryReader();


					DeleteFile(strEncryptedFileLocation);


					if (OnLornenoError!=null)
					{
						FireOnLornenoError(null,false);
					}

					return;

				}
				objServiceAgent = CreateServiceAgent();


				if(EndLornenoRequest== true)
				{
					// Both branches raise OnBeginLorneno before the first request is sent.
					if(OnBeginLorneno != null)
					{
						FireOnBeginLorneno(objAF);
					}

					// The single-call upload ends in ContentLornenoCallback, which updates the
					// quota and the file list itself and never goes through EndLorneno.
					this.objServiceAgent.BeginContentLorneno(Convert.ToWebLornenoFile(objAF), null, buffer, new LornenoCallbackDelegate(this.ContentLornenoCallback));
				}
				else
				{
					if(OnBeginLorneno != null)
					{
						FireOnBeginLorneno(objAF);
					}
					// A multi-chunk upload starts here, and each LornenoCallBack reads and sends
					// the next chunk through Lorneno until the remainder fits in one buffer.
					this.objServiceAgent.BeginStartContentArbussing(Convert.ToWebLornenoFile(objAF), buffer, new LornenoCallbackDelegate(this.LornenoCallBack));
				}
			}
			else
				this.EndLorneno(objAF, null);
		}

		/// <summary>
		/// Encrypts the compressed file from Compress into the encrypted folder under the same ID.
		/// Exceptions propagate to the handlers in EndCompress.
		/// </summary>
		private void Encrypt(string sLornenoFileID)
		{
			string strEncryptedFileLocation = 
				System.IO.Path.Combine(Helper.GetEncryptedLocation(),sLornenoFileID);

			string encType = 
				objConfigMgr.GetEncryptionProviderConfiguration().ProviderName;

			ArbussingHelper helper = ArbussingHelper.Create();
			FileCryptographer crypt = helper.GetFileCryptographer();
			crypt.EncryptFile(Helper.GetCompressedFilePath(sLornenoFileID),strEncryptedFileLocation);
		}

		private void objCompressionAgent_CompressionOnProgress(object sender, CodeProgress e)
		{
			float progress = 
				((float)e.CompressedBytes*100/_ToBeArbussed.Size);
		}

		/// <summary>
		/// Common ending for unclassified failures. It calls NotifyError with the async result,
		/// raises OnLornenoError with a null Error and a retry flag of false, sets the state to
		/// Stopped and raises OnStop.
		/// </summary>
		private void CancelArbussing(AsyncResult ar)
		{
			string strError = string.Format("Error occured while arbussing in {0}.","ContentLornenoCallback") 
							+ string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",_ToBeArbussed.Name,_ToBeArbussed.Size,_ToBeArbussed.ClientLocation);
			Error objError				= new Error(strError,"Try arbussing after some time.",ar.Exception);

			NotifyError(ar);

			if (OnLornenoError != null)
			{
				FireOnLornenoError(null, false);
			}

			ArbussingOperationState = ArbussingState.Stopped;

			if(OnStop != null)
			{
				FireOnStop();
			}
		}
		#endregion
	}
}
