using System.Globalization;
using System.Resources;

namespace Lorneno.Client.Resources
{
	public partial class FormStrings
	{
		public partial class Keys
		{
			private static ResourceManager _ResourceManager = new ResourceManager("Lorneno.Client.Resources.FormStrings", typeof(FormStrings).Assembly);
			private static CultureInfo _Culture = null;

			/// <summary>
			/// The culture captions are read under; null reads under the thread's UI culture.
			/// </summary>
			public static CultureInfo Culture
			{
				get { return _Culture; }
				set { _Culture = value; }
			}

			public static string GetString(string key)
			{
				return _ResourceManager.GetString(key, _Culture);
			}

			/// <summary>
			/// Reads the caption and fills its placeholders with args, formatted under Culture.
			/// </summary>
			public static string GetString(string key, params object[] args)
			{
				return string.Format(_Culture, _ResourceManager.GetString(key, _Culture), args);
			}
		}
	}
}
