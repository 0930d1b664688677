using System.Globalization;
using System.Resources;

namespace Lorneno.Client.Resources
{
	/// <summary>
	/// Messages the engine hands to the user, read from the UserMessages resources the same way
	/// FormStrings reads its captions.
	/// </summary>
	public class UserMessages
	{
		public static string LORNENO_ERR_OPEN_FILE
		{
			get { return Keys.GetString("LORNENO_ERR_OPEN_FILE"); }
		}

		public static string HardDisk_Disconnected
		{
			get { return Keys.GetString("HardDisk_Disconnected"); }
		}

		public static string Network_Disconnected
		{
			get { return Keys.GetString("Network_Disconnected"); }
		}

		/// <summary>
		/// Holds {0} for the volume that ran out of space.
		/// </summary>
		public static string ARCHIVALAGENT_ERR_DISKFULL_RESTORE
		{
			get { return Keys.GetString("ARCHIVALAGENT_ERR_DISKFULL_RESTORE"); }
		}

		/// <summary>
		/// A folder name: the default download folder under the desktop.
		/// </summary>
		public static string LORNENO_PARKING
		{
			get { return Keys.GetString("LORNENO_PARKING"); }
		}

		public static string GLOBALS_GOODSTATUS
		{
			get { return Keys.GetString("GLOBALS_GOODSTATUS"); }
		}

		/// <summary>
		/// Holds {0} for the number of days without a backup.
		/// </summary>
		public static string ALERT_NO_BACKUP_DETAIL
		{
			get { return Keys.GetString("ALERT_NO_BACKUP_DETAIL"); }
		}

		public static string GLOBALS_GET_FORMATTED_PROBLEM(string problem)
		{
			return Keys.GetString("GLOBALS_GET_FORMATTED_PROBLEM", problem);
		}

		public class Keys
		{
			private static ResourceManager _ResourceManager = new ResourceManager("Lorneno.Client.Resources.UserMessages", typeof(UserMessages).Assembly);
			private static CultureInfo _Culture = null;

			public static CultureInfo Culture
			{
				get { return _Culture; }
				set { _Culture = value; }
			}

			public static string GetString(string key)
			{
				return _ResourceManager.GetString(key, _Culture);
			}

			public static string GetString(string key, params object[] args)
			{
				return string.Format(_Culture, _ResourceManager.GetString(key, _Culture), args);
			}
		}
	}
}
