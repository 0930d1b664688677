using System;
using Microsoft.Win32;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Writes the protection status the archival list reports into the current user's registry
	/// (Software\ZenleRen\CYNENOR), where other programs of the user read it. Mono keeps the
	/// registry in the user's home folder.
	/// </summary>
	public class RegHelper
	{
		private const string STATUSKEY = @"Software\ZenleRen\CYNENOR";

		/// <summary>
		/// The short status, "Good" or "Problem".
		/// </summary>
		public static void WriteQueryStatus(string strStatus)
		{
			WriteValue("QueryStatus", strStatus);
		}

		/// <summary>
		/// The status as a sentence for the user.
		/// </summary>
		public static void WriteQueryStatusString(string strStatus)
		{
			WriteValue("QueryStatusString", strStatus);
		}

		private static void WriteValue(string strName, string strValue)
		{
			using (RegistryKey objKey = Registry.CurrentUser.CreateSubKey(STATUSKEY))
			{
				objKey.SetValue(strName, strValue);
			}
		}
	}
}
