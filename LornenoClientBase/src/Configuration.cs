/*
 * Defines the shape of the client's XML configuration for XmlSerializer: Configuration maps to a
 * root element named Config in no namespace, and each public field becomes a child element or a
 * wrapped list. The Config* classes hold their settings as attributes, so a file is read by
 * deserializing into Configuration and written by serializing it back. Field initializers supply
 * the value when an attribute is missing on read, and a DefaultValue attribute makes the writer
 * leave an attribute out when the field equals it. Sections missing from the file stay null.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for Configuration.
	/// </summary>
	[XmlRootAttribute("Config", Namespace="", IsNullable=false)]
	public class Configuration
	{
		/// <summary>
		/// Unqualified form writes the Application element without a namespace prefix; the same
		/// setting is used on every section below.
		/// </summary>
		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigApplication Application;

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigScheduler Scheduler;

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigArbussing Arbussing;

		/// <summary>
		/// XmlElement on an array writes one WebConnections element per entry directly under Config
		/// with no wrapper element, and reads the repeated elements back into the array.
		/// </summary>
		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigWebConnection[]  WebConnections;	

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigProxyInformation ProxyInformation;

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigRetrieval Retrieval;

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigMemberShip MemberShip;

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigVersion Version;

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigCompressionProvider CompressionProvider;

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigEncryptionProvider EncryptionProvider;

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigDeviceInformation DeviceInformation;

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigReserved Reserved;

		/// <summary>
		/// XmlArray wraps the list in a WatchLocations element holding WatchLocation children;
		/// IsNullable false means a null entry is left out instead of being written as a nil
		/// element.
		/// </summary>
		[XmlArray(Form=System.Xml.Schema.XmlSchemaForm.Unqualified),XmlArrayItem("WatchLocation", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
		public ConfigWatchLocation[] WatchLocations;

		[XmlArray(Form=System.Xml.Schema.XmlSchemaForm.Unqualified),XmlArrayItem("Filter", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
		public ConfigFilter[] Filters;
		
		/// <summary>
		/// Reuses the WatchLocation item name and type, but the entries sit inside their own
		/// ExcludedWatchLocations wrapper, so the two lists do not mix on read.
		/// </summary>
		[XmlArray(Form=System.Xml.Schema.XmlSchemaForm.Unqualified),XmlArrayItem("WatchLocation", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
		public ConfigWatchLocation[] ExcludedWatchLocations;

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigRefPool ReferencePool;

		/// <summary>
		/// Each RankDetail child carries a Name and an integer Weight; nothing here checks that
		/// names are unique or weights positive.
		/// </summary>
		[XmlArray(Form=System.Xml.Schema.XmlSchemaForm.Unqualified),XmlArrayItem("RankDetail", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
		public ConfigRankDetail[] RankDetails;

		[XmlArray(Form=System.Xml.Schema.XmlSchemaForm.Unqualified),XmlArrayItem("ReferencePoolExcludedFilter", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
		public ConfigReferencePoolExcludedFilter[] ReferencePoolExcludedFilters;

		[XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ConfigFirstTimeRunInfo FirstTimeRunInfo;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor; it creates no sections, so a
		/// freshly built Configuration has every field null until set or read from XML.
		/// </summary>
		public Configuration()
		{
			
		}
	}

	public class ConfigApplication
	{
		/// <summary>
		/// When the value equals the DefaultValue "Lorneno", XmlSerializer omits the attribute,
		/// and the field initializer restores it on read.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.DefaultValueAttribute("Lorneno")]
		public string ApplicationName = "Lorneno";

		/// <summary>
		/// The bool attributes here have no DefaultValue, so AutoLogin is written on every save,
		/// and a file without it reads as false.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public bool AutoLogin;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string ApplicatonType;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string LornenoServerName;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public double PingerInterval;


	}

	public class ConfigArbussing
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string DefaultArbussingFilters;

		/// <summary>
		/// The DefaultValue matches the initializer, so a size of 40960 is left out on write and
		/// restored by the initializer on read; any other size is written.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.DefaultValueAttribute(40960)]
		public int ArbussingChunkSize = 40960;

		/// <summary>
		/// With no DefaultValue, level 9 is always written; if the attribute is missing on read,
		/// the initializer keeps it at 9.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public int CompressionLevel = 9;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.DefaultValueAttribute(4096)]
		public int CompressionChunkSize = 40960;

	}
	
	/// <summary>
	/// Spare slots: eleven strings and five bools. Null strings are left out on write, while the
	/// bools, being value types with no DefaultValue, are always written.
	/// </summary>
	public class ConfigReserved
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Reserved;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Reserved0;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Reserved1;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Reserved2;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Reserved3;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Reserved4;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Reserved5;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Reserved6;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Reserved7;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Reserved8;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Reserved9;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public bool Reserved10;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public bool Reserved11;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public bool Reserved12;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public bool Reserved13;
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public bool Reserved14;
	}

	public class ConfigDeviceInformation
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string DeviceID;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string DeviceName;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Description;
	}

	public class ConfigVersion
	{

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string SchemaVersion;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string ApplicationVersion;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string CompressionVersion;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string EncryptionVersion;
	}

	public class ConfigCompressionProvider
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string ProviderName;
	}

	public class ConfigEncryptionProvider
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string ProviderName;
	}

	public class ConfigMemberShip
	{

		/// <summary>
		/// DefaultValue empty string means an empty MemberID is left out on write, and since the
		/// field has no initializer it comes back as null, not empty, on read.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified),DefaultValue("")]
		public string MemberID;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified), DefaultValue("")]
		public string MemberShipID;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string LoginID;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string MemberName;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Password;

		/// <summary>
		/// SpaceOccupied, SpaceProvided and SpaceLeft are three independent attributes; nothing
		/// here keeps SpaceLeft equal to SpaceProvided minus SpaceOccupied, so each must be set on
		/// its own.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public long SpaceOccupied;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public long SpaceProvided;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public long SpaceLeft;

		/// <summary>
		/// A DateTime attribute is always written as an XML date-time; if it is missing on read,
		/// ValidUpto stays DateTime.MinValue.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public DateTime ValidUpto;
	}

	public class ConfigRetrieval
	{
		/// <summary>
		/// Same pattern as ArbussingChunkSize: 40960 is omitted on write and supplied by the
		/// initializer on read.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.DefaultValueAttribute(40960)]
		public int RetrievalChunkSize = 40960;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.DefaultValueAttribute("Lorneno")]
		public string DefaultDownloadFolder = "Lorneno";

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.DefaultValueAttribute(4096)]
		public int DeCompressionChunkSize = 40960;
	}

	public class ConfigWebConnections
	{
		public ConfigWebConnection[] WebConnection;
	}

	public class ConfigWebConnection
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Name;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string ServiceAddress;

	}

	public class ConfigProxyInformation
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public bool ProxyMode;

		/// <summary>
		/// The port is kept as a string and is not parsed or range-checked here.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string ServerPort;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string ProxyServerName;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string ProxyPassword;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string ProxyUserName;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string DomainName;
	}

	/// <summary>
	/// The interval fields are doubles with no stated unit or bounds; an absent attribute reads as
	/// 0.
	/// </summary>
	public class ConfigScheduler
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public double DefaultSchedulerInterval;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public double ArbussingInterval;

		/// <summary>
		/// NextLorneno and LastArbussed are written on every save and read back as
		/// DateTime.MinValue when missing.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public DateTime NextLorneno;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public double ParkingRefreshInterval;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public DateTime LastArbussed;

	}

	public class ConfigFilter
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string FiltersName;
	}

	public class ConfigFilters
	{
		public ConfigFilter[] Filter;
	}

	public class ConfigWatchLocation
	{
		/// <summary>
		/// Path is stored as given; IncludeSubDirectories reads as false when its attribute is
		/// absent.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Path;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public bool IncludeSubDirectories;
	}

	public class ConfigWatchLocations
	{
		public ConfigWatchLocation[] WatchLocation;
	}

	public class ConfigRefPool
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Path;

		/// <summary>
		/// Size is an int with no unit or limit enforced here; a missing attribute reads as 0.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public int Size;
	}

	public class ConfigRankDetail
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string Name;

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public int Weight;
	}

	public class ConfigRankDetails
	{
		public ConfigRankDetail[] RankDetail;
	}

	public class ConfigReferencePoolExcludedFilter
	{
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string FilterName;
	}

	public class ConfigReferencePoolExcludedFilters
	{
		public ConfigReferencePoolExcludedFilter[] ReferencePoolExcludedFilter;
	}

	public class ConfigFirstTimeRunInfo
	{
		/// <summary>
		/// The initializers make a missing attribute read as true; with no DefaultValue, both flags
		/// are still written on every save, whether true or false.
		/// </summary>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public bool IsPAEFirstTimeRun = true;
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public bool IsPCEFirstTimeRun = true;
	}
}
