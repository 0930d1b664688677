// Stand-in for the client's web services (stubs/LornenoServer): its settings, read from the
// <lornenoServer> section of the program's .config file (the layout is described in App.config).
using System;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace LornenoServer
{
	/// <summary>
	/// The port, the data folder, the compression and encryption providers and the members who may sign in.
	/// </summary>
	[XmlRoot("lornenoServer")]
	public class ServerSettings : IConfigurationSectionHandler
	{
		public const string SectionName = "lornenoServer";

		[XmlAttribute("port")]
		public int Port = 8731;

		[XmlAttribute("dataFolder")]
		public string DataFolder = "LornenoServerData";

		[XmlAttribute("compressionProvider")]
		public string CompressionProvider = "Providerbuffer1";

		[XmlAttribute("encryptionProvider")]
		public string EncryptionProvider = "blowfish";

		[XmlElement("member")]
		public MemberSettings[] Members = new MemberSettings[0];

		/// <summary>
		/// Reads the section of the running program's .config file.
		/// </summary>
		public static ServerSettings Load()
		{
			ServerSettings objSettings = (ServerSettings)ConfigurationManager.GetSection(SectionName);
			if (objSettings == null)
				throw new ConfigurationErrorsException("The .config file has no <" + SectionName + "> section.");
			return objSettings;
		}

		public object Create(object parent, object configContext, XmlNode section)
		{
			return new XmlSerializer(typeof(ServerSettings)).Deserialize(new XmlNodeReader(section));
		}

		/// <summary>
		/// The data folder; a relative one is taken from the program's folder.
		/// </summary>
		public string GetDataFolderPath()
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFolder);
		}

		public MemberSettings FindByLogin(string strLoginID)
		{
			foreach (MemberSettings objMember in Members)
			{
				if (string.Equals(objMember.LoginID, strLoginID, StringComparison.OrdinalIgnoreCase))
					return objMember;
			}
			return null;
		}

		public MemberSettings FindByID(string strMemberID)
		{
			foreach (MemberSettings objMember in Members)
			{
				if (objMember.MemberID == strMemberID)
					return objMember;
			}
			return null;
		}
	}

	/// <summary>
	/// One member: what sign-in checks and what the membership figures start from.
	/// </summary>
	public class MemberSettings
	{
		[XmlAttribute("login")]
		public string LoginID;

		[XmlAttribute("password")]
		public string Password;

		[XmlAttribute("memberID")]
		public string MemberID;

		[XmlAttribute("active")]
		public bool IsActive = true;

		[XmlAttribute("spaceAllocated")]
		public long SpaceAllocated;

		[XmlAttribute("expires", DataType = "date")]
		public DateTime ExpirationDate;
	}
}
