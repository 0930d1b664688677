using System;
using System.Configuration;
using System.Web.Services.Protocols;
using System.Net;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Addressing;
using System.Resources;
using System.Reflection;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Utility.Compression;

namespace Lorneno.Server
{
	/// <summary>
	/// Wraps the generated content management proxy. Each operation comes as a synchronous method
	/// and as a Begin method. Synchronous methods rethrow whatever
	/// ExceptionHelper.GetRelevantException maps from the original error. Begin methods pass the
	/// caller's delegate as AsyncState, and the matching private callback casts it back and reports
	/// either Completed or the mapped failure. Every method shares the single proxy, along with its
	/// request and response SOAP contexts.
	/// </summary>
	public class ContentManagementServiceAgent : AutoCallbackServiceAgent, IDisposable
	{
		static private ResourceManager resourceManager = new ResourceManager("Lorneno.Server.NewExceptions", Assembly.GetExecutingAssembly());
		private Lorneno.Server.ContentManagementService.CntntMgmtSrv _proxy;
		private string  _strMemberID = string.Empty;

		public ContentManagementServiceAgent(string url, string strMemberID, ConfigProxyInformation objConfigProxyInformation)
		{
			// Kept so every outgoing file, member and device can be stamped with this member.
			_strMemberID = strMemberID;
			if (url == null || url == string.Empty)
			{
				throw new ServiceAgentInitException("URL cannot be null.");
			}
			if (objConfigProxyInformation == null)
			{
				throw new ServiceAgentInitException("WebConnection object cannot be null");
			}
			_proxy = new Lorneno.Server.ContentManagementService.CntntMgmtSrv();
			_proxy.Url = url;
			if (objConfigProxyInformation.ProxyMode)
			{
				// int.Parse throws on an empty or non-numeric ServerPort. That exception leaves
				// the constructor as it is, not as a ServiceAgentInitException.
				WebProxy proxy = new WebProxy(objConfigProxyInformation.ProxyServerName, int.Parse(objConfigProxyInformation.ServerPort));
				// Only an exact empty string selects the process's default credentials. Any other
				// value, null included, builds explicit credentials from the user name, password
				// and domain.
				if (objConfigProxyInformation.ProxyUserName != string.Empty)
				{
					NetworkCredential networkCredential = new NetworkCredential(objConfigProxyInformation.ProxyUserName, objConfigProxyInformation.ProxyPassword, objConfigProxyInformation.DomainName);
					proxy.Credentials = networkCredential;
				}
				else
				{
					proxy.Credentials = CredentialCache.DefaultCredentials;
				}
				_proxy.Proxy = proxy;
			}
			else
			{
				// Without proxy mode the system default proxy is used, authenticated as the
				// current process user.
				_proxy.Proxy = WebProxy.GetDefaultProxy();
				_proxy.Proxy.Credentials = CredentialCache.DefaultCredentials;
			}

			// The app setting holds an encrypted value. It is only usable after decryption with
			// the general crypto settings on the next lines.
			string serverReturningAddress = ConfigurationSettings.AppSettings["ContentManagementServiceReturningAddress"];
			
			CryptoSettingsGenerator cryptoSettingsGenerator = new CryptoSettingsGenerator();
			CryptoSettings generalCryptoSettings = cryptoSettingsGenerator.GetGeneralCryptoSettings();
			string returningAddress = RijndaelCryptoHelper.Decrypt(serverReturningAddress, generalCryptoSettings);
			// The service url is the first Uri and the decrypted setting is the second. new Uri
			// throws UriFormatException if the decrypted text is not an absolute URI, and nothing
			// catches it in the constructor.
			_proxy.Destination = new EndpointReference(new Uri(url), new Uri(returningAddress));
		}

		public Lorneno.Server.ContentManagementService.LornenoFile ContentLorneno(Lorneno.Server.ContentManagementService.LornenoFile objAF, Lorneno.Server.ContentManagementService.Content objContent, byte[] data)
		{
			try
			{
				// This overwrites MemberID on the caller's own object. Whatever the caller set is
				// replaced by the member this agent was built for.
				objAF.MemberID = _strMemberID;
				SoapContext requestSoapContext = _proxy.RequestSoapContext;
				// The attachment goes onto the proxy's request context before the call that sends
				// it. Its id is LornenoFileID and its type is objAF.Type as text, so both must be
				// set on objAF before calling.
				DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
				return _proxy.LornenoContent(objAF, objContent);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginContentLorneno(Lorneno.Server.ContentManagementService.LornenoFile objAF, Lorneno.Server.ContentManagementService.Content objContent, byte[] data, LornenoCallbackDelegate dlg)
		{
			objAF.MemberID = _strMemberID;
			SoapContext requestSoapContext = _proxy.RequestSoapContext;
			DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
			return _proxy.BeginLornenoContent(objAF, objContent, new AsyncCallback(LornenoContentCallback), dlg);
		}

		/// <summary>
		/// Everything, including the caller's delegate, runs inside the try. If the delegate throws
		/// while handling success, the catch calls it again with a failure result, so delegates
		/// must not throw. objAF stays null when EndLornenoContent fails.
		/// </summary>
		private void LornenoContentCallback(IAsyncResult ar)
		{
			Lorneno.Server.ContentManagementService.LornenoFile objAF = null;
			LornenoCallbackDelegate dlg;
			AsyncResult res;
			try
			{
				objAF = _proxy.EndLornenoContent(ar);
				dlg = (LornenoCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, objAF, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				res = ExceptionHelper.GetRelevantAsyncResult(ex);
				InvokeAutoCallback((LornenoCallbackDelegate)ar.AsyncState, objAF, res);
			}
		}

		public Lorneno.Server.ContentManagementService.LornenoFile StartContentArbussing(Lorneno.Server.ContentManagementService.LornenoFile objAF, byte[] data)
		{
			try
			{
				objAF.MemberID = _strMemberID;
				SoapContext requestSoapContext = _proxy.RequestSoapContext;
				DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
				return _proxy.StartContentArbussing(objAF);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginStartContentArbussing(Lorneno.Server.ContentManagementService.LornenoFile objAF, byte[] data, LornenoCallbackDelegate dlg)
		{
			objAF.MemberID = _strMemberID;
			SoapContext requestSoapContext = _proxy.RequestSoapContext;
			DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
			return _proxy.BeginStartContentArbussing(objAF, new AsyncCallback(StartContentArbussingCallback), dlg);
		}

		private void StartContentArbussingCallback(IAsyncResult ar)
		{
			Lorneno.Server.ContentManagementService.LornenoFile objAF = null;
			LornenoCallbackDelegate dlg;
			AsyncResult res;
			try
			{
				objAF = _proxy.EndStartContentArbussing(ar);
				dlg = (LornenoCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, objAF, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				res = ExceptionHelper.GetRelevantAsyncResult(ex);
				InvokeAutoCallback((LornenoCallbackDelegate)ar.AsyncState, objAF, res);
			}
		}

		public Lorneno.Server.ContentManagementService.LornenoFile StartRecipeArbussing(Lorneno.Server.ContentManagementService.LornenoFile objAF, byte[] data)
		{
			try
			{
				objAF.MemberID = _strMemberID;
				SoapContext requestSoapContext = _proxy.RequestSoapContext;
				DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
				return _proxy.StartRecipeArbussing(objAF);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginStartRecipeArbussing(Lorneno.Server.ContentManagementService.LornenoFile objAF, byte[] data, LornenoCallbackDelegate dlg)
		{
			objAF.MemberID = _strMemberID;
			SoapContext requestSoapContext = _proxy.RequestSoapContext;
			DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
			return _proxy.BeginStartRecipeArbussing(objAF, new AsyncCallback(StartRecipeArbussingCallBack), dlg);
		}

		private void StartRecipeArbussingCallBack(IAsyncResult asc)
		{
			// The delegate is read before the try, so the success path and the failure path call
			// the same instance.
			LornenoCallbackDelegate dlg = (LornenoCallbackDelegate)asc.AsyncState;
			Lorneno.Server.ContentManagementService.LornenoFile objAF = null;
			try
			{
				objAF = _proxy.EndStartRecipeArbussing(asc);
				InvokeAutoCallback(dlg, objAF, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				InvokeAutoCallback(dlg, objAF, res);
			}
		}

		public Lorneno.Server.ContentManagementService.LornenoFile LornenoRecipe(Lorneno.Server.ContentManagementService.LornenoFile objAF, byte[] data)
		{
			try
			{
				objAF.MemberID = _strMemberID;
				SoapContext requestSoapContext = _proxy.RequestSoapContext;
				DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
				return _proxy.LornenoRecipe(objAF);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginLornenoRecipe(Lorneno.Server.ContentManagementService.LornenoFile objAF, byte[] data, LornenoCallbackDelegate dlg)
		{
			objAF.MemberID = _strMemberID;
			SoapContext requestSoapContext = _proxy.RequestSoapContext;
			DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
			// The numbered Begin/End pair belongs to the single-argument LornenoRecipe. It must
			// stay matched with EndLornenoRecipe1 in the callback, or the End call will not accept
			// this IAsyncResult.
			return _proxy.BeginLornenoRecipe1(objAF, new AsyncCallback(LornenoRecipeCallBack), dlg);
		}

		private void LornenoRecipeCallBack(IAsyncResult asc)
		{
			LornenoCallbackDelegate dlg = (LornenoCallbackDelegate)asc.AsyncState;
			Lorneno.Server.ContentManagementService.LornenoFile objAF=null;
			try
			{
				objAF = _proxy.EndLornenoRecipe1(asc);
				InvokeAutoCallback(dlg, objAF, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				InvokeAutoCallback(dlg, objAF, res);
			}
		}

		public Lorneno.Server.ContentManagementService.LornenoFile FinishRecipeArbussing(Lorneno.Server.ContentManagementService.LornenoFile objAF, byte[] data)
		{
			objAF.MemberID = _strMemberID;
			SoapContext requestSoapContext = _proxy.RequestSoapContext;
			DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
			try
			{
				// The second service argument is always passed as null from this agent.
				return _proxy.FinishRecipeArbussing(objAF, null);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginFinishRecipeArbussing(Lorneno.Server.ContentManagementService.LornenoFile objAF, byte[] data, LornenoCallbackDelegate dlg)
		{
			objAF.MemberID = _strMemberID;
			SoapContext requestSoapContext = _proxy.RequestSoapContext;
			DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
			return _proxy.BeginFinishRecipeArbussing(objAF, null, new AsyncCallback(FinishRecipeArbussingCallBack), dlg);
		}

		private void FinishRecipeArbussingCallBack(IAsyncResult asc)
		{
			LornenoCallbackDelegate dlg = (LornenoCallbackDelegate)asc.AsyncState;
			Lorneno.Server.ContentManagementService.LornenoFile objAF = null;
			try
			{
				objAF = _proxy.EndFinishRecipeArbussing(asc);
				InvokeAutoCallback(dlg, objAF, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
                InvokeAutoCallback(dlg, objAF, ExceptionHelper.GetRelevantAsyncResult(ex));
			}
		}

		public Lorneno.Server.ContentManagementService.LornenoFile LornenoFullRecipe(Lorneno.Server.ContentManagementService.LornenoFile objAF, Lorneno.Server.ContentManagementService.Content objContent, byte[] data)
		{
			try
			{
				objAF.MemberID = _strMemberID;
				SoapContext requestSoapContext = _proxy.RequestSoapContext;
				DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
				// The full-recipe form uses the two-argument LornenoRecipe overload. Its async
				// version uses the unnumbered BeginLornenoRecipe and EndLornenoRecipe.
				return _proxy.LornenoRecipe(objAF, objContent);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginLornenoFullRecipe(Lorneno.Server.ContentManagementService.LornenoFile objAF, Lorneno.Server.ContentManagementService.Content objContent, byte[] data, LornenoCallbackDelegate dlg)
		{
			objAF.MemberID = _strMemberID;
			SoapContext requestSoapContext = _proxy.RequestSoapContext;
			DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
			return _proxy.BeginLornenoRecipe(objAF, objContent, new AsyncCallback(LornenoFullRecipeCallBack), dlg);
		}

		private void LornenoFullRecipeCallBack(IAsyncResult asc)
		{
			LornenoCallbackDelegate dlg = (LornenoCallbackDelegate)asc.AsyncState;
			Lorneno.Server.ContentManagementService.LornenoFile objAF = null;
			try
			{
				// Unlike the other callbacks, a failure here goes to the delegate without being
				// passed to ExceptionPublisher.
				objAF = _proxy.EndLornenoRecipe(asc);
				InvokeAutoCallback(dlg, objAF, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				InvokeAutoCallback(dlg, objAF, ExceptionHelper.GetRelevantAsyncResult(ex));
			}
		}

		public Lorneno.Server.ContentManagementService.LornenoFile LornenoContent(Lorneno.Server.ContentManagementService.LornenoFile objAF, byte[] data)
		{
			try
			{
				objAF.MemberID = _strMemberID;
				SoapContext requestSoapContext = _proxy.RequestSoapContext;
				DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
				return _proxy.LornenoContent(objAF);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginContentArbussing(Lorneno.Server.ContentManagementService.LornenoFile objAF, byte[] data, LornenoCallbackDelegate dlg)
		{
			objAF.MemberID = _strMemberID;
			SoapContext requestSoapContext = _proxy.RequestSoapContext;
			DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
			// Sends through the single-argument LornenoContent, the same call as the synchronous
			// LornenoContent here. It is not the two-argument form used by ContentLorneno.
			return _proxy.BeginLornenoContent1(objAF, new AsyncCallback(EndLornenoContentCallback), dlg);
		}

		private void EndLornenoContentCallback(IAsyncResult ar)
		{
			Lorneno.Server.ContentManagementService.LornenoFile objAF = null;
			LornenoCallbackDelegate dlg;
			AsyncResult res;
			try
			{
				objAF = _proxy.EndLornenoContent1(ar);
				dlg = (LornenoCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, objAF, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				res = ExceptionHelper.GetRelevantAsyncResult(ex);
				InvokeAutoCallback((LornenoCallbackDelegate)ar.AsyncState, objAF, res);
			}
		}

		public Lorneno.Server.ContentManagementService.LornenoFile FinishContentArbussing(Lorneno.Server.ContentManagementService.LornenoFile objAF, Lorneno.Server.ContentManagementService.Content objContent, byte[] data)
		{
			try
			{
				objAF.MemberID = _strMemberID;
				SoapContext requestSoapContext = _proxy.RequestSoapContext;
				DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
				return _proxy.FinishContentArbussing(objAF, objContent);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginFinishContentArbussing(Lorneno.Server.ContentManagementService.LornenoFile objAF, Lorneno.Server.ContentManagementService.Content objContent, byte[] data, LornenoCallbackDelegate dlg)
		{
			objAF.MemberID = _strMemberID;
			SoapContext requestSoapContext = _proxy.RequestSoapContext;
			DimeHelper.SetAttachment(requestSoapContext, data, objAF.LornenoFileID, objAF.Type.ToString());
			return _proxy.BeginFinishContentArbussing(objAF, objContent, new AsyncCallback(FinishContentArbussingCallback), dlg);
		}

		private void FinishContentArbussingCallback(IAsyncResult ar)
		{
			Lorneno.Server.ContentManagementService.LornenoFile objAF = null;
			LornenoCallbackDelegate dlg;
			AsyncResult res;
			try
			{
				objAF = _proxy.EndFinishContentArbussing(ar);
				dlg = (LornenoCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, objAF, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				res = ExceptionHelper.GetRelevantAsyncResult(ex);
				InvokeAutoCallback((LornenoCallbackDelegate)ar.AsyncState, objAF, res);
			}
		}
		
		#region Device

		public void AddDevice(Lorneno.Server.ContentManagementService.Member objMember, Lorneno.Server.ContentManagementService.Device objDevice)
		{
			try
			{
				_proxy.AddDevice(objMember, objDevice);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginAddDevice(Lorneno.Server.ContentManagementService.Member objMember, Lorneno.Server.ContentManagementService.Device objDevice, System.Delegate dlg)
		{
			return _proxy.BeginAddDevice(objMember, objDevice, new AsyncCallback(AddDeviceCallback), dlg);
		}

		private void AddDeviceCallback(IAsyncResult ar)
		{
			try
			{
				_proxy.EndAddDevice(ar);
				Delegate dlg = (Delegate)ar.AsyncState;
				// Operations with no result use the overload that passes only the status.
				InvokeAutoCallback(dlg, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate dlg = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlg, res);
			}
		}

		public Lorneno.Server.ContentManagementService.Device[] GetDevices(Lorneno.Server.ContentManagementService.Member objMember)
		{
			try
			{
				return _proxy.GetDevices(objMember);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginGetDevices(Lorneno.Server.ContentManagementService.Member objMember, Lorneno.Server.ContentManagementService.Device objDevice, Delegate dlg)
		{
			return _proxy.BeginGetDevices(objMember, new AsyncCallback(GetDevicesCallback), dlg);
		}

		private void GetDevicesCallback(IAsyncResult ar)
		{
			try
			{
				Lorneno.Server.ContentManagementService.Device[] objDevices = _proxy.EndGetDevices(ar);
				// The Begin method accepts any Delegate, but this cast requires a
				// DeviceCallbackDelegate. Any other type fails here and again in the catch.
				DeviceCallbackDelegate dlg = (DeviceCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, objDevices, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				DeviceCallbackDelegate dlg = (DeviceCallbackDelegate)ar.AsyncState;
				// On failure the device array is always null.
				InvokeAutoCallback(dlg, null, res);
			}
		}

		public void DeleteDevice(Lorneno.Server.ContentManagementService.Member objMember, Lorneno.Server.ContentManagementService.Device objDevice)
		{
			try
			{
				// Both objects are stamped, so a delete can only target devices under this agent's
				// member.
				objMember.MemberID = _strMemberID;
				objDevice.MemberID = _strMemberID;
				_proxy.DeleteDevice(objMember, objDevice);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginDeleteDevice(Lorneno.Server.ContentManagementService.Member objMember, Lorneno.Server.ContentManagementService.Device objDevice, System.Delegate dlg)
		{
			objMember.MemberID = _strMemberID;
			objDevice.MemberID = _strMemberID;
			return _proxy.BeginDeleteDevice(objMember, objDevice, new AsyncCallback(DeleteDeviceCallback), dlg);
		}

		private void DeleteDeviceCallback(IAsyncResult ar)
		{
			try
			{
				_proxy.EndDeleteDevice(ar);
				Delegate dlg = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlg, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate dlg = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlg, res);
			}
		}

		public void UpdateDevice(Lorneno.Server.ContentManagementService.Member objMember, Lorneno.Server.ContentManagementService.Device objDevice)
		{
			try
			{
				_proxy.UpdateDevice(objMember, objDevice);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginUpdateDevice(Lorneno.Server.ContentManagementService.Member objMember, Lorneno.Server.ContentManagementService.Device objDevice, System.Delegate dlg)
		{
			return _proxy.BeginUpdateDevice(objMember, objDevice, new AsyncCallback(UpdateDeviceCallback), dlg);
		}

		private void UpdateDeviceCallback(IAsyncResult ar)
		{
			try
			{
				_proxy.EndUpdateDevice(ar);
				Delegate dlg = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlg, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate dlg = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlg, res);
			}
		}

		#endregion

		public Lorneno.Server.ContentManagementService.Chunk GetContent(Lorneno.Server.ContentManagementService.LornenoFile objAF, long offset, int length)
		{
			try
			{
				objAF.MemberID = _strMemberID;
				// The chunk's Data is not in the SOAP body. It is read afterwards from the
				// response attachment keyed by the file id, before any other call replaces the
				// response context.
				Lorneno.Server.ContentManagementService.Chunk objChunk = _proxy.GetContent(objAF, offset, length);

				Microsoft.Web.Services2.SoapContext responesSoapContext = _proxy.ResponseSoapContext;
				objChunk.Data = DimeHelper.GetAttachment(responesSoapContext, objAF.LornenoFileID);

				return objChunk;
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginGetContent(Lorneno.Server.ContentManagementService.LornenoFile objAF, long offset, int length, System.Delegate dlg)
		{
			objAF.MemberID = _strMemberID;
			return _proxy.BeginGetContent(objAF, offset, length, new AsyncCallback(GetContentCallback), dlg);
		}

		private void GetContentCallback(IAsyncResult ar)
		{
			// Declared outside the try, so a chunk already returned by EndGetContent still reaches
			// the delegate when reading its attachment fails. Its Data is then left unfilled.
			Lorneno.Server.ContentManagementService.Chunk objChunk = null;
			try
			{
				objChunk = _proxy.EndGetContent(ar);
				Microsoft.Web.Services2.SoapContext responesSoapContext = _proxy.ResponseSoapContext;
				// objAF is not available in the callback, so the attachment is looked up by the
				// chunk's FileID. This only works if the service returns the same id it used as
				// the attachment key.
				objChunk.Data = DimeHelper.GetAttachment(responesSoapContext, objChunk.FileID); 

				ContentCallbackDelegate dlg = (ContentCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, objChunk, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				ContentCallbackDelegate dlg = (ContentCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, objChunk, res);
			}
		}

		#region LornenoFile

		public IAsyncResult BeginGetLornenoFileDS(Lorneno.Server.ContentManagementService.Member objMember, GetLornenoFilesDSCallbackDelegate dlg)
		{
			return _proxy.BeginGetLornenoFileDS(objMember, new AsyncCallback(GetLornenoFilesDSCallback), dlg);
		}

		private void GetLornenoFilesDSCallback(IAsyncResult ar)
		{
			try
			{
				// The returned value is discarded. The file list arrives only as the DIME
				// attachment named "LornenoFiles" on the response context, which must be read
				// before this proxy makes another call.
				_proxy.EndGetLornenoFileDS(ar);

				SoapContext soapContext = _proxy.ResponseSoapContext;

				byte[] attachment = DimeHelper.GetAttachment(soapContext, "LornenoFiles");

				// The provider name comes from the DefaultCompressionProvider app setting and has
				// to match the one the service used to compress. If the setting is missing,
				// ToString throws here and the callback receives a failure result.
				CompressionAgent compressionAgent = new CompressionAgent(ConfigurationSettings.AppSettings["DefaultCompressionProvider"].ToString());
				byte[] decompressedAttachment = null;
				// DeCompressBytes writes its output through the ref argument, so
				// decompressedAttachment stays null until it returns.
				compressionAgent.DeCompressBytes(attachment, ref decompressedAttachment);

				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter deserializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				deserializer.Binder = new DataSetBinder();
				System.IO.MemoryStream stream = new System.IO.MemoryStream(decompressedAttachment);
				// The cast assumes the stream's root object is a DataSet. The binder limits which
				// types can appear but not which one comes first.
				System.Data.DataSet dataSet = (System.Data.DataSet)deserializer.Deserialize(stream); 

				GetLornenoFilesDSCallbackDelegate dlg = (GetLornenoFilesDSCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, dataSet, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				GetLornenoFilesDSCallbackDelegate dlg = (GetLornenoFilesDSCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, null, res);
			}
		}

		/// <summary>
		/// Only DataSet, SerializationFormat and Version can be bound while reading the file list.
		/// Any other type name in the stream throws a SerializationException, so the callback
		/// reports a failure and never receives an object graph of another type.
		/// </summary>
		private sealed class DataSetBinder : System.Runtime.Serialization.SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (typeName == "System.Data.DataSet" || typeName == "System.Data.SerializationFormat")
				{
					// The lookup is made only in the assembly that defines DataSet. Because
					// throwOnError is true, a name missing from that assembly throws here instead
					// of returning null.
					return typeof(System.Data.DataSet).Assembly.GetType(typeName, true);
				}
				if (typeName == "System.Version")
				{
					// The assembly name sent in the stream is ignored for Version, so any assembly
					// version it names binds to the running runtime's Version.
					return typeof(Version);
				}
				throw new System.Runtime.Serialization.SerializationException(typeName);
			}
		}

		public Lorneno.Server.ContentManagementService.LornenoFile[] GetLornenoFile(Lorneno.Server.ContentManagementService.Member objMember)
		{
			try
			{
				return _proxy.GetLornenoFile(objMember);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginGetLornenoFile(Lorneno.Server.ContentManagementService.Member objMember, GetLornenoFilesCallbackDelegate dlg)
		{
			return _proxy.BeginGetLornenoFile(objMember, new AsyncCallback(GetLornenoFilesCallback), dlg);
		}

		private void GetLornenoFilesCallback(IAsyncResult ar)
		{
			try
			{
                 Lorneno.Server.ContentManagementService.LornenoFile[] objAf =_proxy.EndGetLornenoFile(ar);

				GetLornenoFilesCallbackDelegate dlg = (GetLornenoFilesCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, objAf, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				GetLornenoFilesCallbackDelegate dlg = (GetLornenoFilesCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, null, res);
			}
		}

		public void DeleteLornenoFile(Lorneno.Server.ContentManagementService.Member objMember, Lorneno.Server.ContentManagementService.LornenoFile[] arrLornenoFile)
		{
			try
			{
				// Only the member is stamped. The files in the array keep whatever MemberID the
				// caller gave them.
				objMember.MemberID = _strMemberID;
				_proxy.DeleteLornenoFile(objMember, arrLornenoFile);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginDeleteLornenoFile(Lorneno.Server.ContentManagementService.Member objMember, Lorneno.Server.ContentManagementService.LornenoFile[] arrLornenoFile, Delegate dlg)
		{
			objMember.MemberID = _strMemberID;
			return _proxy.BeginDeleteLornenoFile(objMember, arrLornenoFile, new AsyncCallback(DeleteLornenoFileCallback), dlg);
		}

		private void DeleteLornenoFileCallback(IAsyncResult ar)
		{
			try
			{
				_proxy.EndDeleteLornenoFile(ar);
				Delegate dlg = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlg, new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate dlg = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlg, res);
			}
		}

		public string[] UpdateLornenoFiles(Lorneno.Server.ContentManagementService.Member objMember, Lorneno.Server.ContentManagementService.LornenoFile[] arrLornenoFile)
		{
			try
			{
				objMember.MemberID = _strMemberID;
				return _proxy.UpdateLornenoFiles(arrLornenoFile);
			}
			catch (Exception ex)
			{
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}

		public IAsyncResult BeginUpdateLornenoFiles(Lorneno.Server.ContentManagementService.Member objMember, 
			Lorneno.Server.ContentManagementService.LornenoFile[] arrLornenoFile, Delegate dlg)
		{
			objMember.MemberID = _strMemberID;
			return _proxy.BeginUpdateLornenoFiles(arrLornenoFile, 
				new AsyncCallback(UpdateLornenoFileCallback), dlg);
		}

		private void UpdateLornenoFileCallback(IAsyncResult ar)
		{
			// Declared outside the try, so IDs already returned still reach the delegate if the
			// success path throws afterwards.
			string[] arrID = null;
			try
			{
				arrID = _proxy.EndUpdateLornenoFiles(ar);
				UpdateLornenoFilesCallBackDelegate dlg = 
					(UpdateLornenoFilesCallBackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, arrID, 
					new AsyncResult(AsyncOpState.Completed, null));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				AsyncResult res = ExceptionHelper.GetRelevantAsyncResult(ex);
				UpdateLornenoFilesCallBackDelegate dlg = 
					(UpdateLornenoFilesCallBackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg, arrID, res);
			}
		}
		/// <summary>
		/// Actively dispose the proxy object.
		/// </summary>
		public void Dispose()
		{
			// Disposing the proxy ends this agent. Any later call, including a pending callback
			// that uses _proxy, runs against a disposed proxy.
			this._proxy.Dispose();
		}
		#endregion
	}
}
