using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Writes an object to XML in a memory stream and reads it back with the XmlSerializer. The
	/// XML is written without a byte order mark, because ConfigurationManager passes the bytes
	/// through ASCII.
	/// </summary>
	public sealed class XMLSerializationHelper
	{
		private XMLSerializationHelper()
		{
		}

		public static MemoryStream Serialize(Type objType, object obj)
		{
			MemoryStream ms = new MemoryStream();
			XmlTextWriter objWriter = new XmlTextWriter(ms, new UTF8Encoding(false));
			objWriter.Formatting = Formatting.Indented;
			new XmlSerializer(objType).Serialize(objWriter, obj);
			objWriter.Flush();
			return ms;
		}

		public static object Deserialize(Type objType, Stream objStream)
		{
			return new XmlSerializer(objType).Deserialize(objStream);
		}
	}
}
