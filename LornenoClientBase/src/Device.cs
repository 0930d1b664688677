/*
 * Holds descriptive and hardware details of one device as string properties, each marked
 * Persistable, with MemberID linking the device to a member. The class has no logic: every
 * property reads and writes its backing field directly, and every value stays null until set.
 */
using System;
using Lorneno.Common;
namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for Device.
	/// </summary>
	public class Device:DataObject
	{
		/// <summary>
		/// Backing fields for the properties below are all strings, including the memory sizes, so
		/// no numeric parsing or unit is enforced here; each starts as null.
		/// </summary>
		private string _strMemberID,_strDeviceID,_strName,_strDescription,
			_strOSName,_strOSVersion,_strOSManufacturer,_strSystemName,_strSystemManufacturer,_strSystemModel,
			_strSystemType,_strPrimaryProcessor,_strTimeZone,_strTotalPhysicalMemory,_strAvailablePhysicalMemory;
		private string _strTotalVirtualMemory,_strAvailableVirtualMemory,_strMisc1,_strMisc2;
	
		/// <summary>
		/// Leaves every field null; callers fill the object through the property setters.
		/// </summary>
		public Device()
		{
		}

		/// <summary>
		/// Device carries only Persistable on its members, with no PropertyMap, PrimaryKey or
		/// EntityMap attribute anywhere in the class.
		/// </summary>
		[Persistable]
		public string MemberID
		{
			get {return _strMemberID;}
			set {_strMemberID = value;}
		}

		[Persistable]
		public string DeviceID
		{
			get {return _strDeviceID;}
			set {_strDeviceID = value;}
		}

		[Persistable]
		public string Name
		{
			get {return _strName;}
			set {_strName = value;}
		}
		
		[Persistable]
		public string Description
		{
			get {return _strDescription;}
			set {_strDescription = value;}
		}

		[Persistable]
		public string OSName
		{
			get {return _strOSName;}
			set {_strOSName = value;}
		}

		[Persistable]
		public string OSVersion
		{
			get {return _strOSVersion;}
			set {_strOSVersion = value;}
		}

		[Persistable]
		public string OSManufacturer
		{
			get {return _strOSManufacturer;}
			set {_strOSManufacturer = value;}
		}

		[Persistable]
		public string SystemName
		{
			get {return _strSystemName;}
			set {_strSystemName = value;}
		}

		[Persistable]
		public string SystemManufacturer
		{
			get {return _strSystemManufacturer;}
			set {_strSystemManufacturer = value;}
		}

		[Persistable]
		public string SystemModel
		{
			get {return _strSystemModel;}
			set {_strSystemModel = value;}
		}

		[Persistable]
		public string SystemType
		{
			get {return _strSystemType;}
			set {_strSystemType = value;}
		}

		[Persistable]
		public string PrimaryProcessor
		{
			get {return _strPrimaryProcessor;}
			set {_strPrimaryProcessor = value;}
		}

		[Persistable]
		public string TimeZone
		{
			get {return _strTimeZone;}
			set {_strTimeZone = value;}
		}

		/// <summary>
		/// Memory figures are kept as text exactly as assigned, so comparing or summing them needs
		/// parsing by the caller.
		/// </summary>
		[Persistable]
		public string TotalPhysicalMemory
		{
			get {return _strTotalPhysicalMemory;}
			set {_strTotalPhysicalMemory = value;}
		}

		[Persistable]
		public string AvailablePhysicalMemory
		{
			get {return _strAvailablePhysicalMemory;}
			set {_strAvailablePhysicalMemory = value;}
		}

		[Persistable]
		public string TotalVirtualMemory
		{
			get {return _strTotalVirtualMemory;}
			set {_strTotalVirtualMemory = value;}
		}

		[Persistable]
		public string AvailableVirtualMemory
		{
			get {return _strAvailableVirtualMemory;}
			set {_strAvailableVirtualMemory = value;}
		}

		/// <summary>
		/// Misc1 and Misc2 are free string slots with no rules applied.
		/// </summary>
		[Persistable]
		public string Misc1
		{
			get {return _strMisc1;}
			set {_strMisc1 = value;}
		}

		[Persistable]
		public string Misc2
		{
			get {return _strMisc2;}
			set {_strMisc2 = value;}
		}
	}
}
