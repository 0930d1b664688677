/*
 * Keeps a table of which file IDs are shared or published. The table is loaded from a binary file
 * in the application data directory and rebuilt on a timer from two asynchronous server requests,
 * one for shares and one for publications. Each tick calls ReloadFilePrivacyStatus, which stops
 * the timer and starts both requests. The callback that completes the pair builds a new table,
 * diffs it against the old one, saves it and restarts the timer through CleanUp. The public
 * setters change the table directly under the same lock, save it and also restart the timer. After
 * either path records changes, FilePrivacyStatusChanged is raised, and listeners read the
 * differences through GetChanges.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Timers;

using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Server;
using Lorneno.Server.CollaborationService;
using Lorneno.Server.PublishingService;
using LornenoShareContent = Lorneno.Server.CollaborationService.LornenoShareContent;
using LornenoShareMember = Lorneno.Server.CollaborationService.LornenoShareMember;
using Member = Lorneno.Server.PublishingService.Member;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Only one instance is made, through CreateFilePrivacyStatusProvider. Construction reads
	/// configuration, loads the saved table and starts the timer; any failure there is thrown as
	/// FilePrivacyStatusProviderException.
	/// </summary>
	public class FilePrivacyStatusProvider
	{
		/// <summary>
		/// No SynchronizingObject is set, so Elapsed, and with it each reload, runs on a
		/// thread-pool thread rather than the caller's.
		/// </summary>
		private Timer						_objTimer					=	null;
		/// <summary>
		/// Maps file ID strings to FilePrivacyInfo. An ID has an entry only while it is shared or
		/// published, so a missing entry means private.
		/// </summary>
		private Hashtable					_htFileStatus				=	null;
		/// <summary>
		/// Differences from the last reload or setter call. Each changed ID maps to its new
		/// FilePrivacyInfo, and an ID that turned private maps to one with both flags false; null
		/// until the first such call.
		/// </summary>
		private Hashtable					_htChangedFileStatus		=	null;
		private CollaborationServiceAgent	_objShareAgent				=	null;
		private PublishingServiceAgent		_objPublishAgent			=	null;
		/// <summary>
		/// Null while the publications reply is outstanding. A null server result is stored as an
		/// empty array, so null keeps meaning not yet received.
		/// </summary>
		private Publication[]				_arrPublications			=	null;
		/// <summary>
		/// Same convention as _arrPublications, for the shares reply.
		/// </summary>
		private LornenoShareContent[]			_arrShares					=	null;
		/// <summary>
		/// Consecutive ticks skipped by SkipCycle; reset by SkipCycle and CleanUp.
		/// </summary>
		private int							_iCyclesSkipped				=	0;
		private int							_iMaxCyclesSkip				=	0;
		/// <summary>
		/// True from the start of a reload until CleanUp. It stops a tick from starting a second
		/// reload and makes callbacks of an abandoned reload build nothing.
		/// </summary>
		private	bool						_bIsBeingReloaded			=	false;
		/// <summary>
		/// Serialises the status rebuild with the share and publish setters, so the table is never
		/// changed by both at once.
		/// </summary>
		private readonly object				_objStatusLock				=	new object();

		#region Events

		public event FilePrivacyStatusChangedEventHandler FilePrivacyStatusChanged;

		#endregion
		
		#region Static Create Function

		private static FilePrivacyStatusProvider		objFilePrivacyStatusProvider		=	null;

		/// <summary>
		/// Constructs the instance on the first call and returns the same one afterwards. That
		/// first call starts the timer and can throw FilePrivacyStatusProviderException.
		/// </summary>
		public static FilePrivacyStatusProvider CreateFilePrivacyStatusProvider()
		{
			if ( objFilePrivacyStatusProvider	==	null )
			{
				objFilePrivacyStatusProvider	=	new FilePrivacyStatusProvider();
			}
			return objFilePrivacyStatusProvider;
		}
		#endregion
		#region		Constructors
		private FilePrivacyStatusProvider()
		{
			Initialize();
		}

		#endregion

		#region Initialization
		/// <summary>
		/// The order matters: agents first, then settings and timer, then the saved table, and only
		/// then the Elapsed handler and Start, so no tick runs before _htFileStatus is set.
		/// </summary>
		private void Initialize()
		{
			try
			{
				ConfigurationManager			objConfigManager			=	ConfigurationManager.CreateConfiguration();
				// Entries 2 and 3 of the web connection configuration feed the collaboration and
				// publishing agents; a null entry leaves that agent null.
				Lorneno.Client.Base.ConfigWebConnection[]			arrWebConfignfig			=	objConfigManager.GetWebConnectionConfiguration();				Lorneno.Client.Base.ConfigMemberShip				objConfigMemberShip			=	objConfigManager.GetMemberShipConfiguration();				if(arrWebConfignfig[2]	!= null)
				{
					_objShareAgent					=	new CollaborationServiceAgent( arrWebConfignfig[2].ServiceAddress , 
														objConfigMemberShip.MemberID	, 
														objConfigManager.GetProxyInformation() );
				}
				if(arrWebConfignfig[3]	!= null)
				{
					_objPublishAgent				=	new PublishingServiceAgent( arrWebConfignfig[3].ServiceAddress ,  
														objConfigMemberShip.MemberID	, 
														objConfigManager.GetProxyInformation() );
				}
			}
			catch( ConfigurationNotInitiliazedException excConfigurationNotInitiliazedException)
			{
				// Configuration and agent set-up failures surface as
				// FilePrivacyStatusProviderException, with the original as inner exception.
				throw new FilePrivacyStatusProviderException("Unable to initialize the configuration manager.", excConfigurationNotInitiliazedException ) ;
			}
			catch( ServiceAgentInitException excServiceAgentInitException)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize service agent.", excServiceAgentInitException) ;
			}

			try
			{
				string								strMaxSkip					=	System.Configuration.ConfigurationSettings.AppSettings["FilePrivacyStatusMaxCyclesSkip"];

				// Convert.ToInt32 turns a missing key into 0, which means inactive ticks are never
				// skipped. Text that is not a number throws FormatException.
				_iMaxCyclesSkip					=	System.Convert.ToInt32( strMaxSkip ) ; 

				string								strInterVal					=	System.Configuration.ConfigurationSettings.AppSettings["FilePrivacyStatusPingInterval"];


				// The setting is the tick period in milliseconds. A missing key gives 0, and the
				// Timer constructor rejects a non-positive interval with ArgumentException, which
				// is reported below as missing keys.
				_objTimer						=	new Timer( System.Convert.ToInt32( strInterVal ) );
			}
			catch( ArgumentNullException excFormatteException)
			{
				throw new FilePrivacyStatusProviderException("Unable to find the required Keys in Configuration files." , excFormatteException ) ;
			}
			catch( ArgumentException excFormatteException)
			{
				throw new FilePrivacyStatusProviderException("Unable to find the required Keys in Configuration files." , excFormatteException ) ;
			}
			catch( FormatException excFormatteException)
			{
				throw new FilePrivacyStatusProviderException("Unable to find the required Keys in Configuration files." , excFormatteException ) ;
			}

			_iCyclesSkipped						=	0;

			LoadPersistedPrivacyStatus();

			if(_objTimer						!=	null)
			{
				_objTimer.Elapsed				+=	new ElapsedEventHandler(_objTimer_Elapsed);
				_objTimer.Start();
			}
		}

		/// <summary>
		/// Loads the table saved by PersistFilePrivacyStatus, or starts with an empty one when no
		/// file exists. Any failure, including a type refused by the binder, is rethrown as
		/// FilePrivacyStatusProviderException.
		/// </summary>
		private void LoadPersistedPrivacyStatus()
		{
			BinaryFormatter						objBinaryFormatter			=	null;

			try
			{
				objBinaryFormatter				=	new BinaryFormatter();
				// The binder limits which types the stream may name before the formatter creates
				// them.
				objBinaryFormatter.Binder		=	new FilePrivacyStatusBinder();

				// PersistFilePrivacyStatus writes to the same path.
				string						strFileStatusFullPath		=	Path.Combine( Helper.GetApplicationDataDirectory() , "FilePrivacyStatus" ) ;

				if(File.Exists( strFileStatusFullPath ) )
				{
					using( FileStream objFileStream = File.Open( strFileStatusFullPath, FileMode.Open,FileAccess.Read ) )
					{

						// The cast assumes the root object is a Hashtable. Anything else throws
						// InvalidCastException, which the last catch wraps.
						_htFileStatus			=	 ( Hashtable ) objBinaryFormatter.Deserialize( objFileStream );

						objFileStream.Flush();

						objFileStream.Close();
					}

				}
				else
				{
					_htFileStatus				=	new Hashtable() ;
				}

			}
			catch( PathTooLongException excPathTooLongException)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider.Path too long.", excPathTooLongException) ;
			}
			catch( DirectoryNotFoundException excDirectoryNotFoundException)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider.Directory not found.", excDirectoryNotFoundException) ;
			}
			catch( FileNotFoundException excFileNotFoundException)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider.File not found.", excFileNotFoundException) ;
			}
			catch( IOException excIOException)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider.", excIOException) ;
			}
			catch( System.UnauthorizedAccessException excUnauthorizedAccessException)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider.Access is denied." ,excUnauthorizedAccessException ) ;
			}
			catch( Exception exc)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider." , exc ) ;
			}
			finally
			{
				objBinaryFormatter					=	null;
			}
		}

		/// <summary>
		/// Accepts any type from the assembly that defines FilePrivacyInfo, plus a fixed list of
		/// mscorlib types needed by a Hashtable of strings and booleans. Returning null lets the
		/// formatter load the named type itself; every other type throws SerializationException and
		/// stops deserialisation.
		/// </summary>
		private sealed class FilePrivacyStatusBinder : SerializationBinder
		{
			public override Type BindToType( string assemblyName , string typeName )
			{
				// Only the simple name is compared, so the version, culture and key parts of the
				// stream's assembly name do not matter.
				string							strAssemblyName				=	new AssemblyName( assemblyName ).Name;

				if( strAssemblyName == typeof( FilePrivacyInfo ).Assembly.GetName().Name )
				{
					return null;
				}

				switch( typeName )
				{
					case "System.Collections.Hashtable":
					case "System.Collections.IComparer":
					case "System.Collections.IHashCodeProvider":
					case "System.Collections.IEqualityComparer":
					case "System.String":
					case "System.Boolean":
					case "System.Object[]":
						// For example, System.String from mscorlib is accepted, but the same type
						// name under any other assembly name falls through to the throw.
						if( strAssemblyName == "mscorlib" )
						{
							return null;
						}
						break;
				}

				throw new SerializationException( "Unexpected type in the file privacy status file." );
			}
		}

		#endregion
	
		#region Timer Implementation
		private void _objTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			ReloadFilePrivacyStatus();
		}

		/// <summary>
		/// Public, so a caller can ask for a refresh at once; it does nothing while a reload is
		/// running. Both requests are started here, and their callbacks do the rest, in either
		/// order and on other threads.
		/// </summary>
		public void ReloadFilePrivacyStatus()
		{
			// SkipCycle is evaluated first, so its counter moves on every call, even when a reload
			// is already running.
			if(!SkipCycle() && !_bIsBeingReloaded)
			{
				// The timer stays stopped until CleanUp restarts it, so ticks do not pile up while
				// the server answers.
				_objTimer.Stop();

				// Null arrays mark both replies as outstanding for IsAllContentReceived.
				_arrPublications				=	null;
				_arrShares						=	null;
				_bIsBeingReloaded				=	true;

				try
				{
					GetAllPublications();
					GetAllShares();
				}
				catch
				{
					// If starting either request throws, CleanUp clears the flag and restarts the
					// timer before the exception reaches the caller.
					CleanUp();
					throw;
				}
			}

		}

		/// <summary>
		/// Skips only while the application is inactive and fewer than _iMaxCyclesSkip ticks have
		/// been skipped. With a cap of 3, ticks one to three are skipped (counter 1, 2, 3); tick
		/// four sees 3 &lt; 3 fail, resets to 0 and reloads.
		/// </summary>
		private bool SkipCycle()
		{
			if( !IsApplicationActive() && _iCyclesSkipped < _iMaxCyclesSkip )
			{
				_iCyclesSkipped++;
				return true;
			}

			_iCyclesSkipped		=	0;

			return false;
		}

		/// <summary>
		/// Returns true, so SkipCycle never skips and only resets its counter.
		/// </summary>
		private bool IsApplicationActive()
		{
			return true;
		}

		#endregion

		#region Reload Request Handling

		private void GetAllPublications()
		{
			Member								objMember		=	GetPublishModerator();
			_objPublishAgent.BeginGetPublishedContent( objMember , new GetPublishedContentCallbackDelegate( GetAllPublicationsCallback ) );
		}

		/// <summary>
		/// Runs when the publications request ends. A Completed reply is stored and, if the shares
		/// reply is already in, the new status is built. An Error ends the reload through CleanUp,
		/// and any other state is ignored.
		/// </summary>
		private void GetAllPublicationsCallback( Publication[] arrPublications , AsyncResult objAsyncResult )
		{

			if( objAsyncResult.OperationState == AsyncOpState.Completed )
			{
				if( arrPublications == null )
				{
					// An empty array rather than null, so the reply still counts as received.
					_arrPublications		=	new Publication[ 0 ];
				}
				else
				{
					_arrPublications		=	arrPublications;
				}

				// Whichever callback comes second sees both arrays set. If both pass this check at
				// once, PrepareFilePrivacyStatus checks again under the lock.
				if( IsAllContentReceived() && _bIsBeingReloaded )
				{
					PrepareFilePrivacyStatus();
				}

			}
			else if( objAsyncResult.OperationState == AsyncOpState.Error )
			{
				// CleanUp nulls both arrays and clears the flag, so a shares reply arriving later
				// builds nothing.
				CleanUp();
			}
		}

		private void GetAllShares()
		{
			LornenoShareMember					objLornenoShareMember		=	GetShareModerator();
			_objShareAgent.BeginGetAllContents( objLornenoShareMember ,	Lorneno.Server.CollaborationService.ShareType.Share ,
											new LornenoShareContentCallbackDelegate( GetAllSharesCallback ) );
		}

		/// <summary>
		/// Same pattern as GetAllPublicationsCallback, for the shares reply.
		/// </summary>
		private void GetAllSharesCallback( LornenoShareContent[] arrShares , AsyncResult objAsyncResult )
		{

			if( objAsyncResult.OperationState == AsyncOpState.Completed )
			{
				if( arrShares == null )
				{
					_arrShares				=	new LornenoShareContent[ 0 ];
				}
				else
				{
					_arrShares				=	arrShares;
				}

				if( IsAllContentReceived() && _bIsBeingReloaded )
				{
					PrepareFilePrivacyStatus();
				}

			}
			else if( objAsyncResult.OperationState == AsyncOpState.Error )
			{
				CleanUp();
			}
		}

		/// <summary>
		/// Identifies the current member to the collaboration service, from membership
		/// configuration read on each call.
		/// </summary>
		private LornenoShareMember GetShareModerator()
		{
			ConfigurationManager				objConfigManager		=	ConfigurationManager.CreateConfiguration();

			LornenoShareMember					objLornenoShareMember		=	new LornenoShareMember();
			objLornenoShareMember.LornenoShareMemberID						=	objConfigManager.GetMemberShipConfiguration().MemberID;
			objLornenoShareMember.EmailID									=	objConfigManager.GetMemberShipConfiguration().LoginID;

			return objLornenoShareMember;
		}

		/// <summary>
		/// Identifies the current member to the publishing service; it also carries the member
		/// name.
		/// </summary>
		private Member GetPublishModerator()
		{
			ConfigurationManager				objConfigManager		=	ConfigurationManager.CreateConfiguration();

			Member								objMember				=	new Member();
			objMember.MemberID											=	objConfigManager.GetMemberShipConfiguration().MemberID;
			objMember.LoginID											=	objConfigManager.GetMemberShipConfiguration().LoginID;
			objMember.FirstName											=	objConfigManager.GetMemberShipConfiguration().MemberName;

			return objMember;
		}
		#endregion

		#region Prepare FilePrivacyStatus
		/// <summary>
		/// Builds, diffs and saves the new status under the lock, then raises the event after
		/// releasing it.
		/// </summary>
		private void PrepareFilePrivacyStatus()
		{
			bool								bHasChanges						=	false;

			lock( _objStatusLock )
			{
				// The other reply may already have built the status.
				if( !IsAllContentReceived() || !_bIsBeingReloaded )
				{
					return;
				}

				Hashtable							htNewStatus						=	PrepareNewFilePrivacyStatus();
				// The diff has to be taken before _htFileStatus is replaced, because it needs the
				// old table.
				_htChangedFileStatus				=	PrepareChanges( _htFileStatus , htNewStatus );
				_htFileStatus						=	htNewStatus;
				htNewStatus							=	null;
				// PersistFilePrivacyStatus already calls CleanUp in its finally block; the call
				// below repeats the same resets and restart.
				PersistFilePrivacyStatus();
				CleanUp();

				// Read under the lock. The event is raised after the lock is released, so a
				// handler marshalled to another thread through Invoke can call the setters without
				// waiting on a lock this thread holds.
				bHasChanges							=	_htChangedFileStatus.Count > 0;
			}

			if( bHasChanges )
			{
				FireOnFilePrivacyStatusChanged();
			}
		}

		private bool IsAllContentReceived()
		{
			if( _arrShares != null && _arrPublications != null )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shares come first, then publications not yet covered. For example, shares {A, B} and
		/// publications {B, C} give A shared only, B shared and published, and C published only; no
		/// entry ever has both flags false.
		/// </summary>
		private Hashtable PrepareNewFilePrivacyStatus()
		{
			Hashtable							htNewStatus					=	new Hashtable();

			for( int iLoop = 0 ; iLoop < _arrShares.Length ; iLoop++ )
			{
				string						strLornenoFileID				=	_arrShares[iLoop].LornenoShareContentID;

				// A share ID listed twice keeps one entry.
				if( htNewStatus.ContainsKey( strLornenoFileID ) )
				{
					FilePrivacyInfo				objFilePrivacyInfo			=	( FilePrivacyInfo )	htNewStatus[ strLornenoFileID ] ;
					objFilePrivacyInfo.IsShared								=	true;
					// IsAlsoPublished scans every publication for each share, so the work grows as
					// shares times publications.
					objFilePrivacyInfo.IsPublished							=	IsAlsoPublished( strLornenoFileID );
				}
				else
				{
					FilePrivacyInfo				objFilePrivacyInfo			=	new FilePrivacyInfo();
					objFilePrivacyInfo.IsShared								=	true;
					objFilePrivacyInfo.IsPublished							=	IsAlsoPublished( strLornenoFileID );

					htNewStatus.Add( strLornenoFileID , objFilePrivacyInfo );
				}
			}

			// Publications that are also shares were already flagged in the first loop.
			for( int iLoop = 0 ; iLoop < _arrPublications.Length ; iLoop++ )
			{
				string						strLornenoFileID				=	_arrPublications[iLoop].LornenoFileID;

				if( !htNewStatus.ContainsKey( strLornenoFileID ) )
				{
					FilePrivacyInfo				objFilePrivacyInfo			=	new FilePrivacyInfo();
					objFilePrivacyInfo.IsShared								=	false;
					objFilePrivacyInfo.IsPublished							=	true;

					htNewStatus.Add( strLornenoFileID , objFilePrivacyInfo );
				}
			}

			return htNewStatus;
		}

		/// <summary>
		/// Uses string ==, so IDs must match exactly, case included. Returns false for an empty
		/// publications array.
		/// </summary>
		private bool IsAlsoPublished( string strLornenoFileID )
		{
			for( int iLoop = 0 ; iLoop < _arrPublications.Length ; iLoop++ )
			{
				if( strLornenoFileID			==	_arrPublications[ iLoop ].LornenoFileID )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Lists IDs that are new or whose flags differ according to FilePrivacyInfo.IsSame, each
		/// with its new value, and IDs that vanished, each with both flags false. For example, old
		/// {A shared, D shared} and new {A shared and published, C published} give A and C with
		/// their new values and D with both flags false.
		/// </summary>
		private Hashtable PrepareChanges( Hashtable htOld , Hashtable htNew )
		{
			Hashtable							htChanges					=	new Hashtable();

			IEnumerator							objEnumerator				=	htNew.Keys.GetEnumerator();

			while( objEnumerator.MoveNext() )
			{
				string							strLornenoFileID				=	( string )objEnumerator.Current;

				if( htOld.ContainsKey( strLornenoFileID ) )
				{
					FilePrivacyInfo					objFilePrivacyInfoOld		=	( FilePrivacyInfo ) htOld[ strLornenoFileID ];
					FilePrivacyInfo					objFilePrivacyInfoNew		=	( FilePrivacyInfo ) htNew[ strLornenoFileID ];

					if( !objFilePrivacyInfoOld.IsSame( objFilePrivacyInfoNew ) )
					{
						htChanges.Add( strLornenoFileID , objFilePrivacyInfoNew );
					}
				}
				else
				{
					FilePrivacyInfo					objFilePrivacyInfo			=	( FilePrivacyInfo ) htNew[ strLornenoFileID ];
					htChanges.Add( strLornenoFileID , objFilePrivacyInfo );
				}
			}


			objEnumerator	=	htOld.Keys.GetEnumerator();

			while( objEnumerator.MoveNext() )
			{
				string							strLornenoFileID				=	( string )objEnumerator.Current;

				if( !htNew.ContainsKey( strLornenoFileID ) )
				{
					// Both flags false tells listeners the ID is now private.
					FilePrivacyInfo					objFilePrivacyInfo			=	new FilePrivacyInfo( false , false );
					htChanges.Add( strLornenoFileID , objFilePrivacyInfo );
				}
			}

			return htChanges;
		}

		/// <summary>
		/// Overwrites the status file with _htFileStatus. The finally block calls CleanUp whatever
		/// happens, so even a failed save ends the reload and restarts the timer; errors are
		/// rethrown wrapped.
		/// </summary>
		private void PersistFilePrivacyStatus()
		{
			BinaryFormatter						objBinaryFormatter			=	null;

			try
			{
				objBinaryFormatter				=	new BinaryFormatter();

				string						strFileStatusFullPath		=	Path.Combine( Helper.GetApplicationDataDirectory() , "FilePrivacyStatus" ) ;

				// File.Create truncates an existing file, so a save replaces the whole table.
				using( FileStream objFileStream = File.Create( strFileStatusFullPath ) )
				{
					objBinaryFormatter.Serialize( objFileStream , _htFileStatus );

					objFileStream.Flush();

					objFileStream.Close();
				}

			}
			catch( PathTooLongException excPathTooLongException)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider.Path too long.", excPathTooLongException) ;
			}
			catch( DirectoryNotFoundException excDirectoryNotFoundException)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider.Directory not found.", excDirectoryNotFoundException) ;
			}
			catch( FileNotFoundException excFileNotFoundException)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider.File not found.", excFileNotFoundException) ;
			}
			catch( IOException excIOException)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider.", excIOException) ;
			}
			catch( System.UnauthorizedAccessException excUnauthorizedAccessException)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider.Access is denied." ,excUnauthorizedAccessException ) ;
			}
			catch( Exception exc)
			{
				throw new FilePrivacyStatusProviderException("Unable to initialize the FilePrivacyStatusProvider." , exc ) ;
			}
			finally
			{
				objBinaryFormatter					=	null;
				CleanUp();
			}
		}

		/// <summary>
		/// Resets all reload state. It runs after every finished, failed or dropped reload and
		/// after each setter call.
		/// </summary>
		private void CleanUp()
		{
			_bIsBeingReloaded		=	false;
			_iCyclesSkipped			=	0;
			_arrShares				=	null;
			_arrPublications		=	null;
			// A reload or a status change stops the timer; the next refresh is counted from here.
			_objTimer.Start();
		}

		#endregion

		#region Share/UnShare
		public void SetStatusShared( string[] arrLornenoFileIDs)
		{
			SetShareStatus( arrLornenoFileIDs , true );
		}

		public void SetStatusUnShared( string[] arrLornenoFileIDs)
		{
			SetShareStatus( arrLornenoFileIDs , false );
		}

		/// <summary>
		/// Sets or clears the shared flag for each listed ID and records only real changes. A null
		/// array throws ArgumentException; null or empty IDs inside it are skipped.
		/// </summary>
		private void SetShareStatus( string[] arrLornenoFileIDs , bool bIsShared )
		{
			if( arrLornenoFileIDs != null )
			{
				bool							bHasChanges						=	false;

				lock( _objStatusLock )
				{
					// Stopping the timer keeps a tick from starting a reload while the table
					// changes; CleanUp restarts it.
					_objTimer.Stop();

					// The changes table is cleared and refilled in place, so a reference taken
					// earlier from GetChanges now shows this call's changes.
					if( _htChangedFileStatus != null )
					{
						_htChangedFileStatus.Clear();
					}
					else
					{
						_htChangedFileStatus			=	new Hashtable();
					}

					for( int iLoop = 0 ; iLoop < arrLornenoFileIDs.Length ;iLoop ++ )
					{
						string							strLornenoFileID					=	arrLornenoFileIDs[ iLoop ];
		
						if( strLornenoFileID != null && strLornenoFileID != string.Empty )
						{
							if( _htFileStatus.ContainsKey( strLornenoFileID ) )
							{
								FilePrivacyInfo					objFilePrivacyInfo				=	( FilePrivacyInfo ) _htFileStatus[ strLornenoFileID ];
								bool							bWasShared						=	objFilePrivacyInfo.IsShared;
								objFilePrivacyInfo.IsShared										=	bIsShared;

								if( bWasShared	!=	objFilePrivacyInfo.IsShared )
								{
									// A file that is neither shared nor published leaves the
									// table, since absence means private. It is still reported as
									// changed, now with both flags false.
									if( !objFilePrivacyInfo.IsShared && !objFilePrivacyInfo.IsPublished )
									{
										_htFileStatus.Remove( strLornenoFileID );
									}
									_htChangedFileStatus.Add( strLornenoFileID , objFilePrivacyInfo );
								}

							}
							else if( bIsShared == true )
							{
								// Unsharing an unknown ID does nothing, and sharing one adds a
								// shared-only entry. An ID repeated in the array finds its entry
								// already as wanted and is recorded only once.
								FilePrivacyInfo				objFilePrivacyInfo				=	new FilePrivacyInfo( true , false );
								_htFileStatus.Add( strLornenoFileID , objFilePrivacyInfo );
								_htChangedFileStatus.Add( strLornenoFileID , objFilePrivacyInfo );
							}
						}
					}
				

					// Saves even when nothing changed.
					this.PersistFilePrivacyStatus();

					bHasChanges						=	_htChangedFileStatus.Count > 0;

					// This also drops a reload still waiting for replies: they then find
					// _bIsBeingReloaded false and build nothing.
					CleanUp();
				}

				if( bHasChanges )
				{
					FireOnFilePrivacyStatusChanged();
				}
			}
			else
			{
				throw new ArgumentException("Invalid Lorneno File ID");
			}
		}

		#endregion

		#region Publish/Unpublish
		public void SetStatusPublished( string[] arrLornenoFileIDs)
		{
			SetPublishStatus( arrLornenoFileIDs , true );
		}

		public void SetStatusUnpublished( string[] arrLornenoFileIDs)
		{
			SetPublishStatus( arrLornenoFileIDs , false );
		}

		/// <summary>
		/// Mirrors SetShareStatus for the published flag; the flag is compared before it is set,
		/// with the same removal, new-entry and duplicate rules.
		/// </summary>
		private void SetPublishStatus( string[] arrLornenoFileIDs , bool bIsPublished )
		{
			if( arrLornenoFileIDs != null )
			{
				bool							bHasChanges						=	false;

				lock( _objStatusLock )
				{
					_objTimer.Stop();

					if( _htChangedFileStatus != null )
					{
						_htChangedFileStatus.Clear();
					}
					else
					{
						_htChangedFileStatus			=	new Hashtable();
					}

					for( int iLoop = 0 ; iLoop < arrLornenoFileIDs.Length ;iLoop ++ )
					{
						string							strLornenoFileID					=	arrLornenoFileIDs[ iLoop ];
		
						if( strLornenoFileID != null && strLornenoFileID != string.Empty )
						{
							if( _htFileStatus.ContainsKey( strLornenoFileID ) )
							{
								FilePrivacyInfo					objFilePrivacyInfo				=	( FilePrivacyInfo ) _htFileStatus[ strLornenoFileID ];
								if( objFilePrivacyInfo.IsPublished != bIsPublished )
								{
									objFilePrivacyInfo.IsPublished								=	bIsPublished;

									if( !objFilePrivacyInfo.IsPublished && !objFilePrivacyInfo.IsShared )
									{
										_htFileStatus.Remove( strLornenoFileID );
									}
									_htChangedFileStatus.Add( strLornenoFileID , objFilePrivacyInfo );
								}

							}
							else if( bIsPublished == true )
							{
								// A new published-only entry; an unknown ID being unpublished is
								// ignored.
								FilePrivacyInfo				objFilePrivacyInfo				=	new FilePrivacyInfo( false , bIsPublished );
								_htFileStatus.Add( strLornenoFileID , objFilePrivacyInfo );
								_htChangedFileStatus.Add( strLornenoFileID , objFilePrivacyInfo );
							}
						}
					}

					this.PersistFilePrivacyStatus();
					bHasChanges						=	_htChangedFileStatus.Count > 0;

					CleanUp();
				}

				if( bHasChanges )
				{
					FireOnFilePrivacyStatusChanged();
				}

			}
			else
			{
				throw new ArgumentException("Invalid Lorneno File ID");
			}
		}

		#endregion

		#region Get changes/Entire Status

		/// <summary>
		/// Returns the live table, not a copy; its contents change on the next reload or setter
		/// call.
		/// </summary>
		public Hashtable GetChanges()
		{
			return _htChangedFileStatus;
		}

		/// <summary>
		/// Also the live table. A reload replaces it with a new object, while the setters change it
		/// in place.
		/// </summary>
		public Hashtable GetEntireStatus()
		{
			return _htFileStatus;
		}
		#endregion

		#region	IsStatus

		/// <summary>
		/// Reads without taking the lock. An ID with no entry is not shared; a null or empty ID
		/// throws ArgumentException.
		/// </summary>
		public bool	IsShared( string strLornenoFileID)
		{
			if( strLornenoFileID	!=	null	&&	strLornenoFileID  != string.Empty )
			{
				if( _htFileStatus.ContainsKey( strLornenoFileID ) )
				{
					FilePrivacyInfo					objFilePrivacyInfo		=	( FilePrivacyInfo ) _htFileStatus[ strLornenoFileID ];
					return objFilePrivacyInfo.IsShared;
				}
				else
				{
					return false;
				}
			}
			else
			{
				throw new ArgumentException("Invalid Lorneno File ID");
			}
		}

		/// <summary>
		/// Same rules as IsShared, for the published flag.
		/// </summary>
		public bool	IsPublished( string strLornenoFileID)
		{
			if( strLornenoFileID	!=	null	&&	strLornenoFileID != string.Empty )
			{
				if( _htFileStatus.ContainsKey( strLornenoFileID ) )
				{
					FilePrivacyInfo					objFilePrivacyInfo		=	( FilePrivacyInfo ) _htFileStatus[ strLornenoFileID ];
					return objFilePrivacyInfo.IsPublished;
				}
				else
				{
					return false;
				}
			}
			else
			{
				throw new ArgumentException("Invalid Lorneno File ID");
			}
		}

		/// <summary>
		/// True exactly when the ID has no entry, since entries exist only for shared or published
		/// files.
		/// </summary>
		public bool IsPrivate( string strLornenoFileID )
		{
			if( strLornenoFileID	!=	null	&&	strLornenoFileID != string.Empty )
			{
				if( !_htFileStatus.ContainsKey( strLornenoFileID ) )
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
				throw new ArgumentException("Invalid Lorneno File ID");
			}
		}

		#endregion

		#region Alert Other Components
		/// <summary>
		/// The arguments are this provider and EventArgs.Empty, so listeners learn what changed
		/// from GetChanges.
		/// </summary>
		private void FireOnFilePrivacyStatusChanged()
		{
			if( FilePrivacyStatusChanged != null )
			{
				ProcessDelegate( FilePrivacyStatusChanged , this , EventArgs.Empty );
			}
		}

		/// <summary>
		/// Calls each subscriber on its own, so each can be marshalled to its own thread. An
		/// exception from one handler ends the loop, and later handlers are not called.
		/// </summary>
		private void ProcessDelegate( System.Delegate dlg , params object[] args )
		{
			System.Delegate				objLocalDelegate		=	dlg ;

			if( objLocalDelegate == null )
				return;
		
			System.Delegate[]			delegates				=	objLocalDelegate.GetInvocationList();
		
			foreach( System.Delegate targetDelegate in delegates )
			{
				InvokeDelegate( targetDelegate , args );
			}
		}

		/// <summary>
		/// A target that implements ISynchronizeInvoke, such as a Windows Forms control, is called
		/// through Invoke when the current thread is not its own, and Invoke waits until the
		/// handler returns. Other targets, static methods included, run on the calling thread.
		/// DynamicInvoke wraps a handler's exception in TargetInvocationException.
		/// </summary>
		private void InvokeDelegate( System.Delegate dlg , object[] args )
		{
			System.ComponentModel.ISynchronizeInvoke		target  =	dlg.Target as System.ComponentModel.ISynchronizeInvoke;

			if ( target != null )
			{
				if (!target.InvokeRequired) 
				{
					dlg.DynamicInvoke(args);
				}
				else 
				{
					target.Invoke( dlg , args );
				}
			}
			else
			{
				dlg.DynamicInvoke(args);
			}
		}
		#endregion
	}
}
