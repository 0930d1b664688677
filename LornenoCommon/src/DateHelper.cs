using System;
using System.Xml;

namespace Lorneno.Common
{
	/// <summary>
	/// Converts dates to and from the GMT text that the web services exchange.
	/// </summary>
	public sealed class DateHelper
	{
		private DateHelper()
		{
		}

		public static string GetGMTFormatedDateTime(DateTime dtDate)
		{
			return XmlConvert.ToString(dtDate, XmlDateTimeSerializationMode.Utc);
		}

		public static DateTime GetParsedDateTimeFromGMT(string strDate)
		{
			return XmlConvert.ToDateTime(strDate, XmlDateTimeSerializationMode.Local);
		}
	}
}
