// Stand-in for Web Services Enhancements 2.0 (Microsoft.Web.Services2), which is not served: the
// attachment framing shared by WebServicesClientProtocol (client) and the stand-in server.
//
// Framing. A call without attachments is plain SOAP 1.1: Content-Type text/xml, the envelope as body.
// A request or a response with attachments is sent with Content-Type "application/dime" and a body of
// DIME records (the record layout of WSE2's DIME), one after another:
//   byte 0      VERSION (5 bits, = 1) << 3 | MB (0x04, first record) | ME (0x02, last record) | CF (0x01, never set)
//   byte 1      TYPE_T << 4 (1 = media type, 2 = absolute URI); the low 4 bits are 0
//   bytes 2-3   OPTIONS_LENGTH (always 0)     bytes 4-5  ID_LENGTH     bytes 6-7  TYPE_LENGTH
//   bytes 8-11  DATA_LENGTH
//   then ID (UTF-8), TYPE (UTF-8) and DATA, each padded with zero bytes to a multiple of 4.
//   All lengths are unsigned big-endian and count the bytes before padding.
// Record 1 is the SOAP envelope (TYPE_T 2, TYPE "http://schemas.xmlsoap.org/soap/envelope/", empty ID).
// Each further record is one attachment: ID = Attachment.Id, TYPE_T 1, TYPE = Attachment.Type (sent as
// given, e.g. "File"), DATA = the attachment's bytes. Faults are never framed: plain text/xml, HTTP 500.
using System;
using System.IO;
using System.Text;
using Microsoft.Web.Services2.Attachments;

namespace Microsoft.Web.Services2.Messaging
{
	/// <summary>
	/// Writes and reads a SOAP envelope with its attachments as DIME records (layout above).
	/// </summary>
	public class DimeMessage
	{
		public const string ContentType = "application/dime";
		public const string EnvelopeType = "http://schemas.xmlsoap.org/soap/envelope/";

		private const byte TYPE_MEDIA = 1;
		private const byte TYPE_URI = 2;

		public static bool IsDime(string strContentType)
		{
			return strContentType != null && strContentType.Trim().StartsWith(ContentType, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Writes the envelope as record 1 and each attachment as a record of its own.
		/// </summary>
		public static void Write(Stream s, byte[] arrEnvelope, AttachmentCollection objAttachments)
		{
			WriteRecord(s, true, objAttachments.Count == 0, TYPE_URI, string.Empty, EnvelopeType, arrEnvelope);
			for (int i = 0; i < objAttachments.Count; i++)
			{
				MemoryStream ms = new MemoryStream();
				objAttachments[i].Stream.CopyTo(ms);
				WriteRecord(s, false, i == objAttachments.Count - 1, TYPE_MEDIA, objAttachments[i].Id, objAttachments[i].Type, ms.ToArray());
			}
		}

		/// <summary>
		/// Reads records up to the one marked last; gives back the envelope (record 1) and adds the
		/// others to objAttachments.
		/// </summary>
		public static byte[] Read(Stream s, AttachmentCollection objAttachments)
		{
			byte[] arrEnvelope = null;
			bool bLast = false;
			while (!bLast)
			{
				byte[] arrHeader = ReadFully(s, 12);
				bLast = (arrHeader[0] & 0x02) != 0;
				int iOptionsLength = (arrHeader[2] << 8) | arrHeader[3];
				int iIdLength = (arrHeader[4] << 8) | arrHeader[5];
				int iTypeLength = (arrHeader[6] << 8) | arrHeader[7];
				int iDataLength = (arrHeader[8] << 24) | (arrHeader[9] << 16) | (arrHeader[10] << 8) | arrHeader[11];
				ReadPadded(s, iOptionsLength);
				string strId = Encoding.UTF8.GetString(ReadPadded(s, iIdLength));
				string strType = Encoding.UTF8.GetString(ReadPadded(s, iTypeLength));
				byte[] arrData = ReadPadded(s, iDataLength);
				if (arrEnvelope == null)
					arrEnvelope = arrData;
				else
					objAttachments.Add(new Attachment(strId, strType, new MemoryStream(arrData)));
			}
			return arrEnvelope;
		}

		private static void WriteRecord(Stream s, bool bFirst, bool bLast, byte bTypeFormat, string strId, string strType, byte[] arrData)
		{
			byte[] arrId = Encoding.UTF8.GetBytes(strId == null ? string.Empty : strId);
			byte[] arrType = Encoding.UTF8.GetBytes(strType == null ? string.Empty : strType);
			byte[] arrHeader = new byte[12];
			arrHeader[0] = (byte)((1 << 3) | (bFirst ? 0x04 : 0) | (bLast ? 0x02 : 0));
			arrHeader[1] = (byte)(bTypeFormat << 4);
			arrHeader[4] = (byte)(arrId.Length >> 8);
			arrHeader[5] = (byte)arrId.Length;
			arrHeader[6] = (byte)(arrType.Length >> 8);
			arrHeader[7] = (byte)arrType.Length;
			arrHeader[8] = (byte)(arrData.Length >> 24);
			arrHeader[9] = (byte)(arrData.Length >> 16);
			arrHeader[10] = (byte)(arrData.Length >> 8);
			arrHeader[11] = (byte)arrData.Length;
			s.Write(arrHeader, 0, 12);
			WritePadded(s, arrId);
			WritePadded(s, arrType);
			WritePadded(s, arrData);
		}

		private static void WritePadded(Stream s, byte[] arrData)
		{
			s.Write(arrData, 0, arrData.Length);
			s.Write(new byte[3], 0, (4 - arrData.Length % 4) % 4);
		}

		private static byte[] ReadPadded(Stream s, int iLength)
		{
			byte[] arrData = ReadFully(s, iLength);
			ReadFully(s, (4 - iLength % 4) % 4);
			return arrData;
		}

		private static byte[] ReadFully(Stream s, int iLength)
		{
			byte[] arrData = new byte[iLength];
			int iRead = 0;
			while (iRead < iLength)
			{
				int n = s.Read(arrData, iRead, iLength - iRead);
				if (n <= 0)
					throw new EndOfStreamException("The DIME message ends inside a record.");
				iRead += n;
			}
			return arrData;
		}
	}
}
