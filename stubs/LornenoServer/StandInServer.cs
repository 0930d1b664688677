// Stand-in for the client's web services (stubs/LornenoServer): an HttpListener on a loopback port
// that answers the SOAP calls of 006's proxies (CntntMgmtSrv, MemberManagement, CollaborationService,
// PublishingSvc). Each call is found by its SOAPAction; its request and reply are read and written by
// XmlSerializers built from the proxy method's own SoapDocumentMethod and XmlElement attributes, and
// it is answered by the stand-in service's method of the same name and parameters. Attachments come
// and go as DIME records (Microsoft.Web.Services2.Messaging.DimeMessage); faults carry a detail with
// ErrorCode and ErrorMessage. A GET (ConnectionManager's ping) gets 200. Calls are answered one at a
// time, in the order they come.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Messaging;

namespace LornenoServer
{
	/// <summary>
	/// The listener and the dispatch of SOAP calls to the four stand-in services.
	/// </summary>
	public class StandInServer : IDisposable
	{
		private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

		private ServerSettings _Settings;
		private DataStore _Store;
		private Hashtable _Operations = new Hashtable();
		private HttpListener _Listener;
		private Thread _Thread;
		private TextWriter _Log;

		public StandInServer(ServerSettings objSettings)
		{
			_Settings = objSettings;
			_Store = new DataStore(objSettings.GetDataFolderPath());
			AddService(typeof(Lorneno.Server.ContentManagementService.CntntMgmtSrv), new ContentServiceStandIn());
			AddService(typeof(Lorneno.Server.MemberManagementService.MemberManagement), new MemberServiceStandIn());
			AddService(typeof(Lorneno.Server.CollaborationService.CollaborationService), new CollaborationServiceStandIn());
			AddService(typeof(Lorneno.Server.PublishingService.PublishingSvc), new PublishingServiceStandIn());
		}

		/// <summary>
		/// Where one line per call is written (none when null).
		/// </summary>
		public TextWriter Log
		{
			get { return _Log; }
			set { _Log = value; }
		}

		public void Start()
		{
			_Listener = new HttpListener();
			_Listener.Prefixes.Add("http://127.0.0.1:" + _Settings.Port + "/");
			_Listener.Prefixes.Add("http://localhost:" + _Settings.Port + "/");
			_Listener.Start();
			_Thread = new Thread(Listen);
			_Thread.IsBackground = true;
			_Thread.Start();
		}

		public void Dispose()
		{
			if (_Listener != null)
			{
				_Listener.Close();
				_Thread.Join();
				_Listener = null;
			}
		}

		/// <summary>
		/// Registers every SOAP method of the proxy class with the stand-in's method of the same name
		/// and parameter types; a method the stand-in lacks is answered with a fault.
		/// </summary>
		private void AddService(Type typProxy, ServiceBase objService)
		{
			objService.Settings = _Settings;
			objService.Store = _Store;
			XmlReflectionImporter objImporter = new XmlReflectionImporter();
			objImporter.IncludeTypes(typProxy);
			foreach (MethodInfo objMethod in typProxy.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				SoapDocumentMethodAttribute objAttribute = (SoapDocumentMethodAttribute)Attribute.GetCustomAttribute(objMethod, typeof(SoapDocumentMethodAttribute));
				if (objAttribute != null)
				{
					_Operations[objAttribute.Action] = new SoapOperation(objImporter, objMethod, objAttribute, objService);
				}
			}
		}

		private void Listen()
		{
			while (true)
			{
				HttpListenerContext objContext;
				try
				{
					objContext = _Listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					Answer(objContext);
				}
				catch (Exception ex)
				{
					WriteLog("error: " + ex.Message);
				}
			}
		}

		private void Answer(HttpListenerContext objContext)
		{
			HttpListenerRequest objRequest = objContext.Request;
			if (objRequest.HttpMethod != "POST")
			{
				Send(objContext.Response, 200, "text/plain", Encoding.UTF8.GetBytes("LornenoServer stand-in\n"));
				return;
			}
			SoapContext objRequestContext = new SoapContext();
			SoapContext objResponseContext = new SoapContext();
			string strAction = (objRequest.Headers["SOAPAction"] ?? string.Empty).Trim().Trim('"');
			SoapOperation objOperation = (SoapOperation)_Operations[strAction];
			byte[] arrReply;
			int iStatus = 200;
			try
			{
				byte[] arrEnvelope;
				if (DimeMessage.IsDime(objRequest.ContentType))
				{
					arrEnvelope = DimeMessage.Read(objRequest.InputStream, objRequestContext.Attachments);
				}
				else
				{
					MemoryStream ms = new MemoryStream();
					objRequest.InputStream.CopyTo(ms);
					arrEnvelope = ms.ToArray();
				}
				if (objOperation == null)
					throw new ServiceFault(ServiceFault.Server, "No such operation: " + strAction);
				arrReply = objOperation.Call(arrEnvelope, objRequestContext, objResponseContext);
			}
			catch (Exception ex)
			{
				if (ex is TargetInvocationException && ex.InnerException != null)
					ex = ex.InnerException;
				ServiceFault objFault = ex as ServiceFault ?? new ServiceFault(ServiceFault.Server, ex.Message);
				arrReply = WriteFault(objFault);
				objResponseContext = new SoapContext();
				iStatus = 500;
			}
			WriteLog(strAction + " " + iStatus);
			if (objResponseContext.Attachments.Count != 0)
			{
				MemoryStream ms = new MemoryStream();
				DimeMessage.Write(ms, arrReply, objResponseContext.Attachments);
				Send(objContext.Response, iStatus, DimeMessage.ContentType, ms.ToArray());
			}
			else
			{
				Send(objContext.Response, iStatus, "text/xml; charset=utf-8", arrReply);
			}
		}

		private static void Send(HttpListenerResponse objResponse, int iStatus, string strContentType, byte[] arrBody)
		{
			objResponse.StatusCode = iStatus;
			objResponse.ContentType = strContentType;
			objResponse.ContentLength64 = arrBody.Length;
			objResponse.OutputStream.Write(arrBody, 0, arrBody.Length);
			objResponse.Close();
		}

		/// <summary>
		/// A SOAP 1.1 fault whose detail holds ErrorCode and ErrorMessage, as ExceptionHelper reads it.
		/// </summary>
		private static byte[] WriteFault(ServiceFault objFault)
		{
			return WriteEnvelope(delegate(XmlWriter w)
			{
				w.WriteStartElement("soap", "Fault", SoapNamespace);
				w.WriteElementString("faultcode", "soap:Server");
				w.WriteElementString("faultstring", objFault.Message);
				w.WriteStartElement("detail");
				w.WriteElementString("ErrorCode", objFault.ErrorCode);
				w.WriteElementString("ErrorMessage", objFault.Message);
				w.WriteEndElement();
				w.WriteEndElement();
			});
		}

		internal static byte[] WriteEnvelope(Action<XmlWriter> dlgBody)
		{
			MemoryStream ms = new MemoryStream();
			XmlWriterSettings objSettings = new XmlWriterSettings();
			objSettings.Encoding = new UTF8Encoding(false);
			using (XmlWriter w = XmlWriter.Create(ms, objSettings))
			{
				w.WriteStartDocument();
				w.WriteStartElement("soap", "Envelope", SoapNamespace);
				w.WriteAttributeString("xmlns", "xsi", null, XmlSchema.InstanceNamespace);
				w.WriteAttributeString("xmlns", "xsd", null, XmlSchema.Namespace);
				w.WriteStartElement("soap", "Body", SoapNamespace);
				dlgBody(w);
				w.WriteEndElement();
				w.WriteEndElement();
			}
			return ms.ToArray();
		}

		/// <summary>
		/// Positions a reader on the first element inside the envelope's Body.
		/// </summary>
		internal static XmlReader ReadEnvelope(byte[] arrEnvelope)
		{
			XmlReader r = XmlReader.Create(new MemoryStream(arrEnvelope));
			r.MoveToContent();
			r.ReadStartElement("Envelope", SoapNamespace);
			r.MoveToContent();
			if (r.LocalName == "Header" && r.NamespaceURI == SoapNamespace)
			{
				r.Skip();
				r.MoveToContent();
			}
			r.ReadStartElement("Body", SoapNamespace);
			r.MoveToContent();
			return r;
		}

		private void WriteLog(string strLine)
		{
			if (_Log != null)
			{
				_Log.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + strLine);
				_Log.Flush();
			}
		}
	}

	/// <summary>
	/// One web method: the serializers of its request and reply, built from the proxy method, and the
	/// stand-in method that answers it.
	/// </summary>
	internal class SoapOperation
	{
		private XmlSerializer _Request;
		private XmlSerializer _Response;
		private ServiceBase _Service;
		private MethodInfo _Handler;
		private string _Name;

		public SoapOperation(XmlReflectionImporter objImporter, MethodInfo objMethod, SoapDocumentMethodAttribute objAttribute, ServiceBase objService)
		{
			ParameterInfo[] arrParameters = objMethod.GetParameters();
			XmlReflectionMember[] arrIn = new XmlReflectionMember[arrParameters.Length];
			Type[] arrTypes = new Type[arrParameters.Length];
			for (int i = 0; i < arrParameters.Length; i++)
			{
				arrIn[i] = CreateMember(arrParameters[i].Name, arrParameters[i].ParameterType, arrParameters[i]);
				arrTypes[i] = arrParameters[i].ParameterType;
			}
			XmlReflectionMember[] arrOut = new XmlReflectionMember[0];
			if (objMethod.ReturnType != typeof(void))
			{
				arrOut = new XmlReflectionMember[] { CreateMember(objMethod.Name + "Result", objMethod.ReturnType, objMethod.ReturnTypeCustomAttributes) };
			}
			string strRequestName = string.IsNullOrEmpty(objAttribute.RequestElementName) ? objMethod.Name : objAttribute.RequestElementName;
			string strResponseName = string.IsNullOrEmpty(objAttribute.ResponseElementName) ? objMethod.Name + "Response" : objAttribute.ResponseElementName;
			XmlMembersMapping objIn = objImporter.ImportMembersMapping(strRequestName, objAttribute.RequestNamespace, arrIn, true);
			XmlMembersMapping objOut = objImporter.ImportMembersMapping(strResponseName, objAttribute.ResponseNamespace, arrOut, true);
			objIn.SetKey(objAttribute.Action + ":Request");
			objOut.SetKey(objAttribute.Action + ":Response");
			XmlSerializer[] arrSerializers = XmlSerializer.FromMappings(new XmlMapping[] { objIn, objOut });
			_Request = arrSerializers[0];
			_Response = arrSerializers[1];
			_Service = objService;
			_Handler = objService.GetType().GetMethod(objMethod.Name, arrTypes);
			_Name = strRequestName;
		}

		private static XmlReflectionMember CreateMember(string strName, Type typMember, ICustomAttributeProvider objAttributes)
		{
			XmlReflectionMember objMember = new XmlReflectionMember();
			objMember.MemberName = strName;
			objMember.MemberType = typMember;
			objMember.XmlAttributes = new XmlAttributes(objAttributes);
			return objMember;
		}

		/// <summary>
		/// Reads the parameters from the envelope, calls the stand-in and gives back the reply envelope.
		/// </summary>
		public byte[] Call(byte[] arrEnvelope, SoapContext objRequestContext, SoapContext objResponseContext)
		{
			if (_Handler == null)
				throw new ServiceFault(ServiceFault.Server, "The stand-in does not answer " + _Name + ".");
			object[] arrArguments = (object[])_Request.Deserialize(StandInServer.ReadEnvelope(arrEnvelope));
			_Service.RequestContext = objRequestContext;
			_Service.ResponseContext = objResponseContext;
			object objResult = _Handler.Invoke(_Service, arrArguments);
			object[] arrResults = _Handler.ReturnType == typeof(void) ? new object[0] : new object[] { objResult };
			return StandInServer.WriteEnvelope(delegate(XmlWriter w) { _Response.Serialize(w, arrResults); });
		}
	}

	/// <summary>
	/// What each stand-in service reaches: the settings, the store and the attachments of the call.
	/// </summary>
	public abstract class ServiceBase
	{
		internal ServerSettings Settings;
		internal DataStore Store;
		internal SoapContext RequestContext;
		internal SoapContext ResponseContext;

		/// <summary>
		/// The member of the settings with this ID; a fault when there is none.
		/// </summary>
		internal MemberSettings GetMember(string strMemberID)
		{
			MemberSettings objMember = Settings.FindByID(strMemberID);
			if (objMember == null)
				throw new ServiceFault(ServiceFault.Server, "No member has the ID '" + strMemberID + "'.");
			return objMember;
		}
	}

	/// <summary>
	/// A fault sent back to the client with its error code.
	/// </summary>
	public class ServiceFault : Exception
	{
		/// <summary>An upload would pass the member's space.</summary>
		public const string SpaceExceeded = "CNTNTSVC1";
		/// <summary>The upload has no record to go on (no start call before it).</summary>
		public const string ProcessError = "CNTNTSVC2";
		/// <summary>The file is not on the server.</summary>
		public const string FileNotFound = "CNTNTSVC4";
		/// <summary>Any other refusal (wrong login, unknown member or share, bad range).</summary>
		public const string Server = "Server";

		private string _ErrorCode;

		public ServiceFault(string strErrorCode, string strMessage) : base(strMessage)
		{
			_ErrorCode = strErrorCode;
		}

		public string ErrorCode
		{
			get { return _ErrorCode; }
		}
	}
}
