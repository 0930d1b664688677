/*
 * Moves byte arrays in and out of the DIME attachments of a SOAP context. GetAttachment reads a
 * named attachment whole, and SetAttachment adds one as the context's only attachment.
 */
using System;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Messaging;
using Microsoft.Web.Services2.Attachments;
using System.IO;

namespace Lorneno.Server
{
	/// <summary>
	/// Summary description for DimeHelper.
	/// </summary>
	public class DimeHelper
	{
		public DimeHelper()
		{		
		}
		/// <summary>
		/// Throws AttachmentNotFoundException when the context has no attachments or has none
		/// called name.
		/// </summary>
		public static byte[] GetAttachment(SoapContext ctxt, string name)
		{
			if(ctxt.Attachments.Count == 0)
				throw new AttachmentNotFoundException("Couldn't find the attachment in the current soap context.");	
			
			Attachment att = ctxt.Attachments[name];
			if(att == null)
				throw new AttachmentNotFoundException("Couldn't find the attachment in the current soap context.");	

			// The length is converted to int, so a stream longer than Int32.MaxValue throws
			// OverflowException. The position is reset so reading begins at the start.
			byte[] buffer = new byte[Convert.ToInt32(att.Stream.Length)];
			att.Stream.Position = 0;
			int offset = 0;
			while(offset < buffer.Length)
			{
				// Read may return fewer bytes than asked for, so the loop keeps reading until the
				// buffer is full. If the stream ends early, the bytes that were not filled stay
				// zero.
				int read = att.Stream.Read(buffer, offset, buffer.Length - offset);
				if(read <= 0)
					break;
				offset += read;
			}
			return buffer;
		}
		public static void SetAttachment(SoapContext ctxt, byte[] data, string name, string type)
		{
			// A context may hold only one attachment. Null data becomes an empty attachment.
			if(ctxt.Attachments.Count != 0)
				throw new System.InvalidOperationException("Cannot attach to the context as it already has an attachment");
			
			if(data == null)
				data = new byte[0];

			MemoryStream memStream=new MemoryStream(data);
			Attachment att = new Attachment(name, type, memStream);
			ctxt.Attachments.Add(att);
		}
	}
}
