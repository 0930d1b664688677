#region using directives

using System;
using Lorneno.Client.Base;
using Lorneno.Common;
using Lorneno.Server;

#endregion

namespace Lorneno.Client.BusinessObjects
{
    /// <summary>
    /// This is the manager class to interact with the CollaborationServiceWrapper dll and provide the necessary
    /// methods to the BaseClient. This will ensure that the details of interacting with different collaboration
    /// server implementations are not made known to the users of this class
    /// </summary>
    public class CollaborationServiceManager : WebCallManager
    {
        #region Member variables

        /// <summary>
        /// Configuration source for the service address, member identity and proxy settings, read
        /// once in the constructor.
        /// </summary>
        private ConfigurationManager objConfigMgr;

        /// <summary>
        /// Proxy that performs the actual web calls. Every public operation converts its arguments
        /// to the web types before passing them here.
        /// </summary>
        private CollaborationServiceAgent _CollSvcAgnt;

        #endregion

        #region Public Delegates

        public delegate void ShareOperationHandler(ShareOperationEventArgs e);

        public delegate void MemberOperationHandler(MemberOperationEventArgs e);

        public delegate void ContentOperationHandler(ContentOperationEventArgs e);

        public delegate void RetrieveAddressesHandler(LornenoShareMember[] arrMembers);

        public delegate void RetrieveRecentShareFilesHandler(LornenoFile[] arrLornenoFiles);

        public delegate void ChangeValidityHandler();

        public delegate void CollaborationServiceErrorHandler(CollSvcErrorEventArgs e);

        #endregion

        #region Events

        public event RetrieveAddressesHandler AddressesRetrievalSuccess;

        public event RetrieveRecentShareFilesHandler ShareFilesRetrievalSuccess;

        public event ChangeValidityHandler ValidityChangedSuccess;

        public event ShareOperationHandler ShareOperationCompleted;

        public event MemberOperationHandler MemberOperationCompleted;

        public event ContentOperationHandler ContentOperationCompleted;

        public event CollaborationServiceErrorHandler OnCollaborationServiceError;
        
        #endregion

        #region Constructor

        /// <summary>
        /// Initialize the requried parameters
        /// </summary>
        public CollaborationServiceManager()
        {
            // Only configuration and agent initialization failures are translated here. Any other
            // exception propagates unchanged from the constructor.
            try
            {
                objConfigMgr = ConfigurationManager.CreateConfiguration();

                ConfigWebConnection[] ConfigWebConn = objConfigMgr.GetWebConnectionConfiguration();
                ConfigMemberShip objConfigMemberShip = objConfigMgr.GetMemberShipConfiguration();

                // The collaboration service address is read from the third entry of the web
                // connection configuration. The agent is created only when that entry is non-null,
                // and every later call uses _CollSvcAgnt.
                if (ConfigWebConn[2] != null)
                {
                    // The agent is bound to the configured member ID and proxy settings when it is
                    // constructed, so configuration changes made afterwards need a new manager.
                    _CollSvcAgnt = new CollaborationServiceAgent(ConfigWebConn[2].ServiceAddress,
                        objConfigMemberShip.MemberID, objConfigMgr.GetProxyInformation());
                }
            }
            catch (ConfigurationNotInitiliazedException ex)
            {
                // Configuration failures are rethrown as ServiceMgrInitException, with the cause
                // kept as the inner exception, so callers handle a single initialization exception
                // type.
                throw new ServiceMgrInitException("Unable to initialize the configuration manager.", ex);
            }
            catch (ServiceAgentInitException ex)
            {
                // Agent construction failures are wrapped in the same initialization exception
                // type.
                throw new ServiceMgrInitException("Unable to initialize service agent.", ex);
            }
        }

        #endregion

        #region Public Methods

        #region Share Related

        /// <summary>
        /// Adds a new share with members and contents
        /// </summary>
        /// <param name="objShare">Share which is to be added</param>
        /// <param name="objModerator">Share moderator</param>
        /// <param name="arrMembers">Collaboration members</param>
        /// <param name="arrContents">Collaboration contents</param>
        /// <returns>Returns true if the operation is sucessful and false otherwise</returns>
        public bool AddShare(LornenoShare objShare, LornenoShareMember objModerator, LornenoShareMember[] arrMembers, LornenoShareContent[] arrContents)
        {
            // This blocking call reports a lost connection by returning false after publishing the
            // disconnection. Any other exception propagates to the caller.
            try
            {
                _CollSvcAgnt.AddShare(Convert.ToWebLornenoShare(objShare), Convert.ToWebLornenoShareMember(objModerator),
                    Convert.ToWebLornenoShareMemberArray(arrMembers), Convert.ToWebLornenoShareContentArray(arrContents));
                return true;
            }
            catch (WebAccessException)
            {
                // A WebAccessException is treated as loss of the server connection and broadcast,
                // so the rest of the client can react.
                ConnectionManager.PublishServerDisconnection();
            }
            return false;
        }

        /// <summary>
        /// Starts the addition without blocking. The result arrives later through AddShareCallback,
        /// as ShareOperationCompleted or OnCollaborationServiceError.
        /// </summary>
        public void BeginAddShare(LornenoShare objShare, LornenoShareMember objModerator, LornenoShareMember[] arrMembers,
            LornenoShareContent[] arrContents)
        {
            try
            {
                _CollSvcAgnt.BeginAddShare(Convert.ToWebLornenoShare(objShare),
                    Convert.ToWebLornenoShareMember(objModerator), 
                    Convert.ToWebLornenoShareMemberArray(arrMembers),
                    Convert.ToWebLornenoShareContentArray(arrContents),
                    new AsyncCallbackDelegate(AddShareCallback));
            }
            catch (WebAccessException)
            {
                // Only a failure while starting the call is caught here. A failure of the call
                // itself is reported through the callback's operation state.
                ConnectionManager.PublishServerDisconnection();
            }
        }

        /// <summary>
        /// Called by the agent when the asynchronous addition ends, possibly on a worker thread.
        /// The events are marshalled through ProcessDelegate.
        /// </summary>
        public void AddShareCallback(AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                ShareOperationEventArgs eCollSvcOpEventDone;
                // Add, update and delete completions carry a null payload. Only Get completions
                // carry data.
                eCollSvcOpEventDone = new ShareOperationEventArgs(CollSvcOpType.Add, null);

                // Indicate that we have completed the operation
                FireOnShareOperationCompleted(eCollSvcOpEventDone);

                Console.WriteLine("Share Addition successful");
            }
            else
            {
                // The failure exception from the asynchronous result is handed to subscribers
                // rather than thrown, because no caller is waiting on this thread.
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Share Addition failed", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
                Console.WriteLine("Share Addition failed");
            }
        }

        /// <summary>
        /// Get Shares for the specified member
        /// </summary>
        /// <param name="objMember">Member for whom the shares are to be retrieved</param>
        /// <param name="enShareType">Type of shares to be retrieved</param>
        /// <returns>Array of requested shares</returns>
        public LornenoShare[] GetShares(LornenoShareMember objMember, ShareType enShareType)
        {
            // Unlike the boolean methods, the query methods publish the disconnection and then
            // rethrow, since they have no return value that can signal failure.
            try
            {
                return Convert.ToLornenoShareArray(_CollSvcAgnt.GetShares(Convert.ToWebLornenoShareMember(objMember), Convert.ToWebShareType(enShareType)));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        /// <summary>
        /// The shares arrive through GetSharesCallback, as ShareOperationCompleted with the Get
        /// operation type.
        /// </summary>
        public void BeginGetShares(LornenoShareMember objMember, ShareType enShareType)
        {
            try
            {
                _CollSvcAgnt.BeginGetShares(Convert.ToWebLornenoShareMember(objMember),
                    Convert.ToWebShareType(enShareType), new LornenoSharesCallbackDelegate(GetSharesCallback));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        /// <summary>
        /// The service returns web share types, which are converted to client types before
        /// subscribers see them.
        /// </summary>
        public void GetSharesCallback(Lorneno.Server.CollaborationService.LornenoShare[] arrWebShares, AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                LornenoShare[] arrShares = Convert.ToLornenoShareArray(arrWebShares);
                // Subscribers tell this result apart from add, update and delete results by the
                // Get operation type. Those results carry a null array.
                ShareOperationEventArgs eCollSvcOpEventDone = new ShareOperationEventArgs(CollSvcOpType.Get, arrShares);
                // Indicate that we have completed the operation
                FireOnShareOperationCompleted(eCollSvcOpEventDone);

                Console.WriteLine("Shares retrieval success");
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Share retrieval failed", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
                Console.WriteLine("Shares retrieval failure");
            }
        }

        /// <summary>
        /// Delete the specified share
        /// </summary>
        /// <param name="objShare">Share to be deleted</param>
        /// <param name="objModerator">Moderator of the share</param>
        /// <returns>Returns true if the operation is successful and false otherwise</returns>
        public bool DeleteShare(LornenoShare objShare, LornenoShareMember objModerator)
        {
            // Returns false only after a WebAccessException, once the disconnection has been
            // published.
            try
            {
                _CollSvcAgnt.DeleteShare(Convert.ToWebLornenoShare(objShare), Convert.ToWebLornenoShareMember(objModerator));
                return true;
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
            return false;
        }

        /// <summary>
        /// The completion is reported through DeleteShareCallback. A start-up connection failure is
        /// published and not rethrown.
        /// </summary>
        public void BeginDeleteShare(LornenoShare objShare, LornenoShareMember objModerator)
        {
            try
            {
                _CollSvcAgnt.BeginDeleteShare(Convert.ToWebLornenoShare(objShare),
                    Convert.ToWebLornenoShareMember(objModerator), new AsyncCallbackDelegate(DeleteShareCallback));
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
        }

        public void DeleteShareCallback(AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                ShareOperationEventArgs eCollSvcOpEventDone;
                eCollSvcOpEventDone = new ShareOperationEventArgs(CollSvcOpType.Delete, null);

                // Indicate that we have completed the operation
                FireOnShareOperationCompleted(eCollSvcOpEventDone);
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Delete share failure", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
            }
        }

        /// <summary>
        /// Update the specified share
        /// </summary>
        /// <param name="objShare">Share which is to be updated</param>
        /// <param name="objModerator">Moderator of the share</param>
        /// <returns>Returns true if the operation is successful and false otherwise</returns>
        public bool UpdateShare(LornenoShare objShare, LornenoShareMember objModerator)
        {
            // Returns false only after a WebAccessException, once the disconnection has been
            // published.
            try
            {
                _CollSvcAgnt.UpdateShare(Convert.ToWebLornenoShare(objShare), Convert.ToWebLornenoShareMember(objModerator));
                return true;
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
            return false;
        }

        public void BeginUpdateShare(LornenoShare objShare, LornenoShareMember objModerator)
        {
            try
            {
                _CollSvcAgnt.BeginUpdateShare(Convert.ToWebLornenoShare(objShare),
                    Convert.ToWebLornenoShareMember(objModerator), new AsyncCallbackDelegate(UpdateShareCallback));
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
        }

        public void UpdateShareCallback(AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                ShareOperationEventArgs eCollSvcOpEventDone = new ShareOperationEventArgs(CollSvcOpType.Update, null);
                // Indicate that we have completed the operation
                FireOnShareOperationCompleted(eCollSvcOpEventDone);

                Console.WriteLine("Share Updation successful");
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Share Updation failed", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
                Console.WriteLine("Share Updation failed");
            }
        }

        #endregion

        #region Member Operations

        /// <summary>
        /// Add the specified members to the specified share
        /// </summary>
        /// <param name="objShare">Share to which the members are to be added</param>
        /// <param name="arrMembers">Members to be added</param>
        /// <returns>Returns true if the operation is successful and false otherwise</returns>
        public bool AddMember(LornenoShare objShare, LornenoShareMember objModerator, LornenoShareMember[] arrMembers)
        {
            // The moderator is sent with the members. Returns false after a lost connection.
            try
            {
                _CollSvcAgnt.AddMember(Convert.ToWebLornenoShare(objShare), Convert.ToWebLornenoShareMember(objModerator),
                    Convert.ToWebLornenoShareMemberArray(arrMembers));
                return true;
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
            return false;
        }

        /// <summary>
        /// Unlike the share methods, a connection failure while starting this call is published and
        /// then rethrown to the caller.
        /// </summary>
        public void BeginAddMember(LornenoShare objShare, LornenoShareMember objModerator, LornenoShareMember[] arrMembers)
        {
            try
            {
                _CollSvcAgnt.BeginAddMember(Convert.ToWebLornenoShare(objShare),
                    Convert.ToWebLornenoShareMember(objModerator), Convert.ToWebLornenoShareMemberArray(arrMembers),
                    new AsyncCallbackDelegate(AddShareMemberCallback));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        /// <summary>
        /// Completion is raised as MemberOperationCompleted with the Add operation type and no
        /// member array.
        /// </summary>
        public void AddShareMemberCallback(AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                MemberOperationEventArgs eCollSvcOpEventDone = new MemberOperationEventArgs(CollSvcOpType.Add, null);
                // Indicate that we have completed the operation
                FireOnMemberOperationCompleted(eCollSvcOpEventDone);

                Console.WriteLine("Member Addition Success");
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Member Addition Failure", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);

                Console.WriteLine("Member Addition Failure");
            }
        }

        /// <summary>
        /// Delete the specified members from the specified share
        /// </summary>
        /// <param name="objShare">Share from which the member has to be deleted</param>
        /// <param name="arrMembers">Members to be deleted</param>
        /// <returns>Returns true if the operation is successful and false otherwise</returns>
        public bool DeleteMember(LornenoShare objShare, LornenoShareMember objModerator, LornenoShareMember[] arrMembers)
        {
            try
            {
                _CollSvcAgnt.DeleteMember(Convert.ToWebLornenoShare(objShare), Convert.ToWebLornenoShareMember(objModerator),
                    Convert.ToWebLornenoShareMemberArray(arrMembers));
                return true;
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
            return false;
        }

        /// <summary>
        /// A start-up connection failure is published and rethrown, as in BeginAddMember.
        /// </summary>
        public void BeginDeleteMember(LornenoShare objShare, LornenoShareMember objModerator, LornenoShareMember[] arrMembers)
        {
            try
            {
                _CollSvcAgnt.BeginDeleteMember(Convert.ToWebLornenoShare(objShare),
                    Convert.ToWebLornenoShareMember(objModerator), Convert.ToWebLornenoShareMemberArray(arrMembers),
                    new AsyncCallbackDelegate(DeleteMemberCallback));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        /// <summary>
        /// Private, because it is only referenced as the delegate passed in BeginDeleteMember.
        /// </summary>
        private void DeleteMemberCallback(AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                MemberOperationEventArgs eCollSvcOpEventDone = new MemberOperationEventArgs(CollSvcOpType.Delete, null);
                // Indicate that we have completed the operation
                FireOnMemberOperationCompleted(eCollSvcOpEventDone);
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Delete Member Failure", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
            }
        }

        /// <summary>
        /// Get the members corresponding to the specified share
        /// </summary>
        /// <param name="objShare">Share whose members are to be retrieved</param>
        /// <returns>Returns the members of the specified share</returns>
        public LornenoShareMember[] GetMembers(LornenoShare objShare)
        {
            // A lost connection is published and then rethrown to the caller.
            try
            {
                return Convert.ToLornenoShareMemberArray(_CollSvcAgnt.GetMembers(Convert.ToWebLornenoShare(objShare)));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        public void BeginGetMembers(LornenoShare objShare)
        {
            try
            {
                _CollSvcAgnt.BeginGetMembers(Convert.ToWebLornenoShare(objShare),
                    new LornenoShareMemberCallbackDelegate(GetMembersCallback));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        /// <summary>
        /// The retrieved members are converted to client types and carried in the event arguments
        /// with the Get operation type.
        /// </summary>
        public void GetMembersCallback(Lorneno.Server.CollaborationService.LornenoShareMember[] arrWebMembers, AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                LornenoShareMember[] arrMembers = Convert.ToLornenoShareMemberArray(arrWebMembers);
                MemberOperationEventArgs eCollSvcOpEventDone = new MemberOperationEventArgs(CollSvcOpType.Get, arrMembers);
                // Indicate that we have completed the operation
                FireOnMemberOperationCompleted(eCollSvcOpEventDone);
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Members Retrieve Error", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
            }
        }

        /// <summary>
        /// Update the specified member from the specified share
        /// </summary>
        /// <param name="objShare">Share to which the member has to be updated</param>
        /// <param name="arrMembers">Members to be updated</param>
        /// <returns>Returns true if the operation is successful and false otherwise</returns>
        public bool UpdateShareMember(LornenoShare objShare, LornenoShareMember objModerator, LornenoShareMember[] arrMembers)
        {
            try
            {
                _CollSvcAgnt.UpdateShareMember(Convert.ToWebLornenoShare(objShare), 
                    Convert.ToWebLornenoShareMember(objModerator),
                    Convert.ToWebLornenoShareMemberArray(arrMembers));

                return true;
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
            return false;
        }

        /// <summary>
        /// A start-up connection failure is published and not rethrown. Completion arrives through
        /// UpdateShareMemberCallback.
        /// </summary>
        public void BeginUpdateShareMember(LornenoShare objShare, LornenoShareMember objModerator,
            LornenoShareMember[] arrMembers)
        {
            try
            {
                _CollSvcAgnt.BeginUpdateShareMember(Convert.ToWebLornenoShare(objShare), Convert.ToWebLornenoShareMember(objModerator),
                    Convert.ToWebLornenoShareMemberArray(arrMembers), new AsyncCallbackDelegate(UpdateShareMemberCallback));
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
        }

        public void UpdateShareMemberCallback(AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                MemberOperationEventArgs eCollSvcEvent = new MemberOperationEventArgs(CollSvcOpType.Update, null);
                // Indicate that we have completed the operation
                FireOnMemberOperationCompleted(eCollSvcEvent);
            }
            else
            {
                // This reuses the share update failure message, so subscribers cannot tell the two
                // failures apart by text alone.
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Share Updation failed", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
            }
        }

        #endregion

        #region Generic Operations

        /// <summary>
        /// Retrieve the members with whom the specified member has shares
        /// </summary>
        /// <param name="objMember">Member whose relationships are to be found</param>
        /// <param name="iAddressCount">Number of addresses to be retrieved</param>
        /// <returns>Array of share members</returns>
        public LornenoShareMember[] RetrieveAddresses(LornenoShareMember objMember, ShareType enShareType, int iAddressCount)
        {
            // iAddressCount is passed unchanged to the service, which decides how many addresses
            // to return.
            try
            {
                return Convert.ToLornenoShareMemberArray(_CollSvcAgnt.RetrieveAddresses(
                    Convert.ToWebLornenoShareMember(objMember), Convert.ToWebShareType(enShareType), iAddressCount));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        public void BeginRetrieveAddresses(LornenoShareMember objMember, ShareType
            enShareType, int iAddressCount)
        {
            try
            {
                _CollSvcAgnt.BeginRetrieveAddresses(Convert.ToWebLornenoShareMember(objMember),
                    Convert.ToWebShareType(enShareType), iAddressCount, new RetrieveAddressesCallbackDelegate(RetrieveAddressesCallback));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        /// <summary>
        /// The success event carries only the converted member array. A failure goes to the shared
        /// error event.
        /// </summary>
        public void RetrieveAddressesCallback(Lorneno.Server.CollaborationService.LornenoShareMember[] arrMembers, AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                // This raises AddressesRetrievalSuccess rather than a member operation event, so
                // only its own subscribers receive the result.
                FireOnAddressesRetrievalSuccess(Convert.ToLornenoShareMemberArray(arrMembers));
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Addresses Retrieval Error", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
            }
        }

        /// <summary>
        /// Retrieve the recent shared files which are shared with the specified member
        /// </summary>
        /// <param name="objMember">Member for whom recent shared files need to be retrieved</param>
        /// <param name="iMemberCount">Number of recent shared files to be retrieved</param>
        /// <returns>Array of recent shared files</returns>
        public LornenoFile[] RetrieveRecentShareFiles(LornenoShareMember objMember, ShareType enShareType, int iMemberCount)
        {
            // iMemberCount is forwarded unchanged as the number of recent files requested.
            try
            {
                return Convert.ToShareFileArray(_CollSvcAgnt.RetrieveRecentShareFiles(
                    Convert.ToWebLornenoShareMember(objMember), Convert.ToWebShareType(enShareType), iMemberCount));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        public void BeginRetrieveRecentShareFiles(LornenoShareMember objMember, ShareType enShareType, int iMemberCount)
        {
            try
            {
                _CollSvcAgnt.BeginRetrieveRecentShareFiles(Convert.ToWebLornenoShareMember(objMember),
                    Convert.ToWebShareType(enShareType), iMemberCount, new RetrieveRecentShareFilesCallbackDelegate(RetrieveRecentShareFilesCallback));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        /// <summary>
        /// The web file array is converted to client LornenoFile objects before
        /// ShareFilesRetrievalSuccess is raised.
        /// </summary>
        public void RetrieveRecentShareFilesCallback(Lorneno.Server.CollaborationService.LornenoFile[] arrWebLornenoFile,
            AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                FireOnShareFilesRetrievalSuccess(Convert.ToShareFileArray(arrWebLornenoFile));
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Retrieve Recent Share Files Failure",
                    ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
            }
        }

        #endregion

        #region Content Operations

        /// <summary>
        /// Add the specified contents to the specified share
        /// </summary>
        /// <param name="objShare">Share to which the contents are to be added</param>
        /// <param name="arrContents">Contents to be added</param>
        /// <returns>Returns true if the operation is successful and false otherwise</returns>
        public bool AddContent(LornenoShare objShare, LornenoShareContent[] arrContents, LornenoShareMember objMember)
        {
            // Argument order differs from the other content calls: the contents come before the
            // member.
            try
            {
                _CollSvcAgnt.AddContent(Convert.ToWebLornenoShare(objShare),
                    Convert.ToWebLornenoShareContentArray(arrContents), Convert.ToWebLornenoShareMember(objMember));
                return true;
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
            return false;
        }

        /// <summary>
        /// A start-up connection failure is published and not rethrown. Completion arrives through
        /// AddContentCallback.
        /// </summary>
        public void BeginAddContent(LornenoShare objShare, LornenoShareContent[] arrContents, LornenoShareMember objMember)
        {
            try
            {
                _CollSvcAgnt.BeginAddContent(Convert.ToWebLornenoShare(objShare),
                    Convert.ToWebLornenoShareContentArray(arrContents), Convert.ToWebLornenoShareMember(objMember),
                    new AsyncCallbackDelegate(AddContentCallback));
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
        }

        public void AddContentCallback(AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                ContentOperationEventArgs eCollSvcOpEventDone;
                eCollSvcOpEventDone = new ContentOperationEventArgs(CollSvcOpType.Add, null);

                // Indicate that we have completed the operation
                FireOnContentOperationCompleted(eCollSvcOpEventDone);
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Add Content Failure", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
            }
        }

        /// <summary>
        /// Delete the specified contents from te specified share
        /// </summary>
        /// <param name="objShare">Share from which the content has to be deleted</param>
        /// <param name="arrContents">Contents to be deleted</param>
        /// <returns>Returns true if the operation is successful and false otherwise</returns>
        public bool DeleteContent(LornenoShare objShare, LornenoShareMember objModerator, LornenoShareContent[] arrContents)
        {
            try
            {
                _CollSvcAgnt.DeleteContent(Convert.ToWebLornenoShare(objShare), Convert.ToWebLornenoShareMember(objModerator),
                    Convert.ToWebLornenoShareContentArray(arrContents));
                return true;
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
            return false;
        }

        public void BeginDeleteContent(LornenoShare objShare, LornenoShareMember objModerator,
            LornenoShareContent[] arrContents)
        {
            try
            {
                _CollSvcAgnt.BeginDeleteContent(Convert.ToWebLornenoShare(objShare),
                    Convert.ToWebLornenoShareMember(objModerator), Convert.ToWebLornenoShareContentArray(arrContents),
                    new AsyncCallbackDelegate(DeleteContentCallback));
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
        }

        /// <summary>
        /// Private, because it is only referenced as the delegate passed in BeginDeleteContent.
        /// </summary>
        private void DeleteContentCallback(AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                ContentOperationEventArgs eCollSvcOpEventDone;
                eCollSvcOpEventDone = new ContentOperationEventArgs(CollSvcOpType.Delete, null);

                // Indicate that we have completed the operation
                FireOnContentOperationCompleted(eCollSvcOpEventDone);
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Delete Content Failure", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
            }
        }

        /// <summary>
        /// Get the content corresponding to the specified share
        /// </summary>
        /// <param name="objShare">Share whose contents are to be retrieved</param>
        /// <returns>Returns the contents of the specified share</returns>
        public LornenoShareContent[] GetContents(LornenoShare objShare)
        {
            // A lost connection is published and then rethrown to the caller.
            try
            {
                return Convert.ToLornenoShareContentArray(_CollSvcAgnt.GetContents(Convert.ToWebLornenoShare(objShare)));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        public void BeginGetContents(LornenoShare objShare)
        {
            try
            {
                _CollSvcAgnt.BeginGetContents(Convert.ToWebLornenoShare(objShare),
                    new LornenoShareContentCallbackDelegate(GetContentsCallback));
            }
            catch (WebAccessException ex)
            {
                ConnectionManager.PublishServerDisconnection();
                throw ex;
            }
        }

        /// <summary>
        /// The retrieved contents are converted and sent as ContentOperationCompleted with the Get
        /// operation type.
        /// </summary>
        public void GetContentsCallback(Lorneno.Server.CollaborationService.LornenoShareContent[] arrWebContents, AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                ContentOperationEventArgs eCollSvcOpEventDone;
                LornenoShareContent[] arrShareContents = Convert.ToLornenoShareContentArray(arrWebContents);
                eCollSvcOpEventDone = new ContentOperationEventArgs(CollSvcOpType.Get, arrShareContents);
                // Indicate that we have completed the operation
                FireOnContentOperationCompleted(eCollSvcOpEventDone);
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Contents retrieval failure",
                    ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
            }
        }

        /// <summary>
        /// Update the specified contents on the specified share
        /// </summary>
        /// <param name="objShare">Share to which the contents are to be updated</param>
        /// <param name="arrContents">Contents to be updated</param>
        /// <returns>Returns true if the operation is successful and false otherwise</returns>
        public bool UpdateShareContent(LornenoShare objShare, LornenoShareMember objModerator, 
            LornenoShareContent[] arrContents)
        {
            // Returns false only after a WebAccessException, once the disconnection has been
            // published.
            try
            {
                _CollSvcAgnt.UpdateShareContent(Convert.ToWebLornenoShare(objShare),
                    Convert.ToWebLornenoShareMember(objModerator), Convert.ToWebLornenoShareContentArray(arrContents));

            return true;
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
        }
            return false;
        }

        public void BeginUpdateShareContent(LornenoShare objShare, LornenoShareMember objModerator,
            LornenoShareContent[] arrContents)
    {
            try
        {
                _CollSvcAgnt.BeginUpdateShareContent(Convert.ToWebLornenoShare(objShare),
                    Convert.ToWebLornenoShareMember(objModerator), Convert.ToWebLornenoShareContentArray(arrContents),
                    new AsyncCallbackDelegate(UpdateShareContentCallback));
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
        }

        public void UpdateShareContentCallback(AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                ContentOperationEventArgs eCollSvcOpEventDone;
                eCollSvcOpEventDone = new ContentOperationEventArgs(CollSvcOpType.Update, null);

                // Indicate that we have completed the operation
                FireOnContentOperationCompleted(eCollSvcOpEventDone);
            }
            else
            {
                // This reuses the share update failure message for content updates.
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Share Updation failed", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
            }
        }

        #endregion

        #region validity

        /// <summary>
        /// Changes the validity of the specified share
        /// </summary>
        /// <param name="objShare">Share whose validity needs to be changed</param>
        /// <param name="iTimePeriod">New validity period of the share</param>
        /// <returns></returns>
        public bool ChangeValidity(LornenoShare objShare, int iTimePeriod)
        {
            // iTimePeriod is passed to the service unchanged, so its unit is whatever the service
            // defines.
            try
            {
                _CollSvcAgnt.ChangeValidity(Convert.ToWebLornenoShare(objShare), iTimePeriod);
                return true;
    }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
            }
            return false;
        }

        /// <summary>
        /// Completion raises ValidityChangedSuccess, which carries no data, or the shared error
        /// event.
        /// </summary>
        public void BeginChangeValidity(LornenoShare objShare, int iTimePeriod)
        {
            try
            {
                _CollSvcAgnt.BeginChangeValidity(Convert.ToWebLornenoShare(objShare), iTimePeriod,
                    new AsyncCallbackDelegate(ChangeValidityCallback));
            }
            catch (WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
    }
        }

        /// <summary>
        /// Success is reported without any event arguments. Subscribers learn only that the change
        /// succeeded.
        /// </summary>
        public void ChangeValidityCallback(AsyncResult ar)
        {
            if (ar.OperationState == AsyncOpState.Completed)
            {
                FireOnValidityChangedSuccess();
            }
            else
            {
                CollSvcErrorEventArgs eCollSvcError = new CollSvcErrorEventArgs("Validity Change Error", ar.Exception);
                FireOnCollaborationServiceError(eCollSvcError);
            }
        }
        
        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// fire the on collaboration service operation completed event
        /// </summary>
        /// <param name="e"></param>
        private void FireOnShareOperationCompleted(ShareOperationEventArgs e)
        {
            // The single event argument is wrapped by the params array, so the handler receives
            // exactly one parameter.
            ProcessDelegate(ShareOperationCompleted, e);
        }

        /// <summary>
        /// fire the on member operation completed event
        /// </summary>
        /// <param name="e"></param>
        private void FireOnMemberOperationCompleted(MemberOperationEventArgs e)
        {
            ProcessDelegate(MemberOperationCompleted, e);
        }

        /// <summary>
        /// fire the on content operation completed event
        /// </summary>
        /// <param name="e"></param>
        private void FireOnContentOperationCompleted(ContentOperationEventArgs e)
        {
            ProcessDelegate(ContentOperationCompleted, e);
        }

        /// <summary>
        /// fire the on collaboration service error event
        /// </summary>
        /// <param name="e"></param>
        private void FireOnCollaborationServiceError(CollSvcErrorEventArgs e)
        {
            ProcessDelegate(OnCollaborationServiceError, e);
        }

        /// <summary>
        /// Fires the event on addresses retrieval success
        /// </summary>
        /// <param name="arrMembers"></param>
        private void FireOnAddressesRetrievalSuccess(LornenoShareMember[] arrMembers)
        {
            // The member array is wrapped in an explicit object[] on purpose. Array covariance
            // would otherwise let the LornenoShareMember[] bind directly to the params object[]
            // parameter. Each member would then become a separate argument, and DynamicInvoke
            // would reject the call for a one-parameter handler. For example, three members would
            // arrive as three arguments instead of one array.
            ProcessDelegate(AddressesRetrievalSuccess, new object[] { arrMembers });
        }

        /// <summary>
        /// Fires the event on share files retrieval success
        /// </summary>
        /// <param name="arrLornenoFiles"></param>
        private void FireOnShareFilesRetrievalSuccess(LornenoFile[] arrLornenoFiles)
        {
            // The file array is wrapped for the same reason as the addresses event, so the handler
            // receives the whole array as its single argument.
            ProcessDelegate(ShareFilesRetrievalSuccess, new object[] { arrLornenoFiles });
        }

        /// <summary>
        /// Fires the event on Validity change success
        /// </summary>
        private void FireOnValidityChangedSuccess()
        {
            // A null argument array is passed because the handler takes no parameters, and
            // DynamicInvoke accepts null for a parameterless delegate.
            ProcessDelegate(ValidityChangedSuccess, null);
        }

        /// <summary>
        /// Splits a multicast event into its individual subscribers, so each one can be marshalled
        /// to its own thread. With no subscribers the event field is null, and nothing is raised.
        /// </summary>
        private void ProcessDelegate(System.Delegate dlg, params object[] args)
        {
            if (dlg != null)
            {
                // Taking the invocation list once means a handler added or removed during dispatch
                // does not change this round of calls.
                Delegate[] eventDelegates = dlg.GetInvocationList();
                foreach (Delegate handler in eventDelegates)
                {
                    InvokeDelegate(handler, args);
                }
            }
        }

        /// <summary>
        /// Runs one handler on the thread that owns its target. A Windows Forms control or form
        /// implements ISynchronizeInvoke, so its handler runs on the user-interface thread even
        /// though the service callback arrives on another thread.
        /// </summary>
        private void InvokeDelegate(Delegate dlg, object[] args)
        {
            if (dlg.Target is System.ComponentModel.ISynchronizeInvoke)
            {
                System.ComponentModel.ISynchronizeInvoke syncer = (System.ComponentModel.ISynchronizeInvoke)dlg.Target;
                if (syncer.InvokeRequired)
                {
                    // Invoke blocks the callback thread until the user-interface thread has
                    // finished the handler. Arguments therefore stay valid during the call, but a
                    // user-interface thread that is waiting on this thread would deadlock.
                    syncer.Invoke(dlg, args);
                }
                else
                {
                    dlg.DynamicInvoke(args);
                }
            }
            else
            {
                // A handler whose target is not a synchronizing object, including a static handler
                // with a null target, runs directly on the thread that raised the callback.
                dlg.DynamicInvoke(args);
            }
        }

        #endregion
    }
}
