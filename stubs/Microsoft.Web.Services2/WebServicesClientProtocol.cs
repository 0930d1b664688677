// Stand-in for Web Services Enhancements 2.0 (Microsoft.Web.Services2), which is not served: only the
// members 006's proxies and agents call. WebServicesClientProtocol is SoapHttpClientProtocol plus a
// request SoapContext whose attachments go out with the next call and a response SoapContext holding
// the attachments of the last reply. A call without attachments stays plain SOAP; with attachments
// the request (or reply) is framed as DIME records, see DimeMessage.cs for the layout.
// Destination (WS-Addressing) is only kept: no addressing or security headers are written.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;
using Microsoft.Web.Services2.Addressing;
using Microsoft.Web.Services2.Attachments;
using Microsoft.Web.Services2.Messaging;

namespace Microsoft.Web.Services2
{
	/// <summary>
	/// The attachments of one request or one response.
	/// </summary>
	public class SoapContext
	{
		private AttachmentCollection _Attachments = new AttachmentCollection();

		public AttachmentCollection Attachments
		{
			get { return _Attachments; }
		}
	}

	/// <summary>
	/// SOAP client whose calls carry the attachments of RequestSoapContext; the attachments of the
	/// reply are in ResponseSoapContext. Each call takes the request context and starts a fresh one.
	/// </summary>
	public class WebServicesClientProtocol : SoapHttpClientProtocol
	{
		private SoapContext _RequestSoapContext = new SoapContext();
		private SoapContext _ResponseSoapContext = new SoapContext();
		private EndpointReference _Destination;

		public SoapContext RequestSoapContext
		{
			get { return _RequestSoapContext; }
		}

		public SoapContext ResponseSoapContext
		{
			get { return _ResponseSoapContext; }
		}

		public EndpointReference Destination
		{
			get { return _Destination; }
			set { _Destination = value; }
		}

		protected override WebRequest GetWebRequest(Uri uri)
		{
			WebRequest objRequest = new SoapContextWebRequest(base.GetWebRequest(uri), _RequestSoapContext);
			_RequestSoapContext = new SoapContext();
			return objRequest;
		}

		protected override WebResponse GetWebResponse(WebRequest request)
		{
			return ReadResponse(base.GetWebResponse(request));
		}

		protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
		{
			return ReadResponse(base.GetWebResponse(request, result));
		}

		/// <summary>
		/// A DIME reply is split: its envelope goes on as a text/xml response, its attachments into
		/// a new ResponseSoapContext.
		/// </summary>
		private WebResponse ReadResponse(WebResponse objResponse)
		{
			SoapContext objContext = new SoapContext();
			if (DimeMessage.IsDime(objResponse.ContentType))
			{
				byte[] arrEnvelope;
				using (Stream s = objResponse.GetResponseStream())
				{
					arrEnvelope = DimeMessage.Read(s, objContext.Attachments);
				}
				objResponse.Close();
				objResponse = new EnvelopeWebResponse(objResponse, arrEnvelope);
			}
			_ResponseSoapContext = objContext;
			return objResponse;
		}

		/// <summary>
		/// Wraps the HTTP request: the SOAP writer fills a buffer, and the buffer goes out as is, or as
		/// DIME with the context's attachments, when the response is asked for.
		/// </summary>
		private class SoapContextWebRequest : WebRequest
		{
			private WebRequest _Inner;
			private SoapContext _Context;
			private MemoryStream _Body;
			private Func<Stream> _GetRequestStream;
			private Func<WebResponse> _GetResponse;

			public SoapContextWebRequest(WebRequest objInner, SoapContext objContext)
			{
				_Inner = objInner;
				_Context = objContext;
				_GetRequestStream = GetRequestStream;
				_GetResponse = GetResponse;
			}

			public override string Method
			{
				get { return _Inner.Method; }
				set { _Inner.Method = value; }
			}

			public override string ContentType
			{
				get { return _Inner.ContentType; }
				set { _Inner.ContentType = value; }
			}

			public override WebHeaderCollection Headers
			{
				get { return _Inner.Headers; }
				set { _Inner.Headers = value; }
			}

			public override int Timeout
			{
				get { return _Inner.Timeout; }
				set { _Inner.Timeout = value; }
			}

			public override Uri RequestUri
			{
				get { return _Inner.RequestUri; }
			}

			public override IWebProxy Proxy
			{
				get { return _Inner.Proxy; }
				set { _Inner.Proxy = value; }
			}

			public override ICredentials Credentials
			{
				get { return _Inner.Credentials; }
				set { _Inner.Credentials = value; }
			}

			public override Stream GetRequestStream()
			{
				_Body = new MemoryStream();
				return _Body;
			}

			public override IAsyncResult BeginGetRequestStream(AsyncCallback callback, object state)
			{
				return _GetRequestStream.BeginInvoke(callback, state);
			}

			public override Stream EndGetRequestStream(IAsyncResult asyncResult)
			{
				return _GetRequestStream.EndInvoke(asyncResult);
			}

			public override WebResponse GetResponse()
			{
				byte[] arrBody = _Body.ToArray();
				if (_Context.Attachments.Count != 0)
				{
					MemoryStream ms = new MemoryStream();
					DimeMessage.Write(ms, arrBody, _Context.Attachments);
					arrBody = ms.ToArray();
					_Inner.ContentType = DimeMessage.ContentType;
				}
				_Inner.ContentLength = arrBody.Length;
				using (Stream s = _Inner.GetRequestStream())
				{
					s.Write(arrBody, 0, arrBody.Length);
				}
				return _Inner.GetResponse();
			}

			public override IAsyncResult BeginGetResponse(AsyncCallback callback, object state)
			{
				return _GetResponse.BeginInvoke(callback, state);
			}

			public override WebResponse EndGetResponse(IAsyncResult asyncResult)
			{
				return _GetResponse.EndInvoke(asyncResult);
			}

			public override void Abort()
			{
				_Inner.Abort();
			}
		}

		/// <summary>
		/// The envelope of a DIME reply, handed to the SOAP reader as a text/xml response.
		/// </summary>
		private class EnvelopeWebResponse : WebResponse
		{
			private WebResponse _Inner;
			private byte[] _Envelope;

			public EnvelopeWebResponse(WebResponse objInner, byte[] arrEnvelope)
			{
				_Inner = objInner;
				_Envelope = arrEnvelope;
			}

			public override string ContentType
			{
				get { return "text/xml; charset=utf-8"; }
				set { }
			}

			public override long ContentLength
			{
				get { return _Envelope.Length; }
				set { }
			}

			public override WebHeaderCollection Headers
			{
				get { return _Inner.Headers; }
			}

			public override Uri ResponseUri
			{
				get { return _Inner.ResponseUri; }
			}

			public override Stream GetResponseStream()
			{
				return new MemoryStream(_Envelope);
			}

			public override void Close()
			{
			}
		}
	}
}

namespace Microsoft.Web.Services2.Attachments
{
	/// <summary>
	/// One attachment: its id, its type string and its bytes.
	/// </summary>
	public class Attachment
	{
		private string _Id;
		private string _Type;
		private Stream _Stream;

		public Attachment(string id, string type, Stream stream)
		{
			_Id = id;
			_Type = type;
			_Stream = stream;
		}

		public string Id
		{
			get { return _Id; }
		}

		public string Type
		{
			get { return _Type; }
		}

		public Stream Stream
		{
			get { return _Stream; }
		}
	}

	/// <summary>
	/// The attachments of a SoapContext, in order; looked up by id (null when absent).
	/// </summary>
	public class AttachmentCollection : Collection<Attachment>
	{
		public Attachment this[string id]
		{
			get
			{
				foreach (Attachment objAttachment in this)
				{
					if (objAttachment.Id == id)
						return objAttachment;
				}
				return null;
			}
		}
	}
}

namespace Microsoft.Web.Services2.Addressing
{
	/// <summary>
	/// A WS-Addressing endpoint: the service address and the address replies are sent to.
	/// </summary>
	public class EndpointReference
	{
		private Uri _Address;
		private Uri _Via;

		public EndpointReference(Uri address, Uri via)
		{
			_Address = address;
			_Via = via;
		}

		public Uri Address
		{
			get { return _Address; }
		}

		public Uri Via
		{
			get { return _Via; }
		}
	}
}

namespace Microsoft.Web.Services2.Security
{
	/// <summary>
	/// A fault raised by the security layer; this stand-in writes no security headers and raises none.
	/// </summary>
	public class SecurityFault : SoapException
	{
	}
}
