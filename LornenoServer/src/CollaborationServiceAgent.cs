/*
 * Wraps a generated collaboration web-service proxy so the server can add, delete, update and
 * query shares, their members and their contents, and can also fetch recent addresses and recent
 * files and change a share's validity. The constructor sets the proxy's URL and HTTP proxy, then
 * builds a WS-Addressing destination whose returning address is decrypted from configuration.
 * Before each service call, every public method overwrites the moderator or member ID on the
 * objects it is given with the member ID passed to the constructor, so an agent always acts as
 * that one member. Blocking calls convert failures through ExceptionHelper and rethrow them.
 * Begin-style calls pass the caller's delegate to the proxy as async state, and a matching private
 * callback ends the call and reports through the base class's InvokeAutoCallback.
 */
using System;
using System.Configuration;
using Microsoft.Web.Services2.Addressing;
using Lorneno.Client.Base;
using Lorneno.Common;
using Lorneno.Server.CollaborationService;
using LornenoShare = Lorneno.Server.CollaborationService.LornenoShare;
using LornenoShareMember = Lorneno.Server.CollaborationService.LornenoShareMember;
using LornenoShareContent = Lorneno.Server.CollaborationService.LornenoShareContent;
using LornenoFile = Lorneno.Server.CollaborationService.LornenoFile;
using ShareType = Lorneno.Server.CollaborationService.ShareType;

namespace Lorneno.Server
{
	/// <summary>
	/// Holds one proxy and one member ID for its whole lifetime. Every request reads that ID, so
	/// each instance speaks for a single member.
	/// </summary>
	public class CollaborationServiceAgent : AutoCallbackServiceAgent, IDisposable
	{
		/// <summary>
		/// Generated web-service proxy. It is created once in the constructor, shared by every
		/// call, and released by Dispose.
		/// </summary>
		private CollaborationService.CollaborationService _proxy;
		/// <summary>
		/// Member ID stamped into outgoing objects. The constructor does not check it for null or
		/// empty.
		/// </summary>
		private string _strMemberID;
		public CollaborationServiceAgent(String url, string strMemberID, ConfigProxyInformation objConfigProxyInformation)
		{
			// Null and empty URLs are rejected here with ServiceAgentInitException, so they never
			// reach the proxy or the new Uri(url) call further down.
			if(url == null || url == String.Empty)
			{
				throw new   ServiceAgentInitException("URL cannot be null.");
			}
			
			// Proxy settings are read unconditionally below, so a null settings object is refused
			// here.
			if(objConfigProxyInformation == null)
			{
				throw new   ServiceAgentInitException("WebConnection object cannot be null");
			}

			_strMemberID = strMemberID;
						
			_proxy = new CollaborationService.CollaborationService();
			_proxy.Url = url;

			//setting the proxy settings
			if(objConfigProxyInformation.ProxyMode)
			{
				// Explicit proxy mode. The port comes in as a string, so a non-numeric ServerPort
				// makes int.Parse throw FormatException and construction fails.
				System.Net.WebProxy objProxyServer = new System.Net.WebProxy(objConfigProxyInformation.ProxyServerName, 
					int.Parse(objConfigProxyInformation.ServerPort) );

				// When a proxy user name is set, credentials are built from that user name, the
				// password and the domain. Otherwise the process's default credentials are sent to
				// the proxy.
				if(objConfigProxyInformation.ProxyUserName != string.Empty)
				{
					System.Net.NetworkCredential objNetCredentials = new System.Net.NetworkCredential(
						objConfigProxyInformation.ProxyUserName,  
						objConfigProxyInformation.ProxyPassword,
						objConfigProxyInformation.DomainName);

					objProxyServer.Credentials =	objNetCredentials;
				}
				else
				{
					objProxyServer.Credentials = System.Net.CredentialCache.DefaultCredentials;
				}

				_proxy.Proxy = objProxyServer;

			}
			else
			{
				// Without proxy mode, the system's default proxy settings are used, and the
				// default credentials are attached to them.
				_proxy.Proxy = System.Net.WebProxy.GetDefaultProxy();
				_proxy.Proxy.Credentials	= System.Net.CredentialCache.DefaultCredentials;
			}


			//Setting the returning address 
			string strAddress = ConfigurationSettings.AppSettings["CollaborationServiceReturningAddress"];
			// The returning address is stored encrypted in the
			// CollaborationServiceReturningAddress app setting. It is decrypted with the general
			// crypto settings before it is used.
			CryptoSettingsGenerator objCryptoGenerator = new CryptoSettingsGenerator();
			CryptoSettings objCryptoSettings = objCryptoGenerator.GetGeneralCryptoSettings();
			string strActualAddress = RijndaelCryptoHelper.Decrypt(strAddress,objCryptoSettings);
			// The destination pairs the service URL with the decrypted returning address. new Uri
			// throws UriFormatException if either string is not a valid URI, which aborts
			// construction.
			_proxy.Destination = new EndpointReference(new Uri(url),new Uri(strActualAddress));
		}

		#region Share methods interface

		/// <summary>
		/// Before sending, both the share's ModeratorID and the moderator object's member ID are
		/// replaced with this agent's member ID, so any value the caller set there is ignored.
		/// arrMember and arrContent are passed through as given.
		/// </summary>
		public void AddShare (LornenoShare objShare, LornenoShareMember objModerator, LornenoShareMember[] arrMember, LornenoShareContent[] arrContent)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				_proxy.AddShare(objShare, objModerator, arrMember, arrContent);
			}
			catch (Exception ex)
			{
				// Any failure, including a NullReferenceException from a null objShare or
				// objModerator, goes through ExceptionHelper.GetRelevantException, and its result
				// is what the caller sees thrown.
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// The ID stamping happens at once on the calling thread. Then dlg is handed to the proxy
		/// as the async state, so AddShareCallback can get it back. Only failures raised while
		/// starting the call come out of this method; failures during the call arrive through dlg.
		/// </summary>
		public IAsyncResult BeginAddShare (LornenoShare objShare, LornenoShareMember objModerator, LornenoShareMember[] arrMember, LornenoShareContent[] arrContent, Delegate dlg)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginAddShare(objShare,objModerator,arrMember,arrContent, new AsyncCallback(AddShareCallback), dlg);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Runs when the proxy call finishes. EndAddShare is called first because that is where a
		/// server or transport error surfaces. On success the delegate gets a Completed AsyncResult
		/// with no payload.
		/// </summary>
		private void AddShareCallback(IAsyncResult ar )
		{
			try
			{
				_proxy.EndAddShare(ar);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, new AsyncResult (AsyncOpState.Completed, null));
			}
			catch(Exception ex)
			{
				// The error is published and then passed to the caller's delegate as an
				// AsyncResult instead of being rethrown. The caller therefore learns of a failure
				// through the same delegate that reports success.
				ExceptionPublisher.Publish(ex);
                AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, res);
			}	
		}

		/// <summary>
		/// Same stamping as AddShare. Apart from its ModeratorID, the share sent for deletion is
		/// exactly as the caller built it.
		/// </summary>
		public void DeleteShare (LornenoShare objShare, LornenoShareMember objModerator)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				_proxy.DeleteShare(objShare,objModerator);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		public IAsyncResult BeginDeleteShare (LornenoShare objShare, LornenoShareMember objModerator, Delegate dlg)
		{
			try
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginDeleteShare(objShare,objModerator,new AsyncCallback (DeleteShareCallback), dlg);
			}
			catch(Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// Same completion pattern as AddShareCallback. The delegate is read from AsyncState only
		/// after EndDeleteShare returns, which is why the catch block reads it again.
		/// </summary>
		private void DeleteShareCallback (IAsyncResult ar)
		{
			try
			{
				_proxy.EndDeleteShare(ar);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, new AsyncResult (AsyncOpState.Completed, null));
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, res);
			}
		}

		/// <summary>
		/// Only the member object is stamped. enShareType is passed unchanged and selects which
		/// kind of shares the service returns.
		/// </summary>
		public LornenoShare[] GetShares (LornenoShareMember objMember, ShareType enShareType)
		{
			try 
			{
				objMember.LornenoShareMemberID = _strMemberID;
				return _proxy.GetShares(objMember, enShareType);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Takes the typed LornenoSharesCallbackDelegate so that GetSharesCallback can cast the
		/// async state back to it.
		/// </summary>
		public IAsyncResult BeginGetShares (LornenoShareMember objMember, ShareType enShareType, LornenoSharesCallbackDelegate dlg)
		{
			try 
			{
				objMember.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginGetShares(objMember, enShareType, new AsyncCallback(GetSharesCallback), dlg);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Calls that return data invoke the delegate with a two-element argument array: the
		/// returned shares, then the AsyncResult. On failure the first element is null, so handlers
		/// must check the AsyncResult before using the array.
		/// </summary>
		private void GetSharesCallback (IAsyncResult ar)
		{
			try 
			{
				LornenoShare[] arrShares =  _proxy.EndGetShares(ar);

				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback((LornenoSharesCallbackDelegate)callback, new Object[] {arrShares, new AsyncResult(AsyncOpState.Completed, null)});				
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				// The cast in the catch block is repeated. If the state is not a
				// LornenoSharesCallbackDelegate, this throws out of the callback with no further
				// handling.
				InvokeAutoCallback((LornenoSharesCallbackDelegate) ar.AsyncState, new Object[]{null, res});
			}
		}
		/// <summary>
		/// The moderator is stamped before the share here, the reverse of the other methods. Both
		/// fields are set before the call either way.
		/// </summary>
		public void UpdateShare (LornenoShare objShare,LornenoShareMember objModerator)
		{
			try 
			{
				objModerator.LornenoShareMemberID = _strMemberID;
				objShare.ModeratorID = _strMemberID;
				_proxy.UpdateShare(objShare, objModerator);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		public IAsyncResult BeginUpdateShare (LornenoShare objShare,LornenoShareMember objModerator, Delegate dlg)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginUpdateShare(objShare, objModerator, new AsyncCallback(UpdateShareCallback), dlg);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Same completion pattern. A failure reaches the delegate as the result of
		/// ExceptionHelper.GetRelevantAsyncResult.
		/// </summary>
		private void UpdateShareCallback (IAsyncResult ar)
		{
			try
			{
				_proxy.EndUpdateShare(ar);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, new AsyncResult (AsyncOpState.Completed, null));
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, res);
			}
		}


		#endregion


		#region Members methods interface
		/// <summary>
		/// arrMembers is sent unchanged. Only the share's moderator field and the moderator object
		/// carry this agent's ID, so members are always added with this agent as moderator.
		/// </summary>
		public void AddMember(LornenoShare objShare, LornenoShareMember objModerator, LornenoShareMember[] arrMembers)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				_proxy.AddMember(objShare, objModerator, arrMembers);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		public IAsyncResult BeginAddMember(LornenoShare objShare, LornenoShareMember objModerator,  LornenoShareMember[] arrMembers, Delegate dlg)
		{
			try
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginAddMember(objShare, objModerator, arrMembers, new AsyncCallback(AddMemberCallback), dlg);
			}
			catch(Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Same completion pattern as the other calls that return no data: Completed with no
		/// payload on success, and a published error on failure.
		/// </summary>
		private void AddMemberCallback (IAsyncResult ar)
		{
			try
			{
				_proxy.EndAddMember(ar);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, new AsyncResult (AsyncOpState.Completed, null));
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, res);
			}
		}

		/// <summary>
		/// Unlike the other blocking methods, this one publishes the exception before converting
		/// and rethrowing it. A failure is therefore logged here and also reported to the caller.
		/// </summary>
		public void DeleteMember(LornenoShare objShare,LornenoShareMember objModerator, LornenoShareMember[] arrMembers)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				_proxy.DeleteMember(objShare, objModerator, arrMembers);
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// Failures while starting the call are also published before they are rethrown. Failures
		/// after the call has started are published in DeleteMemberCallback.
		/// </summary>
		public IAsyncResult BeginDeleteMember(LornenoShare objShare,LornenoShareMember objModerator,  LornenoShareMember[] arrMembers, Delegate dlg)
		{
			try
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginDeleteMember(objShare, objModerator, arrMembers, new AsyncCallback(DeleteMemberCallback), dlg);
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		private void DeleteMemberCallback (IAsyncResult ar)
		{
			try
			{
				_proxy.EndDeleteMember(ar);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, new AsyncResult (AsyncOpState.Completed, null));
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, res);
			}
		}

		/// <summary>
		/// There is no member argument, so only the share's ModeratorID is stamped. The proxy
		/// operation behind this method is GetShareMembers.
		/// </summary>
		public LornenoShareMember[] GetMembers (LornenoShare objShare)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				return _proxy.GetShareMembers(objShare);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Takes LornenoShareMemberCallbackDelegate so that GetMembersCallback can cast the state
		/// back to that type.
		/// </summary>
		public IAsyncResult BeginGetMembers (LornenoShare objShare, LornenoShareMemberCallbackDelegate dlg)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				return _proxy.BeginGetShareMembers(objShare, new AsyncCallback(GetMembersCallback), dlg);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Delivers {members, AsyncResult} on success and {null, error result} on failure.
		/// </summary>
		private void GetMembersCallback (IAsyncResult ar)
		{
			try 
			{
				LornenoShareMember[] arrMembers =  _proxy.EndGetShareMembers(ar);

				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback((LornenoShareMemberCallbackDelegate)callback, new Object[] {arrMembers,new AsyncResult(AsyncOpState.Completed, null)});				
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				InvokeAutoCallback((LornenoShareMemberCallbackDelegate) ar.AsyncState, new Object[]{null, res});
			}
		}
		/// <summary>
		/// Same stamping rule as AddMember. The member records in arrMembers are sent as given.
		/// </summary>
		public void UpdateShareMember(LornenoShare objShare,LornenoShareMember objModerator, LornenoShareMember[] arrMembers)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				_proxy.UpdateShareMember(objShare, objModerator, arrMembers);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		public IAsyncResult BeginUpdateShareMember(LornenoShare objShare,LornenoShareMember objModerator, LornenoShareMember[] arrMembers, Delegate dlg)
		{
			try
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginUpdateShareMember(objShare, objModerator, arrMembers,new AsyncCallback(UpdateShareMemberCallback), dlg);
			}
			catch(Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Same completion pattern as UpdateShareCallback.
		/// </summary>
		private void UpdateShareMemberCallback (IAsyncResult ar)
		{
			try
			{
				_proxy.EndUpdateShareMember(ar);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, new AsyncResult (AsyncOpState.Completed, null));
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, res);
			}
		}
		#endregion

		#region Content methods interface
		/// <summary>
		/// Both the share's moderator ID and objMember's ID are stamped with this agent's member ID.
		/// </summary>
		public void AddContent(LornenoShare objShare, LornenoShareContent[] arrContents, LornenoShareMember objMember)
		{
			// The parameter order here is share, contents, then member. DeleteContent and
			// UpdateShareContent put the moderator before the contents.
			try 
			{
				objShare.ModeratorID = _strMemberID;
				objMember.LornenoShareMemberID = _strMemberID;
				_proxy.AddContent(objShare, arrContents, objMember);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// Follows the same contents-then-member order as AddContent.
		/// </summary>
		public IAsyncResult BeginAddContent(LornenoShare objShare, LornenoShareContent[] arrContents,LornenoShareMember objMember, Delegate dlg)
		{
			try
			{
				objShare.ModeratorID = _strMemberID;
				// The asynchronous form also stamps objMember with the agent's member ID, as the
				// blocking form does.
				objMember.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginAddContent(objShare, arrContents, objMember, new AsyncCallback(AddContentCallback), dlg);
			}
			catch(Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		private void AddContentCallback (IAsyncResult ar)
		{
			try
			{
				_proxy.EndAddContent(ar);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, new AsyncResult (AsyncOpState.Completed, null));
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, res);
			}
		}

		/// <summary>
		/// Here the moderator comes before the contents, the reverse of AddContent.
		/// </summary>
		public void DeleteContent(LornenoShare objShare,LornenoShareMember objModerator, LornenoShareContent[] arrContents)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				_proxy.DeleteContent(objShare, objModerator, arrContents);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		public IAsyncResult BeginDeleteContent(LornenoShare objShare,LornenoShareMember objModerator,  LornenoShareContent[] arrContents, Delegate dlg)
		{
			try
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginDeleteContent(objShare, objModerator, arrContents, new AsyncCallback(DeleteContentCallback), dlg);
			}
			catch(Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Same completion pattern as the other calls that return no data.
		/// </summary>
		private void DeleteContentCallback (IAsyncResult ar)
		{
			try
			{
				_proxy.EndDeleteContent(ar);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, new AsyncResult (AsyncOpState.Completed, null));
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, res);
			}
		}
		
		/// <summary>
		/// Queries by member and share type rather than by one share. Only the member object is
		/// stamped.
		/// </summary>
		public LornenoShareContent[] GetAllContents (LornenoShareMember objModerator, ShareType enShareType)
		{
			try 
			{
				objModerator.LornenoShareMemberID = _strMemberID;
				return _proxy.GetAllContents(objModerator, enShareType);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// The typed delegate lets GetAllContentsCallback cast the state and pass it the contents
		/// array.
		/// </summary>
		public IAsyncResult BeginGetAllContents (LornenoShareMember objModerator, ShareType enShareType,LornenoShareContentCallbackDelegate dlg)
		{
			try 
			{
				objModerator.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginGetAllContents(objModerator,enShareType, new AsyncCallback(GetAllContentsCallback), dlg);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Delivers {contents, AsyncResult}, with null contents on failure.
		/// </summary>
		private void GetAllContentsCallback (IAsyncResult ar)
		{
			try 
			{
				LornenoShareContent[] arrContents =  _proxy.EndGetAllContents(ar);

				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback((LornenoShareContentCallbackDelegate)callback, new Object[] {arrContents,new AsyncResult(AsyncOpState.Completed, null)});				
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				InvokeAutoCallback((LornenoShareContentCallbackDelegate) ar.AsyncState, new Object[]{null, res});
			}
		}


		/// <summary>
		/// Reads the contents of one share through GetShareContents. The share's ModeratorID is
		/// stamped, so the query is made as this agent's member.
		/// </summary>
		public LornenoShareContent[] GetContents (LornenoShare objShare)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				return _proxy.GetShareContents(objShare);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginGetContents (LornenoShare objShare, LornenoShareContentCallbackDelegate dlg)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				return _proxy.BeginGetShareContents(objShare, new AsyncCallback(GetContentsCallback), dlg);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Same two-element argument array as GetAllContentsCallback.
		/// </summary>
		private void GetContentsCallback (IAsyncResult ar)
		{
			try 
			{
				LornenoShareContent[] arrContents =  _proxy.EndGetShareContents(ar);

				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback((LornenoShareContentCallbackDelegate)callback, new Object[] {arrContents,new AsyncResult(AsyncOpState.Completed, null)});				
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				InvokeAutoCallback((LornenoShareContentCallbackDelegate) ar.AsyncState, new Object[]{null, res});
			}
		}
		/// <summary>
		/// Same stamping rule as DeleteContent. The content records are sent as given.
		/// </summary>
		public void UpdateShareContent(LornenoShare objShare,LornenoShareMember objModerator,  LornenoShareContent[] arrContents)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				_proxy.UpdateShareContent(objShare, objModerator, arrContents);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		public IAsyncResult BeginUpdateShareContent(LornenoShare objShare,LornenoShareMember objModerator, LornenoShareContent[] arrContents, Delegate dlg)
		{
			try
			{
				objShare.ModeratorID = _strMemberID;
				objModerator.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginUpdateShareContent(objShare, objModerator, arrContents,new AsyncCallback(UpdateShareContentsCallback), dlg);
			}
			catch(Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		private void UpdateShareContentsCallback (IAsyncResult ar)
		{
			try
			{
				_proxy.EndUpdateShareContent(ar);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, new AsyncResult (AsyncOpState.Completed, null));
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				// Unlike the other callbacks, this one builds the error AsyncResult directly in
				// the Error state around the exception as caught. It does not go through
				// ExceptionHelper.GetRelevantAsyncResult.
				AsyncResult res =  new AsyncResult(AsyncOpState.Error, ex);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, res);
			}
		}
		#endregion

		#region other method calls (used by the service agent)
		/// <summary>
		/// Wraps the proxy's RetrieveRecentAddresses. iAddressCount is forwarded with no range
		/// check, so how zero or negative counts are handled is up to the service.
		/// </summary>
		public LornenoShareMember[] RetrieveAddresses(LornenoShareMember objMember, ShareType enShareType, int iAddressCount)
		{
			try
			{
				objMember.LornenoShareMemberID = _strMemberID;
				return _proxy.RetrieveRecentAddresses(objMember, enShareType, iAddressCount);
			}
			catch(Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// The caller-facing name differs from the proxy operation, which is the Begin/End pair for
		/// RetrieveRecentAddresses.
		/// </summary>
		public IAsyncResult BeginRetrieveAddresses(LornenoShareMember objMember, ShareType enShareType,int iAddressCount, RetrieveAddressesCallbackDelegate dlg)
		{
			try
			{
				objMember.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginRetrieveRecentAddresses(objMember, enShareType, iAddressCount,new AsyncCallback (RetrieveAddressesCallback),dlg);
			}
			catch(Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// Delivers {addresses, AsyncResult}. The addresses are the LornenoShareMember array the
		/// service returned, or null on failure.
		/// </summary>
		private void RetrieveAddressesCallback(IAsyncResult ar)
		{
			try
			{
				LornenoShareMember[] objMember = _proxy.EndRetrieveRecentAddresses(ar);
				Delegate callback = (RetrieveAddressesCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(callback, new Object[] {objMember, new AsyncResult (AsyncOpState.Completed, null)});
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate callback = (RetrieveAddressesCallbackDelegate) ar.AsyncState;
				InvokeAutoCallback(callback, new Object[]{null, res});
			}
		}

		/// <summary>
		/// iMemberCount is forwarded unchecked as the count argument of RetrieveRecentShareFiles.
		/// The result is an array of LornenoFile, not share contents.
		/// </summary>
		public LornenoFile[] RetrieveRecentShareFiles(LornenoShareMember objMember, ShareType enShareType, int iMemberCount)
		{
			try
			{
				objMember.LornenoShareMemberID = _strMemberID;
				return _proxy.RetrieveRecentShareFiles(objMember, enShareType, iMemberCount);
			}
			catch(Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		public IAsyncResult BeginRetrieveRecentShareFiles(LornenoShareMember objMember, ShareType enShareType,int iMemberCount,RetrieveRecentShareFilesCallbackDelegate dlg)
		{
			try
			{
				objMember.LornenoShareMemberID = _strMemberID;
				return _proxy.BeginRetrieveRecentShareFiles(objMember, enShareType, iMemberCount, new AsyncCallback (RetrieveRecentShareFilesCallback),dlg);
			}
			catch(Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// Same two-element pattern as the other callbacks that return data, with the file array or
		/// null first.
		/// </summary>
		private void RetrieveRecentShareFilesCallback(IAsyncResult ar)
		{
			try
			{
				LornenoFile[] objFiles = _proxy.EndRetrieveRecentShareFiles(ar);
				Delegate callback = (RetrieveRecentShareFilesCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(callback, new Object[] {objFiles, new AsyncResult (AsyncOpState.Completed, null)});
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate callback = (RetrieveRecentShareFilesCallbackDelegate) ar.AsyncState;
				InvokeAutoCallback(callback, new Object[]{null, res});
			}
		}
		/// <summary>
		/// Only ModeratorID is stamped. iTimePeriod is forwarded unchanged, with no range check.
		/// </summary>
		public void ChangeValidity(LornenoShare objShare, int iTimePeriod)
		{
			try 
			{
				objShare.ModeratorID = _strMemberID;
				_proxy.ChangeValidity(objShare, iTimePeriod);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		public IAsyncResult BeginChangeValidity(LornenoShare objShare, int iTimePeriod, Delegate dlg)
		{
			try
			{
				objShare.ModeratorID = _strMemberID;
				return _proxy.BeginChangeValidity(objShare, iTimePeriod, new AsyncCallback(ChangeValidityCallback), dlg);
			}
			catch(Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		/// <summary>
		/// Same completion pattern as the other calls that return no data.
		/// </summary>
		private void ChangeValidityCallback (IAsyncResult ar)
		{
			try
			{
				_proxy.EndChangeValidity(ar);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, new AsyncResult (AsyncOpState.Completed, null));
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate callback = (Delegate) ar.AsyncState;
				InvokeAutoCallback(callback, res);
			}
		}
		#endregion

		/// <summary>
		/// used to close the proxy
		/// </summary>
		public void Dispose()
		{
			// Releases the shared proxy. Every method goes through _proxy, so the agent must not
			// be used after this call.
			_proxy.Dispose();
		}

		private static System.Resources.ResourceManager	resourceManager = new System.Resources.ResourceManager("Lorneno.Server.NewExceptions", System.Reflection.Assembly.GetExecutingAssembly());
	}
}
