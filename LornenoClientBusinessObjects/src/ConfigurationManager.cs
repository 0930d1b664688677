using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Lorneno.Client.Base;
using Lorneno.Common;
using System.Data;
using Lorneno.Client.Resources;
namespace Lorneno.Client.BusinessObjects
{
	//. step-1:Create delegates for events (they are declared in FilterAndWatchConstants.cs)

	/// <summary>
	/// Provides functions to creates, and updates Configuration in Xml format.
	/// </summary>
	public class ConfigurationManager
	{
		///<summary>
		///$Purpose: To store the actual Configuration Object(config.xml) in memory.
		///$Source: Instanstiated in a private constructor.
		///$Method of Use: By calling public properties and methods.
		///$Example Usage: 
		///****************************************************************************************
		///    Configuration _objConfig=objConfigurationMgr.Load();
		/// 
		///    objConfigurationMgr is an instance of ConfigurationManager.
		///    _objConfig gets loaded with Configuration type - config.xml,
		///****************************************************************************************
		///$End
		///</summary>
		private Configuration _objConfig;

		///<summary>
		///$Purpose: It is local Instance of this class. 
		///$Source: Instantiated in CreateConfiguration().
		///$Method of Use: By calling CreateConfiguration().
		///$Example Usage:
		///*************************************************************************************
		///    ConfigurationManager objConfigurationManager = ConfigurationManager.
		///                                                        CreateConfiguration(FileName);
		///*************************************************************************************
		///$End
		///</summary>
		private static ConfigurationManager _objConfigMgr = null;

		//. step-2:Raise an event in the publisher class that a Configuration Manager has changed



		/// <summary>
		/// Event publisher class to raise an event upon the SchedulerconfigChanged.
		/// </summary>
		public event OnSchedulerChangeHandler OnSchedulerChange = null;

		/// <summary>
		/// Event publisher class to raise an event upon the MemberShip config Changed.
		/// </summary>
		public event OnMemberShipChangeHandler OnMemberShipChange = null;
		/// <summary>
		/// Event publisher class to raise an event upon the Watch Locations config Changed.
		/// </summary>
		public event OnWatchLocationsChangeHandler OnWatchLocationsChange = null;

		/// <summary>
		/// Event publisher class to raise an event upon the Filters config Changed.
		/// </summary>
		public event OnFiltersChangeHandler OnFiltersChange = null;

		/// <summary>
		/// Event publisher class to raise an event upon the Excluded Watch Locations config Changed.
		/// </summary>
		public event OnWatchLocationsChangeHandler OnExWatchLocationChange = null;

		/// <summary>
		/// Event publisher class to raise an event upon the Device Information config Changed.
		/// </summary>
		public event OnDeviceInformationChangeHandler OnDeviceInformationChange = null;

		/// <summary>
		/// Event publisher class to raise an event upon the Reserved Information config Changed.
		/// </summary>
		public event OnReservedInformationChangeHandler OnReservedInformationChange = null;
		/// <summary>
		/// This property is used to access and alter the path of configuration xml file
		/// on the file system.
		/// </summary>
		private string ConfigFilePath = string.Empty;

		/// <summary>
		/// Initialize a new instance of the ConfigurationManager class.
		/// </summary>
		/// <param name="FileName">
		///        The path to the xml file at the file system.
		///</param>
		private ConfigurationManager(string FileName)
		{
			InitConfigMgr(FileName);
		}

		/// <summary>
		/// Hiden Contructor
		/// </summary>
		private ConfigurationManager()
		{
			InitConfigMgr(ConfigFilePath);
		}

		/// <summary>
		/// Accept filePath and initialize
		/// </summary>
		/// <param name="FileName"></param>
		private void InitConfigMgr(string FileName)
		{
			//Initilize the Object
			_objConfig = new Lorneno.Client.Base.Configuration();
			//Validate filename
			if (FileName == null || FileName == string.Empty)
			{
				// The path must be non-empty and must name an existing file. First install has to
				// write the file with CreateDefaultConfiguration before the manager is created.
				throw new ConfigurationNotInitiliazedException();
			}

			//Check the Existance File;

			if (File.Exists(FileName) == false)
			{
				throw new FileNotFoundException("The specified configuration file name does not exist", FileName);
			}

			//Create locale copy of the config file path
			lock(this)
			{
				// The path is set only after both checks pass. An empty or missing file therefore
				// leaves ConfigFilePath unchanged.
				ConfigFilePath = FileName;
			}			
		}

		/// <summary>
		/// Create Instance of ConfigurationManager Class
		/// </summary>
		/// <param name="FileName">
		///Full file path where Configuration File is Kept.
		///</param>
		/// <returns>Instance of ConfigurationManager.</returns>
		public static ConfigurationManager CreateConfiguration(string FileName)
		{
			//Single Instance of this Class should be there
			if(_objConfigMgr == null)
			{
				_objConfigMgr = new ConfigurationManager(FileName);
			}

			return _objConfigMgr;
		}

		/// <summary>
		/// Create Instance of ConfigurationManager Class
		/// </summary>
		/// <returns>Instance of ConfigurationManager.</returns>
		public static ConfigurationManager CreateConfiguration()
		{
			//Single Instance of this Class should be there
			if(_objConfigMgr == null)
			{
				_objConfigMgr = new ConfigurationManager();
			}

			return _objConfigMgr;
		}

		/// <summary>
		/// Save the Xml file stored in Configuration type; 'config.xml',
		/// you can alter all configuration file through single Configuration object 
		/// that maintains all configuration file;
		/// after altering all config file configuration you need to call this method.
		/// </summary>
		public void Save(Configuration objConfig)
		{
			//. Make the Configuration file writable
			FileHelper.ChangeFileAttributesToWritable(ConfigFilePath);
			try
			{
				// The serialize, encrypt and write sequence matches Load and LoadBackedUpFile in
				// reverse: XML text, then ASCII bytes, then Rijndael with the configuration crypto
				// settings. Changing any step here means changing all three readers and writers.
				MemoryStream XmlStream = XMLSerializationHelper.Serialize(objConfig.GetType(),objConfig);
				XmlStream.Seek(0,SeekOrigin.Begin);
				byte[] arrbuff = new byte[XmlStream.Length];
				XmlStream.Read(arrbuff,0,System.Convert.ToInt32(XmlStream.Length));	
				// Bytes go through ASCII both here and in Load, so only characters in the range 0
				// to 127 round-trip unchanged. Any setting value outside that range comes back
				// altered.
				string strRead = System.Text.Encoding.ASCII.GetString(arrbuff);
				CryptoSettingsGenerator objCryptoGenerator = new CryptoSettingsGenerator();
				CryptoSettings objCryptoSettings = objCryptoGenerator.GetConfigurationCryptoSettings();
				string strToWrite = RijndaelCryptoHelper.Encrypt(strRead,objCryptoSettings);
				// StreamWriter on this path overwrites the whole file.
				// FileHelper.ChangeFileAttributesToWritable runs first so a read-only attribute
				// does not turn this into UnauthorizedAccessException.
				StreamWriter  objWriter = new StreamWriter(ConfigFilePath);
				objWriter.Write(strToWrite);
				objWriter.Flush();
				objWriter.Close();
				
			}
			//Check for Unauthorized access for Folder.
			catch(UnauthorizedAccessException objEx)
			{
				throw new ConfigurationSaveException("Error: Access to path is denied.", objEx);
			}
				//Check for Schema Validation failed
			catch(FileNotFoundException objEx)
			{
				throw new ConfigurationSaveException("Error: Schema of the object to be serialized is not valid.", objEx);
			}
				//Check for XmlSerialization not proper
			catch(InvalidOperationException objEx)
			{
				throw new ConfigurationSaveException("Error: XMLSerializer object to serialize the object is not of valid type.", objEx);
			}
				//Check for incorrect type of object
			catch(System.Runtime.Serialization.SerializationException objEx)
			{
				throw new ConfigurationSaveException("Error: Unable to serialize the object.", objEx);
			}
				//Check in case error in accessing file.
			catch(System.IO.IOException objEx)
			{
				throw new ConfigurationSaveException("Error: Unable to serialize the object.", objEx);
			}
				//Raise General exception in case some exception.
			catch(Exception ex)
			{
				throw new ConfigurationSaveException("Error: Unable to serialize the object.", ex);
			}

			//Back Up file for salvage
			try
			{
				// The backup is refreshed only after the main write succeeds, so the .Bak copy
				// always mirrors the last file that was fully written. A failed copy is published,
				// not thrown, and the save still counts as done.
				File.Copy(ConfigFilePath,GetBackupFilePath(),true);
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
		}

		/// <summary>
		/// Saves the Xml file stored in Configuration type; 'config.xml',
		/// </summary>
		public void Save()
		{
			//Make the Configuration file writable
			FileHelper.ChangeFileAttributesToWritable(ConfigFilePath);
			try
			{
				ConfigScheduler objConfigScheduler = _objConfig.Scheduler;
				// The file stores NextLorneno in local time while memory holds it in UTC. This
				// converts to local just before serializing, and the block after the write
				// converts it back.
				objConfigScheduler.NextLorneno = _objConfig.Scheduler.NextLorneno.ToLocalTime();
				
				//Setting back to config for Arbussing
				_objConfig.Scheduler = objConfigScheduler;
				//Adding Default Arbussing Timeout of 15 minutes,to fix backward compatibility issues.
				if(_objConfig.Scheduler.ArbussingInterval == 0)
				{
					_objConfig.Scheduler.ArbussingInterval = 900000.00; 
				}
				if(_objConfig.Scheduler.DefaultSchedulerInterval == 0)
				{
					_objConfig.Scheduler.DefaultSchedulerInterval = 900000.00; 
				}
				
				MemoryStream XmlStream = XMLSerializationHelper.Serialize(_objConfig.GetType(),_objConfig);
				XmlStream.Seek(0,SeekOrigin.Begin);
				byte[] arrbuff = new byte[XmlStream.Length];
				XmlStream.Read(arrbuff,0,System.Convert.ToInt32(XmlStream.Length));	
				string strRead = System.Text.Encoding.ASCII.GetString(arrbuff);
				CryptoSettingsGenerator objCryptoGenerator = new CryptoSettingsGenerator();
				CryptoSettings objCryptoSettings = objCryptoGenerator.GetConfigurationCryptoSettings();
				string strToWrite = RijndaelCryptoHelper.Encrypt(strRead,objCryptoSettings);
				StreamWriter  objWriter = new StreamWriter(ConfigFilePath);
				objWriter.Write(strToWrite);
				objWriter.Flush();
				objWriter.Close();

                //Converting back the config object with UTC time
                // save it in config object
                ConfigScheduler objLocalConfigScheduler = _objConfig.Scheduler;
                objLocalConfigScheduler.NextLorneno = _objConfig.Scheduler.NextLorneno.ToUniversalTime();

                //Setting back to config for Arbussing
                _objConfig.Scheduler = objLocalConfigScheduler;

			}
				//Check for Unauthorized access for Folder.
			catch(UnauthorizedAccessException objEx)
			{
				throw new ConfigurationSaveException("Error: Access to path is denied.", objEx);
			}
				//Check for Schema Validation failed
			catch(FileNotFoundException objEx)
			{
				throw new ConfigurationSaveException("Error: Schema of the object to be serialized is not valid.", objEx);
			}
				//Check for XmlSerialization not proper
			catch(InvalidOperationException objEx)
			{
				throw new ConfigurationSaveException("Error: XMLSerializer object to serialize the object is not of valid type.", objEx);
			}
				//Check for incorrect type of object
			catch(System.Runtime.Serialization.SerializationException objEx)
			{
				throw new ConfigurationSaveException("Error: Unable to serialize the object.", objEx);
			}
				//Check in case error in accessing file.
			catch(System.IO.IOException objEx)
			{
				throw new ConfigurationSaveException("Error: Unable to serialize the object.", objEx);
			}

			
			//Back Up file for salvage
			try
			{
				// Same rule as in Save(Configuration): the backup is copied only after a
				// successful write, and a copy failure is published without failing the save.
				File.Copy(ConfigFilePath,GetBackupFilePath(),true);
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
		}
				
		/// <summary>
		/// Loads the Xml file stored in Configuration type; 'config.xml',
		/// it lets control to load config file in ConfigurationManager object.
		/// </summary>		
		public void Load()
		{
			try
			{
				StreamReader objStreamReader = null;
				MemoryStream fileStream = null;

				try
				{
					objStreamReader = new StreamReader(ConfigFilePath);
					byte[] arrbuff = new byte [objStreamReader.BaseStream.Length];
					objStreamReader.BaseStream.Read(arrbuff,0,System.Convert.ToInt32(objStreamReader.BaseStream.Length));	
					string strRead = System.Text.Encoding.ASCII.GetString(arrbuff);
					CryptoSettingsGenerator objCryptoGenerator = new CryptoSettingsGenerator();
					CryptoSettings objCryptoSettings = objCryptoGenerator.GetConfigurationCryptoSettings();
					string strToRead = RijndaelCryptoHelper.Decrypt(strRead,objCryptoSettings);
				
						
					byte [] arrbuffToWrite = System.Text.Encoding.ASCII.GetBytes(strToRead);
					fileStream = new MemoryStream();
					fileStream.Write(arrbuffToWrite,0,arrbuffToWrite.Length);
					fileStream.Seek(0,SeekOrigin.Begin);
					// Deserialization uses the type of the current _objConfig. This relies on
					// InitConfigMgr or SetConfiguration having set it to a non-null Configuration.
					_objConfig = (Configuration)XMLSerializationHelper.Deserialize(_objConfig.GetType(),fileStream);
				}
				finally
				{
					if(objStreamReader != null)
					{
						objStreamReader.Close();
					}
					if(fileStream != null)
					{
						fileStream.Close();
					}

				}

				//Converting to UTC time to lorneno
				ConfigScheduler objConfigScheduler = _objConfig.Scheduler;
				objConfigScheduler.NextLorneno = objConfigScheduler.NextLorneno.ToUniversalTime();


				//Adding Default Arbussing Timeout of 15 minutes,to fix backward compatibility issues.
				if(_objConfig.Scheduler.ArbussingInterval == 0)
				{
					_objConfig.Scheduler.ArbussingInterval = 900000.00; 
				}
				
				//Adding Default Arbussing Timeout of 15 minutes,to fix backward compatibility issues.
				if(_objConfig.Scheduler.DefaultSchedulerInterval == 0)
				{
					_objConfig.Scheduler.DefaultSchedulerInterval = 900000.00; 
				}		
				// The modified scheduler is assigned back so the UTC conversion takes effect. The
				// interval defaults above are applied through _objConfig.Scheduler before this
				// assignment.
				_objConfig.Scheduler = objConfigScheduler;			
				//Converting to UTC time
				ConfigMemberShip objConfigMemberShip = _objConfig.MemberShip;
				// ValidUpto is held in UTC from here on. Save writes it without converting it
				// back.
				objConfigMemberShip.ValidUpto = objConfigMemberShip.ValidUpto.ToUniversalTime();
				_objConfig.MemberShip = objConfigMemberShip;

				
			}
				//Check for Unauthorized access for Folder.
			catch(UnauthorizedAccessException objEx)
			{
				throw new ConfigurationLoadException("Error: Access to path is denied.", objEx);
			}
				//Check for Schema Validation failed
			catch(FileNotFoundException objEx)
			{
				// A missing main file falls back to the .Bak copy written by the last successful
				// Save. The load fails only when the backup is absent or unreadable too.
				_objConfig = LoadBackedUpFile();
								
				if(_objConfig == null)
				{
					throw new ConfigurationLoadException("Error: Schema of the object to be serialized is not valid.", objEx);
				}
			}
				//Check for XmlSerialization not proper
			catch(InvalidOperationException objEx)
			{
				throw new ConfigurationLoadException("Error: XMLSerializer object to serialize the object is not of valid type.", objEx);
			}
				//Check for incorrect type of object
			catch(System.Runtime.Serialization.SerializationException objEx)
			{
				// A main file that cannot be deserialized, for example a truncated or corrupt one,
				// also falls back to the backup. LoadBackedUpFile returns null rather than
				// throwing, so the null check decides the outcome.
				_objConfig = LoadBackedUpFile();
				
				if(_objConfig == null)
				{
					throw new ConfigurationLoadException("Error: Unable to serialize the object.", objEx);
				}
			}
				//Check in case error in accessing file.
			catch(System.IO.IOException objEx)
			{
				// A disk-full IOException is rethrown as DiskFullException. Any other IOException
				// is rethrown as a load failure.
				if(IsDiskFull(objEx))
				{
					throw new DiskFullException(string.Format("ERR_DISKFULL","Deserialization"),objEx);
				}
				throw new ConfigurationLoadException("Error: Unable to serialize the object.", objEx);

			}				
				//Raise General exception in case some exception.
			catch(Exception ex)
			{
				// A general failure is always rethrown as a load failure.
				throw new ConfigurationLoadException("Error: Unable to serialize the object.", ex);
			}
		}

		/// <summary>
		/// Loads the Back Up Xml file stored in Configuration type; 'config.xml.Bak',
		/// it lets control to load config file in ConfigurationManager object.
		/// </summary>		
		private Configuration LoadBackedUpFile()
		{
			try
			{
				// A missing backup yields null rather than an exception, so callers treat it the
				// same as an unreadable backup.
				if(File.Exists(GetBackupFilePath()))
				{
					StreamReader objStreamReader = new StreamReader(GetBackupFilePath());
						
					byte[] arrbuff = new byte [objStreamReader.BaseStream.Length];
					objStreamReader.BaseStream.Read(arrbuff,0,System.Convert.ToInt32(objStreamReader.BaseStream.Length));	
					string strRead = System.Text.Encoding.ASCII.GetString(arrbuff);
					CryptoSettingsGenerator objCryptoGenerator = new CryptoSettingsGenerator();
					CryptoSettings objCryptoSettings = objCryptoGenerator.GetConfigurationCryptoSettings();
					string strToRead = RijndaelCryptoHelper.Decrypt(strRead,objCryptoSettings);				
						
					byte [] arrbuffToWrite = System.Text.Encoding.ASCII.GetBytes(strToRead);
					MemoryStream fileStream = new MemoryStream();
					fileStream.Write(arrbuffToWrite,0,arrbuffToWrite.Length);
					fileStream.Seek(0,SeekOrigin.Begin);
					
					// The XML is decoded the same way as in Load: ASCII, then Rijndael, then XML.
					// UTC normalisation and interval defaults are not applied to a configuration
					// restored here.
					return (Configuration)XMLSerializationHelper.Deserialize(typeof(Configuration),fileStream);
				}

				return null;
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				return null;
			}
		}

		/// <summary>
		/// Sets the settings for the application.
		/// </summary>
		/// <param name="objApplication">
		///    An instance of Application, containing settings for the application.
		/// </param>
		public void SetApplicationConfiguration(ConfigApplication objApplication)
		{
			_objConfig.Application = objApplication;
		}

		/// <summary>
		/// Get Application level configuration information.
		/// </summary>
		/// <returns>Configuration information of Application.</returns>
		public ConfigApplication GetApplicationConfiguration()
		{
			return  _objConfig.Application;
		}

		public ConfigFirstTimeRunInfo GetApplicationFirstTimeRunInfo()
		{
			return  _objConfig.FirstTimeRunInfo;
		}

		public void SetApplicationFirstTimeRunInfo(ConfigFirstTimeRunInfo objConfigFirstTimeRun)
		{			
			_objConfig.FirstTimeRunInfo = objConfigFirstTimeRun;
		}

		/// <summary>
		/// Get Arbussing level configuration information.
		/// </summary>
		/// <returns>Configuration information of Arbussing.</returns>
		public ConfigArbussing GetArbussingConfiguration()
		{
			return  _objConfig.Arbussing;
		}

		/// <summary>
		/// Sets the settings for the Arbussing.
		/// </summary>
		/// <param name="objArbussing">
		///    An instance of Arbussing, containing settings for the Arbussing.
		/// </param>
		public void SetArbussingConfiguration(ConfigArbussing objArbussing)
		{
			_objConfig.Arbussing = objArbussing;
		}

		/// <summary>
		/// Sets the settings for the Excluded Watch Locations.
		/// </summary>
		/// <param name="arrExcludedWatchLocations">
		///    An array of WatchLocation(s), containing settings for the Excluded Watch Locations.
		/// </param>
		public void SetExcludedWatchLocationsConfiguration(ConfigWatchLocation[] arrExcludedWatchLocations)
		{
			_objConfig.ExcludedWatchLocations = arrExcludedWatchLocations;
			
			// Fires only when there are subscribers. The new array is stored before the event, so
			// handlers can read it back through the getter.
			if(OnExWatchLocationChange != null)
			{
				FireOnExcludedWatchLocationsChange(arrExcludedWatchLocations);
			}
		}

		/// <summary>
		/// Provies Excluded Watch Locations configuration information.
		/// </summary>
		/// <returns>An array of WatchLocation(s), configuration information of Excluded Watch Locations.</returns>
		public ConfigWatchLocation[] GetExcludedWatchLocationsConfiguration()
		{
			return _objConfig.ExcludedWatchLocations;
		}

		/// <summary>
		/// Sets the settings for the Filters.
		/// </summary>
		/// <param name="arrFilters">
		///    An array of Filter(s), containing settings for the Filters.
		/// </param>
		public void SetFiltersConfiguration(ConfigFilter[] arrFilters)
		{
			_objConfig.Filters = arrFilters;
			// The filters are stored first, then subscribers receive the same array instance.
			if(OnFiltersChange != null)
			{
				FireOnFiltersChange(arrFilters);
			}
		}

		/// <summary>
		/// Provies Filters configuration information.
		/// </summary>
		/// <returns>An array of Filter(s), configuration information of Filters.</returns>
		public ConfigFilter[] GetFiltersConfiguration()
		{
			return _objConfig.Filters;
		}

		/// <summary>
		/// Sets the settings for the Version.
		/// </summary>
		/// <param name="objVersion">
		///    An instance of Version, containing settings for the Version.
		/// </param>
		public void SetVersionConfiguration(ConfigVersion objVersion)
		{
			lock(this)
			{
				_objConfig.Version = objVersion;
			}
		}

		/// <summary>
		/// Provies Version configuration information.
		/// </summary>
		/// <returns>Configuration information of Version.</returns>
		public ConfigVersion GetVersionConfiguration()
		{
			return _objConfig.Version;
		}

		/// <summary>
		/// Sets the settings for the MemberShip.
		/// </summary>
		/// <param name="objMemberShip">
		///    An instance of MemberShip, containing settings for the MemberShip.
		/// </param>
		public void SetMemberShipConfiguration(ConfigMemberShip objMemberShip)
		{
			lock(this)
			{
				_objConfig.MemberShip = objMemberShip;
			}

			// Subscribers are notified after the lock is released, so a handler that calls back
			// into this manager does not run while holding the lock.
			if(OnMemberShipChange != null)
			{
				FireOnMemberShipChange(objMemberShip);
			}
		}

		/// <summary>
		/// Provies MemberShip configuration information.
		/// </summary>
		/// <returns>Configuration information of MemberShip.</returns>
		public ConfigMemberShip GetMemberShipConfiguration()
		{
			return _objConfig.MemberShip;
		}
			
		/// <summary>
		/// Sets the settings for the Scheduler.
		/// </summary>
		/// <param name="objScheduler">
		///    An instance of Scheduler, containing settings for the Scheduler.
		/// </param>
		public void SetSchedulerConfiguration(ConfigScheduler objScheduler)
		{
			lock(this)
			{
				_objConfig.Scheduler = objScheduler;
			}

			// The event fires after the lock is released and passes the same object that was
			// stored, so a handler sees what GetSchedulerConfiguration now returns.
			if(OnSchedulerChange != null)
			{
				FireOnSchedulerChange(objScheduler);
			}
		}

		/// <summary>
		/// Provies Scheduler configuration information.
		/// </summary>
		/// <returns>Configuration information of Scheduler.</returns>
		public ConfigScheduler GetSchedulerConfiguration()
		{			
			return _objConfig.Scheduler;
		}

		/// <summary>
		/// Sets the settings for the WebConnection.
		/// </summary>
		/// <param name="arrWebConnections">
		///    An array of WebConnection(s), containing settings for the WebConnection.
		/// </param>
		public void SetWebConnectionConfiguration(ConfigWebConnection[] arrWebConnections)
		{
			lock(this)
			{
				_objConfig.WebConnections = arrWebConnections;
			}
		}

		/// <summary>
		/// Provies WebConnection configuration information.
		/// </summary>
		/// <returns>An array of WebConnection(s), configuration information of WebConnection.</returns>
		public ConfigWebConnection[] GetWebConnectionConfiguration()
		{
			return _objConfig.WebConnections;
		}

		/// <summary>
		/// Sets the settings for the Proxy Information.
		/// </summary>
		/// <param name="objConfigProxy">
		///    An instance of Proxy Information, containing settings for the Proxy Information.
		/// </param>
		public void SetProxyInformation(ConfigProxyInformation objConfigProxy)
		{
			_objConfig.ProxyInformation = objConfigProxy;
		}

		/// <summary>
		/// Provides Proxy configuration information.
		/// </summary>
		/// <returns>Configuration information of Proxy.</returns>
		public ConfigProxyInformation GetProxyInformation()
		{
			return _objConfig.ProxyInformation;
		}

		/// <summary>
		/// Sets the settings for the Retrieval.
		/// </summary>
		/// <param name="objRetrieval">
		///    An instance of Retrieval, containing settings for the Retrieval.
		/// </param>
		public void SetRetrievalConfiguration(ConfigRetrieval objRetrieval)
		{
			_objConfig.Retrieval = objRetrieval;
		}

		/// <summary>
		/// Provies Retrieval configuration information.
		/// </summary>
		/// <returns>Configuration information of Retrieval.</returns>
		public ConfigRetrieval GetRetrievalConfiguration()
		{
			return _objConfig.Retrieval;
		}

		/// <summary>
		/// Sets the settings for the Watch Locations.
		/// </summary>
		/// <param name="arrWatchLocations">
		///    An array of WatchLocation(s), containing settings for the Watch Locations.
		/// </param>
		public void SetWatchLocationsConfiguration(ConfigWatchLocation[] arrWatchLocations)
		{
			_objConfig.WatchLocations = arrWatchLocations;

			// Watch locations are replaced wholesale. Subscribers receive the new array, not a
			// difference from the old one.
			if(OnWatchLocationsChange != null)
			{
				FireOnWatchLocationsChange(arrWatchLocations);
			}			
		}

		/// <summary>
		/// Provies Watch Locations configuration information.
		/// </summary>
		/// <returns>An array of WatchLocation(s), configuration information of Watch Locations.</returns>
		public ConfigWatchLocation[] GetWatchLocationsConfiguration()
		{
			return _objConfig.WatchLocations;
		}

		/// <summary>
		/// Sets the settings for the Rank Details.
		/// </summary>
		/// <param name="arrRankDetails">
		///    An array of Rank Details, containing settings for the Rank Details.
		/// </param>
		public void SetRankDetailsConfiguration(ConfigRankDetail [] arrRankDetails)
		{
			_objConfig.RankDetails = arrRankDetails;
		}

		/// <summary>
		/// Provies Rank Details configuration information.
		/// </summary>
		/// <returns>An array of Rank Details, configuration information of Rank Details.</returns>
		public ConfigRankDetail[] GetRankDetailsConfiguration()
		{
			return _objConfig.RankDetails;
		}

		/// <summary>
		/// Sets the settings for the Device Information.
		/// </summary>
		/// <param name="objConfigDeviceInformation">
		///    An instance of Device Information, containing settings for the Device Information.
		/// </param>
		public void SetDeviceConfiguration(ConfigDeviceInformation objConfigDeviceInformation)
		{
			_objConfig.DeviceInformation = objConfigDeviceInformation; 

			if(OnDeviceInformationChange != null)
			{
				FireOnDeviceInformationChange(objConfigDeviceInformation);
			}
		}

		/// <summary>
		/// Provies Device Infomation configuration information.
		/// </summary>
		/// <returns>Configuration information of Device Information.</returns>
		public ConfigDeviceInformation GetDeviceConfiguration()
		{
			return _objConfig.DeviceInformation;
		}

		/// <summary>
		/// Sets the settings for the Reserved.
		/// </summary>
		/// <param name="objConfigReserved">
		///    An instance of Reserved, containing settings for the Reserved.
		/// </param>
		public void SetReservedConfiguration(ConfigReserved objConfigReserved)
		{
			_objConfig.Reserved = objConfigReserved; 

			if(OnReservedInformationChange != null)
			{
				FireOnReservedInformationChange(objConfigReserved);
			}
		}

		/// <summary>
		/// Provies Reserved configuration information.
		/// </summary>
		/// <returns>Configuration information of Reserved.</returns>
		public ConfigReserved GetReservedConfiguration()
		{
			return _objConfig.Reserved;
		}

		/// <summary>
		/// Sets the settings for the Compression Provider.
		/// </summary>
		/// <param name="objCompressionProvider">
		///    An instance of CCompression Provider, containing settings for the Compression Provider.
		/// </param>
		public void SetCompressionProviderConfiguration(ConfigCompressionProvider objCompressionProvider)
		{
			lock(this)
			{
				_objConfig.CompressionProvider = objCompressionProvider;
			}
		}

		/// <summary>
		/// Provies Compression configuration information.
		/// </summary>
		/// <returns>ConfigCompressionProvider object.</returns>
		public ConfigCompressionProvider GetCompressionProviderConfiguration()
		{
			return _objConfig.CompressionProvider;
		}

		/// <summary>
		/// Sets the settings for the Encryption Provider.
		/// </summary>
		/// <param name="objEncryptionProvider">
		///    An instance of Encryption Provider, containing settings for the Encryption Provider.
		/// </param>
		public void SetEncryptionProviderConfiguration(ConfigEncryptionProvider objEncryptionProvider)
		{
			lock(this)
			{
				_objConfig.EncryptionProvider = objEncryptionProvider;
			}
		}

		/// <summary>
		/// Provies Encryption configuration information.
		/// </summary>
		/// <returns>ConfigEncryptionProvider object.</returns>
				public ConfigEncryptionProvider GetEncryptionProviderConfiguration()
		{
			return _objConfig.EncryptionProvider;
		}

		/// <summary>
		/// Sets the settings for the Reference Pool.
		/// </summary>
		/// <param name="objRefPool">
		///    An instance of Reference Pool, containing settings for the Reference Pool.
		/// </param>
		public void SetReferencePoolConfiguration(ConfigRefPool objRefPool)
		{
			lock(this)
			{
				_objConfig.ReferencePool = objRefPool;
			}
		}

		/// <summary>
		/// Provies Reference Pool configuration information.
		/// </summary>
		/// <returns>Configuration information of Reference Pool.</returns>
		public ConfigRefPool GetReferencePoolConfiguration()
		{
			return _objConfig.ReferencePool;
		}

		/// <summary>
		/// Sets the settings for the Reference Pool Excluded Files.
		/// </summary>
		/// <param name="arrExcludedFilters">
		///    An array of Reference Pool Excluded Filters, containing settings for the Reference Pool Excluded Filters.
		/// </param>
		public void SetReferencePoolExcludedFilters(ConfigReferencePoolExcludedFilter[] arrExcludedFilters)
		{
			_objConfig.ReferencePoolExcludedFilters = arrExcludedFilters;
		}

		/// <summary>
		/// Provides Reference Pool Excluded Filters configuration information.
		/// </summary>
		/// <returns>An array of Reference Pool Excluded Filters, configuration information of Reference Pool Excluded Filters.</returns>
		public ConfigReferencePoolExcludedFilter[] GetReferencePoolExcludedFilters()
		{
			return _objConfig.ReferencePoolExcludedFilters;
		}

		/// <summary>
		/// This method checks whether the disk space is full or not
		/// </summary>
		/// <param name="ex"></param>
		/// <returns></returns>
		private bool IsDiskFull(Exception ex)
		{
			// Matches the exact type and English message text. A subclass of IOException, or a
			// message in another language, returns false, and Load then swallows the error.
			if(ex.GetType() == typeof(System.IO.IOException) && ex.Message == "There is not enough space on the disk.")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// A public method to set Configuration manager's constant object.
		/// The intent is to be used by test cases only.
		/// </summary>
		/// <param name="config">Configuration containing the parameters</param>
		internal void SetConfiguration(Configuration config)
		{
			// A null configuration is ignored, so the current in-memory state is kept.
			if(config != null)
			{
				_objConfig = config;
			}
		}

		/// <summary>
		/// Method to create a default configuration purely for First Time Install of the application..
		/// </summary>
		/// <param name="strConfigFilePath"></param>
		public static void CreateDefaultConfiguration(string strConfigFilePath, Configuration oConfig)
		{
			// Builds a first-install configuration. Only the watch locations, excluded watch
			// locations and filters come from oConfig, so oConfig must be non-null. Every other
			// section comes from the GetDefault methods.
			Configuration objConfig = new Configuration();
			objConfig.Application = GetDefaultApplicationConfiguration();
			objConfig.Arbussing = GetDefaultArbussingConfiguration();
			//Only this section is depicted from Payload
			objConfig.ExcludedWatchLocations = oConfig.ExcludedWatchLocations;
			objConfig.Filters = oConfig.Filters;
			objConfig.WatchLocations = oConfig.WatchLocations;
			//Only this section is depicted from Payload
			objConfig.Version = GetDefaultVersionConfiguration();
			objConfig.MemberShip = GetDefaultMemberShipConfiguration();
			objConfig.Scheduler = GetDefaultSchedulerConfiguration();
			objConfig.WebConnections = GetDefaultWebConnectionConfiguration();
			objConfig.Retrieval = GetDefaultRetrievalConfiguration();
			objConfig.ProxyInformation = GetDefaultProxyInformation();
			objConfig.CompressionProvider = GetDefaultCompressionProvider();
			objConfig.EncryptionProvider = GetDefaultEncryptionProvider();
			objConfig.DeviceInformation = GetDefaultDeviceInformationConfiguration();
			objConfig.Reserved = GetDefaultReservedConfiguration();
			// This overload marks Reserved5 as "true" on top of the defaults. The other overload
			// leaves Reserved5 as ConfigReserved constructs it.
			objConfig.Reserved.Reserved5 = "true";
			objConfig.Reserved = objConfig.Reserved;
			objConfig.RankDetails = GetDefaultRankDetails();
			objConfig.ReferencePool = GetDefaultRefPoolConfiguration();
			objConfig.ReferencePoolExcludedFilters = GetDefaultReferencePoolExcludedFilters();
			objConfig.FirstTimeRunInfo = GetDefaultFirstTimeRunInfo();

			//Make sure that the configuration file is read/write
			FileHelper.ChangeFileAttributesToWritable(strConfigFilePath);

			try
			{
				MemoryStream XmlStream = XMLSerializationHelper.Serialize(objConfig.GetType(),objConfig);
				XmlStream.Seek(0,SeekOrigin.Begin);
				byte[] arrbuff = new byte[XmlStream.Length];
				XmlStream.Read(arrbuff,0,System.Convert.ToInt32(XmlStream.Length));	
				
				string strRead = System.Text.Encoding.ASCII.GetString(arrbuff);
				CryptoSettingsGenerator objCryptoGenerator = new CryptoSettingsGenerator();
				CryptoSettings objCryptoSettings = objCryptoGenerator.GetConfigurationCryptoSettings();
				string strToWrite = RijndaelCryptoHelper.Encrypt(strRead,objCryptoSettings);
				StreamWriter  objWriter = new StreamWriter(strConfigFilePath);
				objWriter.Write(strToWrite);
				objWriter.Flush();
				objWriter.Close();
				
				XmlStream.Close();
			}
				//Check for Unauthorized access for Folder.
			catch(UnauthorizedAccessException objEx)
			{
				throw new ConfigurationSaveException("Error: Access to path is denied.", objEx);
			}
				//Check for Schema Validation failed
			catch(FileNotFoundException objEx)
			{
				throw new ConfigurationSaveException("Error: Schema of the object to be serialized is not valid.", objEx);
			}
				//Check for XmlSerialization not proper
			catch(InvalidOperationException objEx)
			{
				throw new ConfigurationSaveException("Error: XMLSerializer object to serialize the object is not of valid type.", objEx);
			}
				//Check for incorrect type of object
			catch(System.Runtime.Serialization.SerializationException objEx)
			{
				throw new ConfigurationSaveException("Error: Unable to serialize the object.", objEx);
			}
				//Check in case error in accessing file.
			catch(System.IO.IOException objEx)
			{
				throw new ConfigurationSaveException("Error: Unable to serialize the object.", objEx);
			}
				//Raise General exception in case some exception.
			catch(Exception ex)
			{
				throw new ConfigurationSaveException("Error: Unable to serialize the object.", ex);
			}

			// Reuses the existing singleton if there is one, otherwise binds it to
			// Helper.GetConfigXMLPath(). That path is not necessarily strConfigFilePath, and the
			// file must already exist there or InitConfigMgr throws FileNotFoundException.
			_objConfigMgr = CreateConfiguration(Helper.GetConfigXMLPath());

			// Installs the freshly built defaults in memory, so callers need no Load before
			// reading sections after first install.
			_objConfigMgr.SetConfiguration(objConfig);
		}

		public static void CreateDefaultConfiguration(string strConfigFilePath)
		{
			// First-install configuration built entirely from defaults. Watch locations and
			// filters start as empty arrays, not null.
			Configuration objConfig = new Configuration();
			objConfig.Application = GetDefaultApplicationConfiguration();
			objConfig.Arbussing = GetDefaultArbussingConfiguration();
			objConfig.Filters = GetDefaultFiltersConfiguration();
			objConfig.Version = GetDefaultVersionConfiguration();
			objConfig.MemberShip = GetDefaultMemberShipConfiguration();
			objConfig.Scheduler = GetDefaultSchedulerConfiguration();
			objConfig.WebConnections = GetDefaultWebConnectionConfiguration();
			objConfig.Retrieval = GetDefaultRetrievalConfiguration();
			objConfig.WatchLocations = GetDefaultWatchLocationsConfiguration();
			objConfig.ProxyInformation = GetDefaultProxyInformation();		
			objConfig.DeviceInformation = GetDefaultDeviceInformationConfiguration();
			objConfig.Reserved = GetDefaultReservedConfiguration();
			objConfig.CompressionProvider = GetDefaultCompressionProvider();
			objConfig.EncryptionProvider = GetDefaultEncryptionProvider();
			objConfig.ExcludedWatchLocations = GetDefaultExcludedWatchLocationsConfiguration();
			objConfig.RankDetails = GetDefaultRankDetails();
			objConfig.ReferencePool = GetDefaultRefPoolConfiguration();
			objConfig.ReferencePoolExcludedFilters = GetDefaultReferencePoolExcludedFilters();
			objConfig.FirstTimeRunInfo = GetDefaultFirstTimeRunInfo();

			//Make sure that the configuration file is read/write
			FileHelper.ChangeFileAttributesToWritable(strConfigFilePath);

			try
			{
				MemoryStream XmlStream = XMLSerializationHelper.Serialize(objConfig.GetType(),objConfig);
				XmlStream.Seek(0,SeekOrigin.Begin);
				byte[] arrbuff = new byte[XmlStream.Length];
				XmlStream.Read(arrbuff,0,System.Convert.ToInt32(XmlStream.Length));	
				string strRead = System.Text.Encoding.ASCII.GetString(arrbuff);
				CryptoSettingsGenerator objCryptoGenerator = new CryptoSettingsGenerator();
				CryptoSettings objCryptoSettings = objCryptoGenerator.GetConfigurationCryptoSettings();
				string strToWrite = RijndaelCryptoHelper.Encrypt(strRead,objCryptoSettings);
				StreamWriter  objWriter = new StreamWriter(strConfigFilePath);
				objWriter.Write(strToWrite);
				objWriter.Flush();
				objWriter.Close();
				
			}
				//Check for Unauthorized access for Folder.
			catch(UnauthorizedAccessException objEx)
			{
				throw new ConfigurationSaveException("Error: Access to path is denied.", objEx);
			}
				//Check for Schema Validation failed
			catch(FileNotFoundException objEx)
			{
				throw new ConfigurationSaveException("Error: Schema of the object to be serialized is not valid.", objEx);
			}
				//Check for XmlSerialization not proper
			catch(InvalidOperationException objEx)
			{
				throw new ConfigurationSaveException("Error: XMLSerializer object to serialize the object is not of valid type.", objEx);
			}
				//Check for incorrect type of object
			catch(System.Runtime.Serialization.SerializationException objEx)
			{
				throw new ConfigurationSaveException("Error: Unable to serialize the object.", objEx);
			}
				//Check in case error in accessing file.
			catch(System.IO.IOException objEx)
			{
				throw new ConfigurationSaveException("Error: Unable to serialize the object.", objEx);
			}
				//Raise General exception in case some exception.
			catch(Exception ex)
			{
				throw new ConfigurationSaveException("Error: Unable to serialize the object.", ex);
			}

			// Same binding rule as the other overload: the singleton uses
			// Helper.GetConfigXMLPath(), regardless of strConfigFilePath.
			_objConfigMgr = CreateConfiguration(Helper.GetConfigXMLPath());

			_objConfigMgr.SetConfiguration(objConfig);
		}

		/// <summary>
		/// Returns the default application configuration object
		/// </summary>
		/// <returns></returns>
		private static ConfigApplication GetDefaultApplicationConfiguration()
		{
			ConfigApplication objAppConfig = new ConfigApplication();
			objAppConfig.ApplicationName = System.Configuration.ConfigurationSettings.AppSettings["ApplicationName"];
			objAppConfig.AutoLogin = false;
			objAppConfig.ApplicatonType = ApplicationType.ManualLorneno.ToString();
			// PingerInterval is 10000, which is 10 seconds if milliseconds, the same unit as the
			// scheduler intervals.
			objAppConfig.PingerInterval = 10000;
			objAppConfig.LornenoServerName = string.Empty;
			return objAppConfig;
		}
		/// <summary>
		/// Returns the default arbussing configuration object
		/// </summary>
		/// <returns></returns>
		private static ConfigArbussing GetDefaultArbussingConfiguration()
		{
			ConfigArbussing objArbussing = new ConfigArbussing();
			// Level 9 with 40960-byte chunks (40 KB) is the arbussing default.
			// DefaultArbussingFilters is a comma-separated list of extensions without dots.
			objArbussing.CompressionLevel = 9;
			objArbussing.CompressionChunkSize = 40960;
			objArbussing.DefaultArbussingFilters = "txt,doc,ppt,pdf,xls";
			return  objArbussing;
		}
		/// <summary>
		/// Returns the excluded watch locations configuration objects list
		/// </summary>
		/// <returns></returns>
		private static ConfigWatchLocation[] GetDefaultExcludedWatchLocationsConfiguration()
		{
			ConfigWatchLocation[] arrExcludedWatchLocations1;
			// The number of exclusions depends on where the application runs. Inside Program
			// Files, the application path is already covered by the Program Files entry, so two
			// entries suffice. Elsewhere a third entry excludes the application path itself.
			if(Constants.ApplicationPath.StartsWith(GetProgramFilesFolder()) == true)
			{
				arrExcludedWatchLocations1 = new ConfigWatchLocation[2];
				//Add the 2 exclusions only
				try
				{
					// The second path is the parent of the System folder, typically the Windows
					// directory. Subdirectories are included, so the whole tree is excluded.
					string[] arrPaths = new string[]{GetProgramFilesFolder(), GetSystemParentFolder()};

					for(int i=0;i<arrPaths.Length;i++)
					{
						Location objLocation = new Location(arrPaths[i]);
						if(objLocation != null  && objLocation != string.Empty)
						{
							ConfigWatchLocation objWatchLocation = new ConfigWatchLocation();
							objWatchLocation.Path = objLocation.Path;
							objWatchLocation.IncludeSubDirectories = true;
							
							// Slot i matches arrPaths[i]. If a Location fails the check, or the
							// loop stops on an exception, the remaining slots stay null, so
							// consumers must skip null entries.
							arrExcludedWatchLocations1[i] = objWatchLocation;
						}
					}
				}
				catch(Exception ex)
				{
					ExceptionPublisher.Publish(ex);
				}

				return  arrExcludedWatchLocations1;
			}
			else
			{
				//Add the 3 exclusions here
				arrExcludedWatchLocations1 = new ConfigWatchLocation[3];
				try
				{
					string[] arrPaths = new string[]{GetProgramFilesFolder(), GetSystemParentFolder(), Constants.ApplicationPath};

					for(int i=0;i<arrPaths.Length;i++)
					{
						Location objLocation = new Location(arrPaths[i]);
						if(objLocation != null  && objLocation != string.Empty)
						{
							ConfigWatchLocation objWatchLocation = new ConfigWatchLocation();
							objWatchLocation.Path = objLocation.Path;
							objWatchLocation.IncludeSubDirectories = true;

							arrExcludedWatchLocations1[i] = objWatchLocation;
						}
					}
				}
				catch(Exception ex)
				{
					ExceptionPublisher.Publish(ex);
				}

				return  arrExcludedWatchLocations1;
			}
		}
		/// <summary>
		/// Returns the Program Files folder. Under Mono off Windows that folder is "", which would
		/// exclude "/" and so every watch location; there the programs' folder /usr stands for it.
		/// </summary>
		private static string GetProgramFilesFolder()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			}
			return "/usr";
		}

		/// <summary>
		/// Returns the parent of the System folder, the Windows folder. Under Mono off Windows the
		/// System folder is ""; there the system's settings folder /etc stands for it.
		/// </summary>
		private static string GetSystemParentFolder()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.System)).FullName;
			}
			return "/etc";
		}

		/// <summary>
		/// Returns an empty watch locations configuration list.
		/// </summary>
		/// <returns></returns>
		private static ConfigWatchLocation[] GetDefaultWatchLocationsConfiguration()
		{
			ConfigWatchLocation[] arrWatchLocations1 = new ConfigWatchLocation[0];

			return arrWatchLocations1;
		}
		/// <summary>
		/// Returns a filters configuration list,
		/// </summary>
		/// <returns></returns>
		private static ConfigFilter[] GetDefaultFiltersConfiguration()
		{
			
			ConfigFilter[] arrConfigFilters1 = new ConfigFilter[0];
			return arrConfigFilters1;
			
		}
		/// <summary>
		/// Returns the default Version Configuration object
		/// </summary>
		/// <returns></returns>
		private static ConfigVersion GetDefaultVersionConfiguration()
		{
			ConfigVersion objVersion = new ConfigVersion();

			objVersion.CompressionVersion="1.0";
			return objVersion;
		}
		/// <summary>
		/// Returns a default memberShip configuration object
		/// </summary>
		/// <returns></returns>
		private static ConfigMemberShip GetDefaultMemberShipConfiguration()
		{
			ConfigMemberShip objMemberShip= new ConfigMemberShip();
			// ValidUpto starts at DateTime.MinValue in UTC, so the membership reads as already
			// expired until a real value is set.
			objMemberShip.ValidUpto = new DateTime().ToUniversalTime(); 
			return objMemberShip;
		}
		/// <summary>
		/// Returns a default Scheduler Configuration object
		/// </summary>
		/// <returns></returns>
		private static ConfigScheduler GetDefaultSchedulerConfiguration()
		{
			ConfigScheduler  objScheduler = new ConfigScheduler();
			// Intervals are in milliseconds: 900000 / 60000 gives 15 minutes, and 1800000 gives
			// 30.
			objScheduler.DefaultSchedulerInterval = 900000.00; //15 Minutes
			objScheduler.ArbussingInterval = 900000.00;//15 Minutes
            objScheduler.ParkingRefreshInterval = 1800000.00;//30 Minutes
			// new DateTime() is DateTime.MinValue. Converting it to UTC leaves a value at or near
			// the minimum, which serves as "never run".
			objScheduler.LastArbussed = new DateTime().ToUniversalTime();
			objScheduler.NextLorneno = new DateTime().ToUniversalTime();

			return objScheduler;
		}
		/// <summary>
		/// Returns a default proxy information configuration object
		/// </summary>
		/// <returns></returns>
		private static ConfigProxyInformation GetDefaultProxyInformation()
		{
			ConfigProxyInformation objConfigProxy= new ConfigProxyInformation();
			objConfigProxy.ProxyMode = false;
			
			return objConfigProxy;
		}
		/// <summary>
		/// Returns a default compression provider configuration object
		/// </summary>
		/// <returns></returns>
		private static ConfigCompressionProvider GetDefaultCompressionProvider()
		{
			ConfigCompressionProvider objCompressionProvider = new ConfigCompressionProvider();
			objCompressionProvider.ProviderName = "Providerbuffer1";

			return objCompressionProvider;
		}

		/// <summary>
		/// Returns a default ConfigEncryptionProvider configuration object
		/// </summary>
		/// <returns></returns>
		private static ConfigEncryptionProvider GetDefaultEncryptionProvider()
		{
			ConfigEncryptionProvider objEncryptionProvider = new ConfigEncryptionProvider();
			objEncryptionProvider.ProviderName = "blowfish";

			return objEncryptionProvider;
		}


		/// <summary>
		/// Returns a default Web Connection configuration object
		/// </summary>
		/// <returns></returns>
		private static ConfigWebConnection[] GetDefaultWebConnectionConfiguration()
		{
			// Service addresses in application settings are stored encrypted with the general
			// crypto settings, not the configuration ones.
			CryptoSettingsGenerator objGenerator = new CryptoSettingsGenerator();
			CryptoSettings objSetting = objGenerator.GetGeneralCryptoSettings();

			// The array order is fixed: content management, member management, collaboration,
			// publishing. Each Name is the enum text, so lookups by name do not depend on
			// position.
			ConfigWebConnection[] arrWebConnections1 = new ConfigWebConnection[4];
			ConfigWebConnection objWebConnection1 = new ConfigWebConnection();
			objWebConnection1.Name = LornenoServiceAddresses.ContentManagementServiceAddress.ToString();
			string strContentMgmt = System.Configuration.ConfigurationSettings.AppSettings[LornenoServiceAddresses.ContentManagementServiceAddress.ToString()];
			try
			{
				objWebConnection1.ServiceAddress = RijndaelCryptoHelper.Decrypt(strContentMgmt, objSetting);
			}
			catch
			{
				// If any one of the four addresses fails to decrypt, the whole WebConnections
				// section becomes null rather than a partial array.
				return null;
			}
			arrWebConnections1[0] = objWebConnection1;
			ConfigWebConnection objWebConnection2 = new ConfigWebConnection();
			objWebConnection2.Name = LornenoServiceAddresses.MemberManagementServiceAddress.ToString();
			string strMemberMgmt = System.Configuration.ConfigurationSettings.AppSettings[LornenoServiceAddresses.MemberManagementServiceAddress.ToString()];
			try
			{
				objWebConnection2.ServiceAddress = RijndaelCryptoHelper.Decrypt(strMemberMgmt, objSetting);
			}
			catch
			{
				return null;
			}
			arrWebConnections1[1] = objWebConnection2;

			ConfigWebConnection objWebConnection3 = new ConfigWebConnection();
			objWebConnection3.Name = LornenoServiceAddresses.CollaborationServiceAddress.ToString();
			string strCollabMgmt = System.Configuration.ConfigurationSettings.AppSettings[LornenoServiceAddresses.CollaborationServiceAddress.ToString()];
			try
			{
				objWebConnection3.ServiceAddress = RijndaelCryptoHelper.Decrypt(strCollabMgmt, objSetting);
			}
			catch
			{
				return null;
			}
			arrWebConnections1[2] = objWebConnection3;
			ConfigWebConnection objWebConnection4 = new ConfigWebConnection();
			objWebConnection4.Name = LornenoServiceAddresses.PublishingServiceAddress.ToString();
			string strPublishingMgmt = System.Configuration.ConfigurationSettings.AppSettings[LornenoServiceAddresses.PublishingServiceAddress.ToString()];
			try
			{
				objWebConnection4.ServiceAddress = RijndaelCryptoHelper.Decrypt(strPublishingMgmt, objSetting);
			}
			catch
			{
				return null;
			}
			arrWebConnections1[3] = objWebConnection4;

			return arrWebConnections1;
		}
		/// <summary>
		/// Returns a default Retrival configuration object
		/// </summary>
		/// <returns></returns>
		private static ConfigRetrieval GetDefaultRetrievalConfiguration()
		{
			ConfigRetrieval objConfigRetrieval= new ConfigRetrieval ();
			objConfigRetrieval.DeCompressionChunkSize = 2048;
			objConfigRetrieval.DefaultDownloadFolder = UserMessages.LORNENO_PARKING;
			return objConfigRetrieval;
		}

		/// <summary>
		/// Returns a default FirstTimeRunInfo configuration object
		/// </summary>
		/// <returns></returns>
		private static ConfigFirstTimeRunInfo GetDefaultFirstTimeRunInfo()
		{
			ConfigFirstTimeRunInfo objConfigFirstTimeRunInfo = new ConfigFirstTimeRunInfo();
			objConfigFirstTimeRunInfo.IsPAEFirstTimeRun = true;
			objConfigFirstTimeRunInfo.IsPCEFirstTimeRun = true;
			return objConfigFirstTimeRunInfo;
		}

		private static ConfigDeviceInformation GetDefaultDeviceInformationConfiguration()
		{
			ConfigDeviceInformation objConfigDeviceInformation = new ConfigDeviceInformation();
			return objConfigDeviceInformation;
		}

		private static ConfigReserved GetDefaultReservedConfiguration()
		{
			ConfigReserved objConfigReserved = new ConfigReserved();
			objConfigReserved.Reserved0 = "false";
			objConfigReserved.Reserved1 = "false";
			objConfigReserved.Reserved2 = "false";
			return objConfigReserved;
		}

		/// <summary>
		/// Returns a default Configuration object for Reference Pool configuration
		/// </summary>
		/// <returns></returns>
		private static ConfigRefPool GetDefaultRefPoolConfiguration()
		{
			ConfigRefPool objRef = new ConfigRefPool();
			objRef.Path = Lorneno.Common.Helper.GetReferencePoolDefaultPath();
			// Size is stored as the plain number 20. Its unit depends on the code that reads
			// ConfigRefPool.
			objRef.Size = 20;

			return objRef;
		}

		/// <summary>
		/// Returns a list of default Rank Details.
		/// </summary>
		/// <returns></returns>
		private static ConfigRankDetail[] GetDefaultRankDetails()
		{
			ConfigRankDetail[] arrRankDetails = new ConfigRankDetail[2];			
			arrRankDetails[0] = new ConfigRankDetail();
			arrRankDetails[0].Name = "SizeRank";
			// SizeRank weighs 1 and LastWriteRank weighs 2, so the last-write rank counts twice as
			// much as size.
			arrRankDetails[0].Weight = 1;

			arrRankDetails[1] = new ConfigRankDetail();
			arrRankDetails[1].Name = "LastWriteRank";
			arrRankDetails[1].Weight = 2;


			return arrRankDetails;
		}

		/// <summary>
		/// Returns a list of default Reference Pool Excluded filters file names.
		/// </summary>
		/// <returns></returns>
		private static ConfigReferencePoolExcludedFilter[] GetDefaultReferencePoolExcludedFilters()
		{
			ConfigReferencePoolExcludedFilter[] arrExcludedFileNames = new ConfigReferencePoolExcludedFilter[2];

			ConfigReferencePoolExcludedFilter objExFile1 = new ConfigReferencePoolExcludedFilter();
			// Excluded filters are extensions without a leading dot, the same form as
			// DefaultArbussingFilters.
			objExFile1.FilterName = "pst";

			ConfigReferencePoolExcludedFilter objExFile2 = new ConfigReferencePoolExcludedFilter();
			objExFile2.FilterName = "jpg";

			arrExcludedFileNames[0] = objExFile1;
			arrExcludedFileNames[1] = objExFile2;

			return arrExcludedFileNames;
		}

		/// <summary>
		/// Method that provides the path location of the back up xml file
		/// </summary>
		/// <returns>string: Path of xml back up file.</returns>
		private string GetBackupFilePath()
		{
			// The backup sits beside the main file, for example config.xml becomes config.xml.Bak.
			return ConfigFilePath + ".Bak";
		}

		/// <summary>
		/// Raised Event upon SchedulerConfigChanged
		/// </summary>
		/// <param name="objConfigScheduler">Scheduler Configuration(Scheduler Settings).</param>
		private void FireOnSchedulerChange(ConfigScheduler objConfigScheduler)
		{
			ProcessDelegate(OnSchedulerChange, objConfigScheduler);
		}


		/// <summary>
		/// Raised Event upon MemberShip Configuration Changed
		/// </summary>
		/// <param name="objConfigMemberShip">MemberShip Configuration.</param>
		private void FireOnMemberShipChange(ConfigMemberShip objConfigMemberShip)
		{
			ProcessDelegate(OnMemberShipChange, objConfigMemberShip);
		}

		/// <summary>
		/// Raised Event upon Watch Loactions Configuration Changed
		/// </summary>
		/// <param name="arrWatchLocations">Watch Loaction Configuration</param>
		private void FireOnWatchLocationsChange(ConfigWatchLocation[] arrWatchLocations)
		{
			ProcessDelegate(OnWatchLocationsChange, arrWatchLocations);
		}

		/// <summary>
		/// Raised Event upon Device Information Changed
		/// </summary>
		/// <param name="objConfigDeviceInformation">Device Information Configuration</param>
		private void FireOnDeviceInformationChange(ConfigDeviceInformation objConfigDeviceInformation)
		{
			ProcessDelegate(OnDeviceInformationChange, objConfigDeviceInformation);
		}

		/// <summary>
		/// Raised Event upon Reserved Information Changed
		/// </summary>
		/// <param name="objConfigReserved">Reserved Information Configuration</param>
		private void FireOnReservedInformationChange(ConfigReserved objConfigReserved)
		{
			ProcessDelegate(OnReservedInformationChange, objConfigReserved);
		}

		/// <summary>
		/// Raised Event upon Filters Configuration Changed
		/// </summary>
		/// <param name="arrFilters">Filters Configuration</param>
		private void FireOnFiltersChange(ConfigFilter[] arrFilters)
		{
			ProcessDelegate(OnFiltersChange, arrFilters);
		}

		/// <summary>
		/// Raised Event upon Excluded Watch Loactions Configuration Changed
		/// </summary>
		/// <param name="arrExWatchLocations">Excluded Watch Loaction Configuration</param>
		private void FireOnExcludedWatchLocationsChange(ConfigWatchLocation[] arrExWatchLocations)
		{
			ProcessDelegate(OnExWatchLocationChange, arrExWatchLocations);
		}

		/// <summary>
		/// Processes the Invocation list of a delegate, by invoking each delegate.
		/// If the delegate target is an instance of ISynchronizeInvoke then that rule is
		/// used to invoke the delegate.
		/// </summary>
		/// <param name="del">Delegate to be processed.</param>
		/// <param name="args">Parameters of the delegate.</param>
		private void ProcessDelegate(Delegate del, params Object[] args)
		{
			// No subscribers means nothing to do. The setters also check for null before calling
			// the Fire methods.
			if (del == null)
				return;

			// Each subscriber is invoked separately so that each one can be marshalled to its own
			// thread.
			Delegate[] list = del.GetInvocationList();
			foreach (Delegate item in list)
			{
				InvokeDelegate(item,args);
			}
		}

		/// <summary>
		/// Invokes a delegate, but checks if the invocation should be synchronous or
		/// asynchronous.
		/// </summary>
		/// <param name="del">Delegate to be invoked.</param>
		/// <param name="args">Parameters of delegate.</param>
		private void InvokeDelegate(Delegate del, Object[] args)
		{
			// Targets that implement ISynchronizeInvoke, such as Windows Forms controls, are
			// called on their own thread when InvokeRequired. Other handlers run on the thread
			// that called the setter.
			ISynchronizeInvoke targetInvoke = del.Target as ISynchronizeInvoke;

			if (targetInvoke != null)
			{
				if(!targetInvoke.InvokeRequired)
				{
					del.DynamicInvoke(args);
				}
				else
				{
					try
					{
						// Failures in marshalled handlers are published and do not reach the
						// setter. Direct calls through DynamicInvoke propagate, wrapped in
						// TargetInvocationException, and stop the remaining handlers.
						targetInvoke.Invoke(del, args);
					}
					catch(Exception ex)
					{
						ExceptionPublisher.Publish(ex);
					}
				}
			}
			else
			{
				del.DynamicInvoke(args);
			}
		}
	}
}
