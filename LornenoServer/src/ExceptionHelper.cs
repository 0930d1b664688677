using System;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml;
using System.Resources;
using System.Reflection;

using Lorneno.Common;

namespace Lorneno.Server
{
	/// <summary>
	/// Summary description for ExceptionHelper.
	/// </summary>
	public class ExceptionHelper
	{
		static ResourceManager resourceManager;
		static ExceptionHelper()
		{
			resourceManager = new ResourceManager("Lorneno.Server.NewExceptions",Assembly.GetExecutingAssembly());
		}
		public ExceptionHelper()
		{			
		}
		/// <summary>
		/// Reads the ErrorCode and ErrorMessage children of the fault detail. A missing child (or a
		/// fault without detail) leaves its value empty, and when a child repeats, the last one wins.
		/// </summary>
		public static LornenoServerException GetLornenoServerException(SoapException soapException)
		{
			
		
			XmlNode errorNode=soapException.Detail;
			string strErrorCode=string.Empty,strMessage=string.Empty, strFaultCode = string.Empty;
			
			strFaultCode = soapException.Code.Name;
			
			//extract the error code from the exception
			string strErrorMessage=String.Empty;
			for(int i=0;errorNode != null && i<errorNode.ChildNodes.Count;i++)
			{
				if(errorNode.ChildNodes[i].Name == "ErrorCode")
				{
					strErrorCode = errorNode.ChildNodes[i].InnerText;
				}

				if(errorNode.ChildNodes[i].Name == "ErrorMessage")
				{
					strErrorMessage = errorNode.ChildNodes[i].InnerText;
				}
			}
						


						
			// The server error code doubles as the resource key, so each code the server can
			// return needs an entry in the NewExceptions resources.
			strMessage = resourceManager.GetString(strErrorCode);
			return new LornenoServerException(strErrorCode,strErrorCode,strMessage,strErrorMessage,soapException);
		}
		public static WebAccessException CreateWebAccessException(WebException webEx,string strErrorCode,string strErrorMsg) 
		{
			bool b = false;

			WebAccessException web = new WebAccessException(strErrorMsg,webEx,strErrorCode,null,b,null);

			return web;

		}
		public static bool IsWebRequestRecieveFailure(WebException ex)
		{
			if(ex.Status == WebExceptionStatus.ReceiveFailure) 
			{
				return true;
			}
			return false;
		}

		public static bool IsWebRequestProtocolViolation(WebException ex)
		{
			if(ex.Status == WebExceptionStatus.ServerProtocolViolation) 
			{
				return true;;
			}
			return false;
		}

		
		/// <summary>
		/// Publishes the exception to the logger before mapping it. Order matters:
		/// SoapHeaderException derives from SoapException, so it must be tested before the general
		/// SoapException branch, or header faults would be mapped as server errors.
		/// </summary>
		public static Exception GetRelevantException(Exception ex)
		{
			//send to logger
			ExceptionPublisher.Publish(ex);

			if(ex is WebException) 
			{
				if(IsWebRequestProtocolViolation(ex as WebException))
					return new LornenoProtocolViolationException(WebExceptionStatus.ServerProtocolViolation.ToString(), ex);

				if(IsWebRequestRecieveFailure(ex as WebException))
					return new RecieveFailureException(WebExceptionStatus.ReceiveFailure.ToString(), ex);							

				// Any other WebException status becomes a WebAccessException with code
				// STRINGS.ERR_SERVICEAGENT_DISCONNECTION.
				return new WebAccessException(STRINGS.ERR_SERVICEAGENT_DISCONNECTION,ex);
			}
			if(ex is System.Web.Services.Protocols.SoapHeaderException)
			{
				return new InvalidSoapHeaderException(ex.Message, ex);	
			}
			
			if(ex is Microsoft.Web.Services2.Security.SecurityFault)
			{
				return new InvalidSoapHeaderException(ex.Message, ex);
			}

			if(ex is System.Web.Services.Protocols.SoapException)
			{
				return GetLornenoServerException((System.Web.Services.Protocols.SoapException)ex);
			}
			return new LornenoServerException("Some error occurred.",ex);
		}
		/// <summary>
		/// Async counterpart of GetRelevantException. It returns the mapped exception inside an
		/// Error AsyncResult instead of throwing it, so callers receive it through their callback
		/// delegate. WebServiceCallTimeout and unrecognised exceptions are passed through
		/// unchanged, not turned into LornenoServerException.
		/// </summary>
		public static AsyncResult GetRelevantAsyncResult(Exception ex)
		{
			//send to logger
			ExceptionPublisher.Publish(ex);

			if(ex is WebException) 
			{
				WebException webExcObj = ex as WebException;
				if(IsWebRequestProtocolViolation(webExcObj))
				{
					return new AsyncResult(AsyncOpState.Error, new LornenoProtocolViolationException(WebExceptionStatus.ServerProtocolViolation.ToString(), webExcObj));
				}
				if(IsWebRequestRecieveFailure(webExcObj))
				{
					return new AsyncResult(AsyncOpState.Error,new RecieveFailureException(WebExceptionStatus.ReceiveFailure.ToString(),webExcObj));
				}
				// The message text is looked up with the same resource key.
				Exception exc=CreateWebAccessException(webExcObj,STRINGS.ERR_SERVICEAGENT_DISCONNECTION,resourceManager.GetString(STRINGS.ERR_SERVICEAGENT_DISCONNECTION));
				return new AsyncResult(AsyncOpState.Error,exc);				
			}
			if(ex is System.Web.Services.Protocols.SoapHeaderException)
			{
				return new AsyncResult(AsyncOpState.Error,new InvalidSoapHeaderException(ex.Message, ex));	
			}
			if( ex is WebServiceCallTimeout)
			{
				return new AsyncResult(AsyncOpState.Error, ex);
			}
			if(ex is Microsoft.Web.Services2.Security.SecurityFault)
			{
				return new AsyncResult(AsyncOpState.Error, new InvalidSoapHeaderException(ex.Message, ex));
			}

			if(ex is System.Web.Services.Protocols.SoapException)
			{
				return new AsyncResult(AsyncOpState.Error, GetLornenoServerException((System.Web.Services.Protocols.SoapException)ex));
			}
						
			return new AsyncResult(AsyncOpState.Error, ex);
		}
	}
}
