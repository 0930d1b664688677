/*
 * Maps records between the client's Lorneno.Client.Base objects and the proxy types of four web
 * services, so client code can send its objects to a service and turn service replies back into
 * client objects. Each single-record converter creates the target, assigns its properties one at a
 * time and returns it. The array converters allocate an output array of the same length and fill
 * each slot, in index order, by calling the matching single-record converter. Enum fields are
 * carried over with Enum.Parse in one of two ways: some lines match members by name in the target
 * enum, while others parse in the source enum and cast, which keeps the number. All methods are
 * static and there are no fields, so no state is shared and calls need no particular order.
 */
using System;

using Lorneno.Server;


namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Static helpers that copy records field by field between the client's Lorneno.Client.Base
	/// objects and the proxy objects of each web service. The services (ContentManagementService,
	/// MemberManagementService, CollaborationService, PublishingService) each have their own proxy
	/// types, even for records with the same name, so each one needs its own set of converters.
	/// Every converter builds a new target object and never changes its source.
	/// </summary>
	public class Convert
	{
		
		/// <summary>
		/// Turns a client file into a ContentManagementService file for sending. There is no null
		/// check here, so a null objAF throws NullReferenceException at the first property read. Of
		/// the file converters, only this one and ToLornenoFile carry Versionized, which makes this
		/// pair the only one that keeps that flag in both directions.
		/// </summary>
		public static Lorneno.Server.ContentManagementService.LornenoFile ToWebLornenoFile (Lorneno.Client.Base.LornenoFile objAF)
		{
			Lorneno.Server.ContentManagementService.LornenoFile objWebLornenoFile = new Lorneno.Server.ContentManagementService.LornenoFile ();

			objWebLornenoFile.ContentDetailsID = objAF.ContentDetailsID;
			// The client Type is formatted as a name, parsed back in the client enum, and the
			// boxed client value is then cast to the service enum. The service value is therefore
			// picked by number, not by name. For example, if the client member with value 2 is
			// also value 2 on the service side, the result is whatever service member has value 2,
			// whatever its name.
			objWebLornenoFile.ContentType = (Lorneno.Server.ContentManagementService.LornenoEntityType)Enum.Parse(typeof(Lorneno.Client.Base.LornenoEntityType), objAF.Type.ToString ());
			objWebLornenoFile.CurrentVersion = objAF.CurrentVersion;
			objWebLornenoFile.Description = objAF.Description;
			objWebLornenoFile.Keywords = objAF.Keywords;
			objWebLornenoFile.EncryptionVersion = objAF.EncryptionVersion;
			objWebLornenoFile.TransactionDate = objAF.TransactionDate;
			objWebLornenoFile.Accessed = objAF.Accessed;
			objWebLornenoFile.LornenoFileID = objAF.LornenoFileID;
			objWebLornenoFile.ClientLocation = objAF.ClientLocation;
			objWebLornenoFile.Created = objAF.Created;
			// Same rule for file states: the name is resolved in the client enum, then carried
			// over by number, so the two LornenoFileState enums must list their states with the
			// same values.
			objWebLornenoFile.FileState = (Lorneno.Server.ContentManagementService.LornenoFileState)Enum.Parse(typeof(Lorneno.Client.Base.LornenoFileState), objAF.FileState.ToString ());
			objWebLornenoFile.Modified = objAF.Modified;
			objWebLornenoFile.Name = objAF.Name;
			objWebLornenoFile.Size = objAF.Size;
			objWebLornenoFile.MemberID = objAF.MemberID;
			// Computed from objAF.Type in the same way as ContentType above, so both service
			// fields end up with the same numeric value.
			objWebLornenoFile.Type = (Lorneno.Server.ContentManagementService.LornenoEntityType)Enum.Parse(typeof(Lorneno.Client.Base.LornenoEntityType), objAF.Type.ToString ());
			objWebLornenoFile.ServerLocation = objAF.ServerLocation;
			objWebLornenoFile.LastArbussed = objAF.LastArbussed;
			objWebLornenoFile.Tag = objAF.Tag;
			objWebLornenoFile.RenderedSize = objAF.RenderedSize;
			objWebLornenoFile.CompressionVersion = objAF.CompressionVersion;
			objWebLornenoFile.Reserved0 = objAF.Reserved0;
			objWebLornenoFile.Reserved1 = objAF.Reserved1;
			objWebLornenoFile.Reserved2 = objAF.Reserved2;
			objWebLornenoFile.Reserved3 = objAF.Reserved3;
			objWebLornenoFile.Reserved4 = objAF.Reserved4;
			// The checksums and sizes are taken over exactly as the client object holds them. This
			// converter computes nothing and checks nothing against the file itself.
			objWebLornenoFile.OriginalChecksum = objAF.OriginalChecksum;
			objWebLornenoFile.RenderedChecksum = objAF.RenderedChecksum;
			objWebLornenoFile.WatchLocationInfo = objAF.WatchLocationInfo;
			objWebLornenoFile.DeviceID = objAF.DeviceID;
            // Versionized is copied only by this converter and its reverse, ToLornenoFile. The
            // CollaborationService and PublishingService converters leave it out.
            objWebLornenoFile.Versionized = objAF.Versionized;

			return objWebLornenoFile;
		}		
		
		/// <summary>
		/// Service membership to client membership. It copies the same six fields that the overload
		/// below copies in the other direction, and a null argument throws. C# picks between the
		/// two ToMemberShip overloads by the static type of the argument, so the direction depends
		/// only on what the caller passes.
		/// </summary>
		public static Lorneno.Client.Base.MemberShip ToMemberShip (Lorneno.Server.MemberManagementService.MemberShip objWebMembership)
		{
			Lorneno.Client.Base.MemberShip objNewMemberShip = new Lorneno.Client.Base.MemberShip ();
			objNewMemberShip.Balance = objWebMembership.Balance;
			objNewMemberShip.ExpirationDate = objWebMembership.ExpirationDate;
			objNewMemberShip.MemberShipID = objWebMembership.MemberShipID;
			objNewMemberShip.SpaceAllocated = objWebMembership.SpaceAllocated;
			objNewMemberShip.SpaceOccupied = objWebMembership.SpaceOccupied;
			objNewMemberShip.TransactionDate = objWebMembership.TransactionDate;

			return objNewMemberShip; 
		}	

		
		/// <summary>
		/// Client membership to MemberManagementService membership. It has the same name as the
		/// overload above but a different parameter type. Passing an expression typed as the client
		/// MemberShip always selects this direction.
		/// </summary>
		public static Lorneno.Server.MemberManagementService.MemberShip ToMemberShip (Lorneno.Client.Base.MemberShip objLocalMembership)
		{
			Lorneno.Server.MemberManagementService.MemberShip objNewMemberShip = new Lorneno.Server.MemberManagementService.MemberShip ();
			objNewMemberShip.Balance = objLocalMembership.Balance;
			objNewMemberShip.ExpirationDate = objLocalMembership.ExpirationDate;
			objNewMemberShip.MemberShipID = objLocalMembership.MemberShipID;
			objNewMemberShip.SpaceAllocated = objLocalMembership.SpaceAllocated;
			objNewMemberShip.SpaceOccupied = objLocalMembership.SpaceOccupied;
			objNewMemberShip.TransactionDate = objLocalMembership.TransactionDate;

			return objNewMemberShip; 
		}	

		/// <summary>
		/// ContentManagementService file to client file, the reverse of ToWebLornenoFile. A null
		/// argument throws NullReferenceException because nothing is checked before the first read.
		/// </summary>
		public static Lorneno.Client.Base.LornenoFile ToLornenoFile (Lorneno.Server.ContentManagementService.LornenoFile objWebAF)
		{
			Lorneno.Client.Base.LornenoFile objClientAF = new Lorneno.Client.Base.LornenoFile ();
			objClientAF.ContentDetailsID = objWebAF.ContentDetailsID;
			// The client keeps ContentType as a string. Enum ToString gives the member's name, for
			// example the name of the service member that ContentType holds. If the value has no
			// named member, ToString gives its digits instead.
			objClientAF.ContentType = objWebAF.ContentType.ToString ();
			objClientAF.CurrentVersion = objWebAF.CurrentVersion;
			objClientAF.Description = objWebAF.Description;
			objClientAF.Keywords = objWebAF.Keywords;
			objClientAF.EncryptionVersion = objWebAF.EncryptionVersion;
			objClientAF.TransactionDate = objWebAF.TransactionDate;
			objClientAF.Accessed = objWebAF.Accessed;
			objClientAF.LornenoFileID = objWebAF.LornenoFileID;
			objClientAF.ClientLocation = objWebAF.ClientLocation;
			objClientAF.Created = objWebAF.Created;
			// The name is resolved in the service enum and then unboxed into the client enum by
			// number, so both LornenoFileState enums must keep matching values.
			objClientAF.FileState = (Lorneno.Client.Base.LornenoFileState)Enum.Parse(typeof(Lorneno.Server.ContentManagementService.LornenoFileState), objWebAF.FileState.ToString ());
			objClientAF.Modified = objWebAF.Modified;
			objClientAF.Name = objWebAF.Name;
			objClientAF.Size = objWebAF.Size;
			objClientAF.MemberID = objWebAF.MemberID;
			// The Type name is resolved in the service LornenoEntityType, and the boxed service
			// value is then cast into the client enum. As with FileState, this maps by number, so
			// the numbering of both LornenoEntityType enums decides the client value.
			objClientAF.Type = (Lorneno.Client.Base.LornenoEntityType)Enum.Parse(typeof(Lorneno.Server.ContentManagementService.LornenoEntityType), objWebAF.Type.ToString ());
			objClientAF.ServerLocation = objWebAF.ServerLocation;
			objClientAF.LastArbussed = objWebAF.LastArbussed;
			objClientAF.Tag = objWebAF.Tag;
			objClientAF.RenderedSize = objWebAF.RenderedSize;
			objClientAF.CompressionVersion = objWebAF.CompressionVersion;
			objClientAF.Reserved0 = objWebAF.Reserved0;
			objClientAF.Reserved1 = objWebAF.Reserved1;
			objClientAF.Reserved2 = objWebAF.Reserved2;
			objClientAF.Reserved3 = objWebAF.Reserved3;
			objClientAF.Reserved4 = objWebAF.Reserved4;
			objClientAF.OriginalChecksum = objWebAF.OriginalChecksum;
			objClientAF.RenderedChecksum = objWebAF.RenderedChecksum;
			objClientAF.DeviceID = objWebAF.DeviceID;
			objClientAF.WatchLocationInfo = objWebAF.WatchLocationInfo;
            // Copying Versionized back means a file sent with ToWebLornenoFile and returned
            // through this method keeps its flag.
            objClientAF.Versionized = objWebAF.Versionized;

			return objClientAF;
		}		

		/// <summary>
		/// MemberManagementService member to client member. It copies the login, name, group,
		/// membership and status fields, and has no null check. Mobile is not among the copied
		/// fields; only the PublishingService pair, ToPublishMember and ToWebPublishMember, carries
		/// it.
		/// </summary>
		public static Lorneno.Client.Base.Member ToMember (Lorneno.Server.MemberManagementService.Member objWebMember)
		{
			Lorneno.Client.Base.Member objNewMember = new Lorneno.Client.Base.Member ();
			objNewMember.MemberID = objWebMember.MemberID;
			objNewMember.LoginID = objWebMember.LoginID;
			objNewMember.Password = objWebMember.Password;
			objNewMember.FirstName = objWebMember.FirstName;
			objNewMember.LastName = objWebMember.LastName;
			objNewMember.MemberShipID = objWebMember.MemberShipID;
			objNewMember.TransactionDate = objWebMember.TransactionDate;
			objNewMember.IsActive = objWebMember.IsActive;
			objNewMember.Misc1 = objWebMember.Misc1;
			objNewMember.Misc2 = objWebMember.Misc2;
			objNewMember.Misc3 = objWebMember.Misc3;
			objNewMember.Misc4 = objWebMember.Misc4;
			objNewMember.Misc5 = objWebMember.Misc5;
			objNewMember.MemberGroupID = objWebMember.MemberGroupID;
			objNewMember.MemberShipID = objWebMember.MemberShipID;
			objNewMember.LastLoggedIn = objWebMember.LastLoggedIn;
			return objNewMember;
		}


		/// <summary>
		/// Client member to MemberManagementService member, with the same field list as ToMember. A
		/// null objMember throws on the first read.
		/// </summary>
		public static Lorneno.Server.MemberManagementService.Member ToWebMember (Lorneno.Client.Base.Member objMember)
		{
			Lorneno.Server.MemberManagementService.Member objNewWebMember = new Lorneno.Server.MemberManagementService.Member ();
			objNewWebMember.MemberID = objMember.MemberID;
			objNewWebMember.LoginID = objMember.LoginID;
			objNewWebMember.Password = objMember.Password;
			objNewWebMember.FirstName = objMember.FirstName;
			objNewWebMember.LastName = objMember.LastName;
			objNewWebMember.MemberShipID = objMember.MemberShipID;
			objNewWebMember.TransactionDate = objMember.TransactionDate;
			objNewWebMember.IsActive = objMember.IsActive;
			objNewWebMember.Misc1 = objMember.Misc1;
			objNewWebMember.Misc2 = objMember.Misc2;
			objNewWebMember.Misc3 = objMember.Misc3;
			objNewWebMember.Misc4 = objMember.Misc4;
			objNewWebMember.Misc5 = objMember.Misc5;
			objNewWebMember.MemberGroupID = objMember.MemberGroupID;
			objNewWebMember.MemberShipID = objMember.MemberShipID;
			objNewWebMember.LastLoggedIn = objMember.LastLoggedIn;
			return objNewWebMember;
		}

		/// <summary>
		/// The same field list as ToWebMember, but the target is the ContentManagementService
		/// proxy, which is a separate type even though it has the same name. No converter here goes
		/// from that proxy back to a client member.
		/// </summary>
		public static Lorneno.Server.ContentManagementService.Member ToContentWebMember (Lorneno.Client.Base.Member objMember)
		{
			Lorneno.Server.ContentManagementService.Member objNewContentWebMember = new Lorneno.Server.ContentManagementService.Member ();
			objNewContentWebMember.MemberID = objMember.MemberID;
			objNewContentWebMember.LoginID = objMember.LoginID;
			objNewContentWebMember.Password = objMember.Password;
			objNewContentWebMember.FirstName = objMember.FirstName;
			objNewContentWebMember.LastName = objMember.LastName;
			objNewContentWebMember.MemberShipID = objMember.MemberShipID;
			objNewContentWebMember.TransactionDate = objMember.TransactionDate;
			objNewContentWebMember.IsActive = objMember.IsActive;
			objNewContentWebMember.Misc1 = objMember.Misc1;
			objNewContentWebMember.Misc2 = objMember.Misc2;
			objNewContentWebMember.Misc3 = objMember.Misc3;
			objNewContentWebMember.Misc4 = objMember.Misc4;
			objNewContentWebMember.Misc5 = objMember.Misc5;
			objNewContentWebMember.MemberGroupID = objMember.MemberGroupID;
			objNewContentWebMember.MemberShipID = objMember.MemberShipID;
			objNewContentWebMember.LastLoggedIn = objMember.LastLoggedIn;
			return objNewContentWebMember;
		}
		/// <summary>
		/// Builds configuration entries from a WatchLocations collection, keeping only Path and
		/// IncludeSubDirectories. The array is sized from Count before enumerating, and a manual
		/// counter fills it in enumeration order. The enumeration must yield exactly Count items.
		/// If it yields more, an IndexOutOfRangeException is thrown; if it yields fewer, the
		/// trailing slots stay null. A null collection throws at the Count read.
		/// </summary>
		public static Lorneno.Client.Base.ConfigWatchLocation[] ToConfigwatchLocations (Lorneno.Client.Base.WatchLocations objWLs)
		{
			Lorneno.Client.Base.ConfigWatchLocation[] arrWLs = new Lorneno.Client.Base.ConfigWatchLocation[objWLs.Count];
			int i = 0;
			foreach (Lorneno.Client.Base.WatchLocation objWL in objWLs)
			{
				// Each slot gets a new ConfigWatchLocation, so the returned entries share no
				// object with the source collection.
				arrWLs[i] = new Lorneno.Client.Base.ConfigWatchLocation ();
				arrWLs[i].IncludeSubDirectories = objWL.IncludeSubDirectories;
				arrWLs[i].Path = objWL.Path;
				i++;
			}

			return arrWLs;
		}

		/// <summary>
		/// Wraps each filter string in a ConfigFilter whose FiltersName is that string, keeping
		/// order and length. For example, an input of two strings gives two filters, named in the
		/// same order. An empty array gives an empty array, a null entry gives a filter with a null
		/// name, and a null array throws at the Length read.
		/// </summary>
		public static Lorneno.Client.Base.ConfigFilter[] ToConfigFilters (System.String[] objFilters)
		{
			Lorneno.Client.Base.ConfigFilter[] arrCFs = new Lorneno.Client.Base.ConfigFilter[objFilters.Length];
			int i = 0;
			foreach (string strFilter in objFilters)
			{
				arrCFs[i] = new Lorneno.Client.Base.ConfigFilter ();
				arrCFs[i].FiltersName = strFilter;
				i++;
			}
			return arrCFs;
		}

		/// <summary>
		/// Converts a service device array to client devices, keeping length and order. A null
		/// array throws at Length. A null element also throws, because the single-device converter
		/// it calls reads properties without a null check.
		/// </summary>
		public static Lorneno.Client.Base.Device[] ToDevice (Lorneno.Server.ContentManagementService.Device[] arrDevice)
		{
			Lorneno.Client.Base.Device[] arrNLDevice = new Lorneno.Client.Base.Device[arrDevice.Length];
			int i = 0;
			foreach (Lorneno.Server.ContentManagementService.Device wsDevice in arrDevice)
			{
				// wsDevice has the static type ContentManagementService.Device, so overload
				// resolution picks the single-device converter further down, the one that returns
				// a client Device. This line does not call the array overload again.
				arrNLDevice[i] = ToDevice (wsDevice);
				i++;
			}

			return arrNLDevice; 
		}

		/// <summary>
		/// Client device to ContentManagementService device, copying all nineteen memory, OS,
		/// system and identity fields. No array form exists for this direction; only
		/// service-to-client has an array overload.
		/// </summary>
		public static Lorneno.Server.ContentManagementService.Device ToDevice (Lorneno.Client.Base.Device objClientDevice)
		{
			Lorneno.Server.ContentManagementService.Device objWSDevice = new Lorneno.Server.ContentManagementService.Device ();

			objWSDevice.AvailablePhysicalMemory = objClientDevice.AvailablePhysicalMemory;
			objWSDevice.AvailableVirtualMemory = objClientDevice.AvailableVirtualMemory;
			objWSDevice.Description = objClientDevice.Description;
			objWSDevice.DeviceID = objClientDevice.DeviceID;
			objWSDevice.MemberID = objClientDevice.MemberID;
			objWSDevice.Misc1 = objClientDevice.Misc1;
			objWSDevice.Misc2 = objClientDevice.Misc2;
			objWSDevice.Name = objClientDevice.Name;
			objWSDevice.OSManufacturer = objClientDevice.OSManufacturer;
			objWSDevice.OSName = objClientDevice.OSName;
			objWSDevice.OSVersion = objClientDevice.OSVersion;
			objWSDevice.PrimaryProcessor = objClientDevice.PrimaryProcessor;
			objWSDevice.SystemManufacturer = objClientDevice.SystemManufacturer;
			objWSDevice.SystemModel = objClientDevice.SystemModel;
			objWSDevice.SystemName = objClientDevice.SystemName;
			objWSDevice.SystemType = objClientDevice.SystemType;
			objWSDevice.TimeZone = objClientDevice.TimeZone;
			objWSDevice.TotalPhysicalMemory = objClientDevice.TotalPhysicalMemory;
			objWSDevice.TotalVirtualMemory = objClientDevice.TotalVirtualMemory;

			return objWSDevice;
		}

		/// <summary>
		/// ContentManagementService device to client device, copying the same nineteen fields as
		/// the client-to-service overload above. The array overload relies on this method for each
		/// element, so a field added here also reaches array results.
		/// </summary>
		public static Lorneno.Client.Base.Device ToDevice (Lorneno.Server.ContentManagementService.Device objwsDevice)
		{
			Lorneno.Client.Base.Device objClientDevice = new Lorneno.Client.Base.Device ();

			objClientDevice.AvailablePhysicalMemory = objwsDevice.AvailablePhysicalMemory;
			objClientDevice.AvailableVirtualMemory = objwsDevice.AvailableVirtualMemory;
			objClientDevice.Description = objwsDevice.Description;
			objClientDevice.DeviceID = objwsDevice.DeviceID;
			objClientDevice.MemberID = objwsDevice.MemberID;
			objClientDevice.Misc1 = objwsDevice.Misc1;
			objClientDevice.Misc2 = objwsDevice.Misc2;
			objClientDevice.Name = objwsDevice.Name;
			objClientDevice.OSManufacturer = objwsDevice.OSManufacturer;
			objClientDevice.OSName = objwsDevice.OSName;
			objClientDevice.OSVersion = objwsDevice.OSVersion;
			objClientDevice.PrimaryProcessor = objwsDevice.PrimaryProcessor;
			objClientDevice.SystemManufacturer = objwsDevice.SystemManufacturer;
			objClientDevice.SystemModel = objwsDevice.SystemModel;
			objClientDevice.SystemName = objwsDevice.SystemName;
			objClientDevice.SystemType = objwsDevice.SystemType;
			objClientDevice.TimeZone = objwsDevice.TimeZone;
			objClientDevice.TotalPhysicalMemory = objwsDevice.TotalPhysicalMemory;
			objClientDevice.TotalVirtualMemory = objwsDevice.TotalVirtualMemory;

			return objClientDevice;
		}


		/// <summary>
		/// Client file to CollaborationService file. From here on, the converters return null for
		/// null input instead of throwing. This one carries the same fields as ToWebLornenoFile
		/// except Versionized.
		/// </summary>
		public static Lorneno.Server.CollaborationService.LornenoFile ToWebShareFile (Lorneno.Client.Base.LornenoFile objAF)
		{
			if(objAF!=null)
			{
				Lorneno.Server.CollaborationService.LornenoFile objWebLornenoFile = new Lorneno.Server.CollaborationService.LornenoFile ();

				objWebLornenoFile.ContentDetailsID = objAF.ContentDetailsID;
				// Built the same way as in ToWebLornenoFile. The client Type is parsed in the
				// client enum and then cast by number into the CollaborationService enum, so the
				// client and collaboration numbering must agree.
				objWebLornenoFile.ContentType = (Lorneno.Server.CollaborationService.LornenoEntityType)Enum.Parse(typeof(Lorneno.Client.Base.LornenoEntityType), objAF.Type.ToString ());
				objWebLornenoFile.CurrentVersion = objAF.CurrentVersion;
				objWebLornenoFile.Description = objAF.Description;
				objWebLornenoFile.Keywords = objAF.Keywords;
				objWebLornenoFile.EncryptionVersion = objAF.EncryptionVersion;
				objWebLornenoFile.TransactionDate = objAF.TransactionDate;
				objWebLornenoFile.Accessed = objAF.Accessed;
				objWebLornenoFile.LornenoFileID = objAF.LornenoFileID;
				objWebLornenoFile.ClientLocation = objAF.ClientLocation;
				objWebLornenoFile.Created = objAF.Created;
				// The state crosses by number into the CollaborationService enum. For example, a
				// client state with value 1 becomes whichever collaboration state has value 1.
				objWebLornenoFile.FileState = (Lorneno.Server.CollaborationService.LornenoFileState)Enum.Parse(typeof(Lorneno.Client.Base.LornenoFileState), objAF.FileState.ToString ());
				objWebLornenoFile.Modified = objAF.Modified;
				objWebLornenoFile.Name = objAF.Name;
				objWebLornenoFile.Size = objAF.Size;
				objWebLornenoFile.MemberID = objAF.MemberID;
				objWebLornenoFile.Type = (Lorneno.Server.CollaborationService.LornenoEntityType)Enum.Parse(typeof(Lorneno.Client.Base.LornenoEntityType), objAF.Type.ToString ());
				objWebLornenoFile.ServerLocation = objAF.ServerLocation;
				objWebLornenoFile.LastArbussed = objAF.LastArbussed;
				objWebLornenoFile.Tag = objAF.Tag;
				objWebLornenoFile.RenderedSize = objAF.RenderedSize;
				objWebLornenoFile.CompressionVersion = objAF.CompressionVersion;
				objWebLornenoFile.Reserved0 = objAF.Reserved0;
				objWebLornenoFile.Reserved1 = objAF.Reserved1;
				objWebLornenoFile.Reserved2 = objAF.Reserved2;
				objWebLornenoFile.Reserved3 = objAF.Reserved3;
				objWebLornenoFile.Reserved4 = objAF.Reserved4;
				objWebLornenoFile.OriginalChecksum = objAF.OriginalChecksum;
				objWebLornenoFile.RenderedChecksum = objAF.RenderedChecksum;
				objWebLornenoFile.WatchLocationInfo = objAF.WatchLocationInfo;
				objWebLornenoFile.DeviceID = objAF.DeviceID;

				return objWebLornenoFile;
			}
			return null;
		}		

		/// <summary>
		/// CollaborationService file to client file, the reverse of ToWebShareFile. Versionized is
		/// not assigned, so the new client object keeps whatever value the LornenoFile constructor
		/// gives it.
		/// </summary>
		public static Lorneno.Client.Base.LornenoFile ToShareFile (Lorneno.Server.CollaborationService.LornenoFile objWebAF)
		{
			if(objWebAF!=null)
			{
				Lorneno.Client.Base.LornenoFile objClientAF = new Lorneno.Client.Base.LornenoFile ();
				objClientAF.ContentDetailsID = objWebAF.ContentDetailsID;
				// ContentType becomes the name of the collaboration enum value. If the value has
				// no named member, the string is its digits.
				objClientAF.ContentType = objWebAF.ContentType.ToString ();
				objClientAF.CurrentVersion = objWebAF.CurrentVersion;
				objClientAF.Description = objWebAF.Description;
				objClientAF.Keywords = objWebAF.Keywords;
				objClientAF.EncryptionVersion = objWebAF.EncryptionVersion;
				objClientAF.TransactionDate = objWebAF.TransactionDate;
				objClientAF.Accessed = objWebAF.Accessed;
				objClientAF.LornenoFileID = objWebAF.LornenoFileID;
				objClientAF.ClientLocation = objWebAF.ClientLocation;
				objClientAF.Created = objWebAF.Created;
				// The file state is parsed by name in ContentManagementService.LornenoFileState
				// and then unboxed into the client enum by number. Its name must exist in that
				// enum, or ArgumentException is thrown.
				objClientAF.FileState = (Lorneno.Client.Base.LornenoFileState)Enum.Parse(typeof(Lorneno.Server.ContentManagementService.LornenoFileState), objWebAF.FileState.ToString ());
				objClientAF.Modified = objWebAF.Modified;
				objClientAF.Name = objWebAF.Name;
				objClientAF.Size = objWebAF.Size;
				objClientAF.MemberID = objWebAF.MemberID;
				// As with the state, the type name is looked up in
				// ContentManagementService.LornenoEntityType. Both that enum and the
				// collaboration enum must contain the name.
				objClientAF.Type = (Lorneno.Client.Base.LornenoEntityType)Enum.Parse(typeof(Lorneno.Server.ContentManagementService.LornenoEntityType), objWebAF.Type.ToString ());
				objClientAF.ServerLocation = objWebAF.ServerLocation;
				objClientAF.LastArbussed = objWebAF.LastArbussed;
				objClientAF.Tag = objWebAF.Tag;
				objClientAF.RenderedSize = objWebAF.RenderedSize;
				objClientAF.CompressionVersion = objWebAF.CompressionVersion;
				objClientAF.Reserved0 = objWebAF.Reserved0;
				objClientAF.Reserved1 = objWebAF.Reserved1;
				objClientAF.Reserved2 = objWebAF.Reserved2;
				objClientAF.Reserved3 = objWebAF.Reserved3;
				objClientAF.Reserved4 = objWebAF.Reserved4;
				objClientAF.OriginalChecksum = objWebAF.OriginalChecksum;
				objClientAF.RenderedChecksum = objWebAF.RenderedChecksum;
				objClientAF.DeviceID = objWebAF.DeviceID;
				objClientAF.WatchLocationInfo = objWebAF.WatchLocationInfo;

				return objClientAF;
			}
			return null;
		}		


		/// <summary>
		/// Converts a whole CollaborationService file array. A null array gives null. Otherwise the
		/// output has the same length and order, and a null element becomes a null slot because
		/// ToShareFile returns null for it. For example, [a, null, b] gives [A, null, B].
		/// </summary>
		public static Lorneno.Client.Base.LornenoFile[] ToShareFileArray (Lorneno.Server.CollaborationService.LornenoFile[] arrWebLornenoFiles)
		{
			if(arrWebLornenoFiles!=null)
			{
				Lorneno.Client.Base.LornenoFile[] arrClientLornenoFiles=new Lorneno.Client.Base.LornenoFile[arrWebLornenoFiles.Length];
			
				for(int i=0;i<arrWebLornenoFiles.Length;i++)
				{
					arrClientLornenoFiles[i]=ToShareFile(arrWebLornenoFiles[i]);
				}

				return arrClientLornenoFiles;
			}
			return null;
		}

		/// <summary>
		/// The client-to-service array form of ToShareFileArray, with the same null and length
		/// rules. Each element goes through ToWebShareFile, so it also drops Versionized.
		/// </summary>
		public static Lorneno.Server.CollaborationService.LornenoFile[] ToWebShareFileArray (Lorneno.Client.Base.LornenoFile[] arrLornenoFiles)
		{
			if(arrLornenoFiles!=null)
			{
				Lorneno.Server.CollaborationService.LornenoFile[] arrWebLornenoFiles=new Lorneno.Server.CollaborationService.LornenoFile[arrLornenoFiles.Length];
			
				for(int i=0;i<arrLornenoFiles.Length;i++)
				{
					arrWebLornenoFiles[i]=ToWebShareFile(arrLornenoFiles[i]);
				}

				return arrWebLornenoFiles;
			}
			return null;
		}

		/// <summary>
		/// CollaborationService share to client share, copying fifteen fields including Password,
		/// Spy and ValidityPeriod. It returns null for null input.
		/// </summary>
		public static Lorneno.Client.Base.LornenoShare ToLornenoShare (Lorneno.Server.CollaborationService.LornenoShare objWebAS)
		{
			if(objWebAS!=null)
			{
				Lorneno.Client.Base.LornenoShare objAS=new Lorneno.Client.Base.LornenoShare ();

				objAS.LornenoShareID = objWebAS.LornenoShareID;
				objAS.CreationDate = objWebAS.CreationDate;
				objAS.Description = objWebAS.Description;
				objAS.IsActive = objWebAS.IsActive;
				objAS.Misc1 = objWebAS.Misc1;
				objAS.Misc2 = objWebAS.Misc2;
				objAS.ModeratorID = objWebAS.ModeratorID;
				objAS.Name = objWebAS.Name;
				objAS.NotifyPeriod = objWebAS.NotifyPeriod;
				objAS.SecurityDescriptor = objWebAS.SecurityDescriptor;
				objAS.Spy = objWebAS.Spy;
                // Unlike the file enums, the share type is matched by name. The service value's
                // name is parsed in the client ShareType, case-sensitively because the last
                // argument is false. For example, a service member named X with value 3 becomes
                // the client member named X, even if that member has value 1. A name missing from
                // the client enum throws ArgumentException. A service value with no name formats
                // as digits, and Parse accepts those digits as a number.
                objAS.Type = (Lorneno.Client.Base.ShareType)Enum.Parse (typeof (Lorneno.Client.Base.ShareType), objWebAS.Type.ToString (), false);
				objAS.IsDeliveryNotifiable = objWebAS.IsDeliveryNotifiable;
				objAS.Password = objWebAS.Password;
				objAS.ValidityPeriod = objWebAS.ValidityPeriod;


				return objAS;
			}
			return null;
		}


		/// <summary>
		/// Client share to CollaborationService share, with the same fifteen fields as
		/// ToLornenoShare. It returns null for null input.
		/// </summary>
		public static Lorneno.Server.CollaborationService.LornenoShare ToWebLornenoShare (Lorneno.Client.Base.LornenoShare objAS)
		{
			if(objAS!=null)
			{
				Lorneno.Server.CollaborationService.LornenoShare objWebAS=new Lorneno.Server.CollaborationService.LornenoShare ();

				objWebAS.LornenoShareID = objAS.LornenoShareID;
				objWebAS.CreationDate = objAS.CreationDate;
				objWebAS.Description = objAS.Description;
				objWebAS.IsActive = objAS.IsActive;
				objWebAS.Misc1 = objAS.Misc1;
				objWebAS.Misc2 = objAS.Misc2;
				objWebAS.ModeratorID = objAS.ModeratorID;
				objWebAS.Name = objAS.Name;
				objWebAS.NotifyPeriod = objAS.NotifyPeriod;
				objWebAS.SecurityDescriptor = objAS.SecurityDescriptor;
				objWebAS.Spy = objAS.Spy;
                // Matched by name again, this time in the service ShareType and case-sensitively.
                // The client name must exist in the service enum, or ArgumentException is thrown.
                objWebAS.Type = (Lorneno.Server.CollaborationService.ShareType)Enum.Parse(typeof (Lorneno.Server.CollaborationService.ShareType), objAS.Type.ToString (), false);
				objWebAS.IsDeliveryNotifiable = objAS.IsDeliveryNotifiable;
				objWebAS.Password = objAS.Password;
				objWebAS.ValidityPeriod = objAS.ValidityPeriod;



				return objWebAS;
			}
			return null;
		}

		/// <summary>
		/// Converts each client share with ToWebLornenoShare, keeping length and order. A null
		/// array gives null, and a null element gives a null slot.
		/// </summary>
		public static Lorneno.Server.CollaborationService.LornenoShare[] ToWebLornenoShareArray (Lorneno.Client.Base.LornenoShare[] arrAS)
		{
			if(arrAS!=null)
			{
				Lorneno.Server.CollaborationService.LornenoShare[] arrWebAS=new Lorneno.Server.CollaborationService.LornenoShare[arrAS.Length];

				for(int i=0;i<arrAS.Length;i++)
				{
					arrWebAS[i]=Convert.ToWebLornenoShare(arrAS[i]);
				}

				return arrWebAS;
			}
			return null;
		}

		/// <summary>
		/// The service-to-client array form, with the same rules: null gives null, and each element
		/// passes through ToLornenoShare in index order.
		/// </summary>
		public static Lorneno.Client.Base.LornenoShare[] ToLornenoShareArray (Lorneno.Server.CollaborationService.LornenoShare[] arrWebAS)
		{
			if(arrWebAS!=null)
			{
				Lorneno.Client.Base.LornenoShare[] arrAS=new Lorneno.Client.Base.LornenoShare[arrWebAS.Length];

				for(int i=0;i<arrWebAS.Length;i++)
				{
					arrAS[i]=Convert.ToLornenoShare(arrWebAS[i]);
				}

				return arrAS;
			}
			return null;
		}


		/// <summary>
		/// CollaborationService share member to client share member, copying eight fields,
		/// including the share and member IDs that tie the member to its share. It returns null for
		/// null input.
		/// </summary>
		public static Lorneno.Client.Base.LornenoShareMember ToLornenoShareMember (Lorneno.Server.CollaborationService.LornenoShareMember objWebASM)
		{
			if(objWebASM!=null)
			{
			
				Lorneno.Client.Base.LornenoShareMember objASM=new Lorneno.Client.Base.LornenoShareMember ();

				objASM.LornenoShareID=objWebASM.LornenoShareID;
				objASM.LornenoShareMemberID=objWebASM.LornenoShareMemberID;
				objASM.EmailID=objWebASM.EmailID;
				objASM.Misc1=objWebASM.Misc1;
				objASM.Misc2=objWebASM.Misc2;
				objASM.Name=objWebASM.Name;
				objASM.NotifyPeriod=objWebASM.NotifyPeriod;
				objASM.SecurityDescriptor=objWebASM.SecurityDescriptor;

				return objASM;
			}
			return null;
		}

		/// <summary>
		/// The reverse of ToLornenoShareMember, with the same eight fields. A null input gives
		/// null.
		/// </summary>
		public static Lorneno.Server.CollaborationService.LornenoShareMember ToWebLornenoShareMember (Lorneno.Client.Base.LornenoShareMember objASM)
		{
			if(objASM!=null)
			{
				Lorneno.Server.CollaborationService.LornenoShareMember objWebASM =new Lorneno.Server.CollaborationService.LornenoShareMember ();

				objWebASM.LornenoShareID=objASM.LornenoShareID;
				objWebASM.LornenoShareMemberID=objASM.LornenoShareMemberID;
				objWebASM.EmailID=objASM.EmailID;
				objWebASM.Misc1=objASM.Misc1;
				objWebASM.Misc2=objASM.Misc2;
				objWebASM.Name=objASM.Name;
				objWebASM.NotifyPeriod=objASM.NotifyPeriod;
				objWebASM.SecurityDescriptor=objASM.SecurityDescriptor;

				return objWebASM;
			}
			return null;
		}

		/// <summary>
		/// Array form of ToWebLornenoShareMember. The output length equals the input length, null
		/// elements stay null, and a null array gives null.
		/// </summary>
		public static Lorneno.Server.CollaborationService.LornenoShareMember[] ToWebLornenoShareMemberArray(Lorneno.Client.Base.LornenoShareMember[] arrASM)
		{
			if(arrASM!=null)
			{
				Lorneno.Server.CollaborationService.LornenoShareMember[] arrWebASM=new Lorneno.Server.CollaborationService.LornenoShareMember[arrASM.Length];

				for(int i=0;i<arrASM.Length;i++)
				{
					arrWebASM[i]=Convert.ToWebLornenoShareMember(arrASM[i]);
				}

				return arrWebASM;
			}
			return null;
		}

		/// <summary>
		/// Array form of ToLornenoShareMember, with the same length, order and null rules as the
		/// other array converters.
		/// </summary>
		public static Lorneno.Client.Base.LornenoShareMember[] ToLornenoShareMemberArray(Lorneno.Server.CollaborationService.LornenoShareMember[] arrWebASM)
		{
			if(arrWebASM!=null)
			{
				Lorneno.Client.Base.LornenoShareMember[] arrASM=new Lorneno.Client.Base.LornenoShareMember[arrWebASM.Length];

				for(int i=0;i<arrWebASM.Length;i++)
				{
					arrASM[i]=Lorneno.Client.BusinessObjects.Convert.ToLornenoShareMember(arrWebASM[i]);
				}

				return arrASM;
			}
			return null;
		}

		/// <summary>
		/// CollaborationService share content to client share content, copying eight plain fields
		/// and then ShareLevel. It returns null for null input.
		/// </summary>
		public static Lorneno.Client.Base.LornenoShareContent ToLornenoShareContent (Lorneno.Server.CollaborationService.LornenoShareContent objWebASC)
		{
			if(objWebASC!=null)
			{
			
				Lorneno.Client.Base.LornenoShareContent objASC=new Lorneno.Client.Base.LornenoShareContent ();

				objASC.LornenoShareContentID=objWebASC.LornenoShareContentID;
				objASC.LornenoShareID=objWebASC.LornenoShareID;
				objASC.LornenoShareMemberID=objWebASC.LornenoShareMemberID;
				objASC.Misc1=objWebASC.Misc1;
				objASC.Misc2=objWebASC.Misc2;
				objASC.Notes=objWebASC.Notes;
				objASC.Path=objWebASC.Path;
				objASC.SecurityDescriptor=objWebASC.SecurityDescriptor;
                // The client Level is nested inside LornenoShareContent, while the service Level
                // sits at namespace level. The two are matched by exact, case-sensitive name, and
                // an unknown name throws.
                objASC.ShareLevel = (Lorneno.Client.Base.LornenoShareContent.Level)Enum.Parse(typeof (Lorneno.Client.Base.LornenoShareContent.Level), objWebASC.ShareLevel.ToString (), false);

				return objASC;
			}

			return null;
		}

		/// <summary>
		/// Client share content to CollaborationService share content, the reverse of
		/// ToLornenoShareContent. It returns null for null input.
		/// </summary>
		public static Lorneno.Server.CollaborationService.LornenoShareContent ToWebLornenoShareContent (Lorneno.Client.Base.LornenoShareContent objASC)
		{
			if(objASC!=null)
			{
				Lorneno.Server.CollaborationService.LornenoShareContent objWebASC =new Lorneno.Server.CollaborationService.LornenoShareContent ();

				objWebASC.LornenoShareContentID=objASC.LornenoShareContentID;
				objWebASC.LornenoShareID=objASC.LornenoShareID;
				objWebASC.LornenoShareMemberID=objASC.LornenoShareMemberID;
				objWebASC.Misc1=objASC.Misc1;
				objWebASC.Misc2=objASC.Misc2;
				objWebASC.Notes=objASC.Notes;
				objWebASC.Path=objASC.Path;
				objWebASC.SecurityDescriptor=objASC.SecurityDescriptor;
                // The client Level, nested in LornenoShareContent, is formatted as a name and
                // parsed case-sensitively in the service's namespace-level Level. An unknown name
                // throws ArgumentException.
                objWebASC.ShareLevel = (Lorneno.Server.CollaborationService.Level)Enum.Parse(typeof (Lorneno.Server.CollaborationService.Level), objASC.ShareLevel.ToString (), false);

				return objWebASC;
			}
			return null;
		}

		/// <summary>
		/// Converts each client share content with ToWebLornenoShareContent. A null array gives
		/// null, and a null element gives a null slot at the same index.
		/// </summary>
		public static Lorneno.Server.CollaborationService.LornenoShareContent[] ToWebLornenoShareContentArray(Lorneno.Client.Base.LornenoShareContent[] arrASC)
		{
			if(arrASC!=null)
			{
				Lorneno.Server.CollaborationService.LornenoShareContent[] arrWebASC=new Lorneno.Server.CollaborationService.LornenoShareContent[arrASC.Length];

				for(int i=0;i<arrASC.Length;i++)
				{
					arrWebASC[i]=Convert.ToWebLornenoShareContent(arrASC[i]);
				}

				return arrWebASC;
			}
			return null;
		}


		/// <summary>
		/// Converts each service share content with ToLornenoShareContent, keeping length and
		/// order. A null array gives null.
		/// </summary>
		public static Lorneno.Client.Base.LornenoShareContent[] ToLornenoShareContentArray(Lorneno.Server.CollaborationService.LornenoShareContent[] arrWebASC)
		{
			if(arrWebASC!=null)
			{
				Lorneno.Client.Base.LornenoShareContent[] arrASC=new Lorneno.Client.Base.LornenoShareContent[arrWebASC.Length];

				for(int i=0;i<arrWebASC.Length;i++)
				{
					arrASC[i]=Lorneno.Client.BusinessObjects.Convert.ToLornenoShareContent(arrWebASC[i]);
				}

				return arrASC;
			}
			return null;
		}

		/// <summary>
		/// PublishingService file to client file. It has the same field list as ToShareFile, with
		/// Versionized likewise left at the client default, and returns null for null input. Its
		/// enums are resolved in the PublishingService types.
		/// </summary>
		public static Lorneno.Client.Base.LornenoFile ToPublishFile (Lorneno.Server.PublishingService.LornenoFile objWebAF)
		{
			if(objWebAF!=null)
			{
				Lorneno.Client.Base.LornenoFile objClientAF = new Lorneno.Client.Base.LornenoFile ();
				objClientAF.ContentDetailsID = objWebAF.ContentDetailsID;
				objClientAF.ContentType = objWebAF.ContentType.ToString ();
				objClientAF.CurrentVersion = objWebAF.CurrentVersion;
				objClientAF.Description = objWebAF.Description;
				objClientAF.Keywords = objWebAF.Keywords;
				objClientAF.EncryptionVersion = objWebAF.EncryptionVersion;
				objClientAF.TransactionDate = objWebAF.TransactionDate;
				objClientAF.Accessed = objWebAF.Accessed;
				objClientAF.LornenoFileID = objWebAF.LornenoFileID;
				objClientAF.ClientLocation = objWebAF.ClientLocation;
				objClientAF.Created = objWebAF.Created;
				// The state is parsed by name in the PublishingService enum and then cast to the
				// client enum by number. The publishing and client LornenoFileState enums must
				// therefore keep matching values.
				objClientAF.FileState = (Lorneno.Client.Base.LornenoFileState)Enum.Parse(typeof(Lorneno.Server.PublishingService.LornenoFileState), objWebAF.FileState.ToString ());
				objClientAF.Modified = objWebAF.Modified;
				objClientAF.Name = objWebAF.Name;
				objClientAF.Size = objWebAF.Size;
				objClientAF.MemberID = objWebAF.MemberID;
				// Same by-number route for Type: the name is looked up in the PublishingService
				// LornenoEntityType, and the value is cast into the client enum.
				objClientAF.Type = (Lorneno.Client.Base.LornenoEntityType)Enum.Parse(typeof(Lorneno.Server.PublishingService.LornenoEntityType), objWebAF.Type.ToString ());
				objClientAF.ServerLocation = objWebAF.ServerLocation;
				objClientAF.LastArbussed = objWebAF.LastArbussed;
				objClientAF.Tag = objWebAF.Tag;
				objClientAF.RenderedSize = objWebAF.RenderedSize;
				objClientAF.CompressionVersion = objWebAF.CompressionVersion;
				objClientAF.Reserved0 = objWebAF.Reserved0;
				objClientAF.Reserved1 = objWebAF.Reserved1;
				objClientAF.Reserved2 = objWebAF.Reserved2;
				objClientAF.Reserved3 = objWebAF.Reserved3;
				objClientAF.Reserved4 = objWebAF.Reserved4;
				objClientAF.OriginalChecksum = objWebAF.OriginalChecksum;
				objClientAF.RenderedChecksum = objWebAF.RenderedChecksum;
				objClientAF.DeviceID = objWebAF.DeviceID;
				objClientAF.WatchLocationInfo = objWebAF.WatchLocationInfo;

				return objClientAF;
			}
			return null;
		}		


		/// <summary>
		/// Converts each publishing file with ToPublishFile, keeping length and order. A null array
		/// gives null, and null elements stay null.
		/// </summary>
		public static Lorneno.Client.Base.LornenoFile[] ToPublishFileArray (Lorneno.Server.PublishingService.LornenoFile[] arrWebLornenoFiles)
		{
			if(arrWebLornenoFiles!=null)
			{
				Lorneno.Client.Base.LornenoFile[] arrClientLornenoFiles=new Lorneno.Client.Base.LornenoFile[arrWebLornenoFiles.Length];
			
				for(int i=0;i<arrWebLornenoFiles.Length;i++)
				{
					arrClientLornenoFiles[i]=ToPublishFile(arrWebLornenoFiles[i]);
				}

				return arrClientLornenoFiles;
			}
			return null;
		}


		/// <summary>
		/// Client file to PublishingService file. It has the same fields as ToWebShareFile and
		/// returns null for null input.
		/// </summary>
		public static Lorneno.Server.PublishingService.LornenoFile ToWebPublishFile (Lorneno.Client.Base.LornenoFile objAF)
		{
			if(objAF!=null)
			{
				Lorneno.Server.PublishingService.LornenoFile objWebLornenoFile = new Lorneno.Server.PublishingService.LornenoFile ();

				objWebLornenoFile.ContentDetailsID = objAF.ContentDetailsID;
				// As in the other client-to-service converters, the client Type is parsed in the
				// client enum and cast by number, here into the PublishingService enum.
				objWebLornenoFile.ContentType = (Lorneno.Server.PublishingService.LornenoEntityType)Enum.Parse(typeof(Lorneno.Client.Base.LornenoEntityType), objAF.Type.ToString ());
				objWebLornenoFile.CurrentVersion = objAF.CurrentVersion;
				objWebLornenoFile.Description = objAF.Description;
				objWebLornenoFile.Keywords = objAF.Keywords;
				objWebLornenoFile.EncryptionVersion = objAF.EncryptionVersion;
				objWebLornenoFile.TransactionDate = objAF.TransactionDate;
				objWebLornenoFile.Accessed = objAF.Accessed;
				objWebLornenoFile.LornenoFileID = objAF.LornenoFileID;
				objWebLornenoFile.ClientLocation = objAF.ClientLocation;
				objWebLornenoFile.Created = objAF.Created;
				// The state crosses by number into PublishingService.LornenoFileState, so the
				// publishing enum needs the same numbering as the client enum.
				objWebLornenoFile.FileState = (Lorneno.Server.PublishingService.LornenoFileState)Enum.Parse(typeof(Lorneno.Client.Base.LornenoFileState), objAF.FileState.ToString ());
				objWebLornenoFile.Modified = objAF.Modified;
				objWebLornenoFile.Name = objAF.Name;
				objWebLornenoFile.Size = objAF.Size;
				objWebLornenoFile.MemberID = objAF.MemberID;
				objWebLornenoFile.Type = (Lorneno.Server.PublishingService.LornenoEntityType)Enum.Parse(typeof(Lorneno.Client.Base.LornenoEntityType), objAF.Type.ToString ());
				objWebLornenoFile.ServerLocation = objAF.ServerLocation;
				objWebLornenoFile.LastArbussed = objAF.LastArbussed;
				objWebLornenoFile.Tag = objAF.Tag;
				objWebLornenoFile.RenderedSize = objAF.RenderedSize;
				objWebLornenoFile.CompressionVersion = objAF.CompressionVersion;
				objWebLornenoFile.Reserved0 = objAF.Reserved0;
				objWebLornenoFile.Reserved1 = objAF.Reserved1;
				objWebLornenoFile.Reserved2 = objAF.Reserved2;
				objWebLornenoFile.Reserved3 = objAF.Reserved3;
				objWebLornenoFile.Reserved4 = objAF.Reserved4;
				objWebLornenoFile.OriginalChecksum = objAF.OriginalChecksum;
				objWebLornenoFile.RenderedChecksum = objAF.RenderedChecksum;
				objWebLornenoFile.WatchLocationInfo = objAF.WatchLocationInfo;
				objWebLornenoFile.DeviceID = objAF.DeviceID;

				return objWebLornenoFile;
			}
			return null;
		}		

		/// <summary>
		/// Converts each client file with ToWebPublishFile. The output has the same length, a null
		/// element becomes null, and a null array gives null.
		/// </summary>
		public static Lorneno.Server.PublishingService.LornenoFile[] ToWebPublishFileArray (Lorneno.Client.Base.LornenoFile[] arrLornenoFiles)
		{
			if(arrLornenoFiles!=null)
			{
				Lorneno.Server.PublishingService.LornenoFile[] arrWebLornenoFiles=new Lorneno.Server.PublishingService.LornenoFile[arrLornenoFiles.Length];
			
				for(int i=0;i<arrLornenoFiles.Length;i++)
				{
					arrWebLornenoFiles[i]=ToWebPublishFile(arrLornenoFiles[i]);
				}

				return arrWebLornenoFiles;
			}
			return null;
		}

		/// <summary>
		/// PublishingService member to client member. It returns null for null input and, unlike
		/// ToMember, also copies Mobile.
		/// </summary>
		public static Lorneno.Client.Base.Member ToPublishMember (Lorneno.Server.PublishingService.Member objWebMember)
		{
			if(objWebMember!=null)
			{
				Lorneno.Client.Base.Member objNewMember = new Lorneno.Client.Base.Member ();
				objNewMember.MemberID = objWebMember.MemberID;
				objNewMember.LoginID = objWebMember.LoginID;
				objNewMember.Password = objWebMember.Password;
				objNewMember.Mobile = objWebMember.Mobile;
				objNewMember.FirstName = objWebMember.FirstName;
				objNewMember.LastName = objWebMember.LastName;
				objNewMember.MemberShipID = objWebMember.MemberShipID;
				objNewMember.TransactionDate = objWebMember.TransactionDate;
				objNewMember.IsActive = objWebMember.IsActive;
				objNewMember.Misc1 = objWebMember.Misc1;
				objNewMember.Misc2 = objWebMember.Misc2;
				objNewMember.Misc3 = objWebMember.Misc3;
				objNewMember.Misc4 = objWebMember.Misc4;
				objNewMember.Misc5 = objWebMember.Misc5;
				objNewMember.MemberGroupID = objWebMember.MemberGroupID;
				objNewMember.MemberShipID = objWebMember.MemberShipID;
				objNewMember.LastLoggedIn = objWebMember.LastLoggedIn;
				return objNewMember;
			}
			return null;
		}

		/// <summary>
		/// Client member to PublishingService member, including Mobile. It returns null for null
		/// input.
		/// </summary>
		public static Lorneno.Server.PublishingService.Member ToWebPublishMember (Lorneno.Client.Base.Member objMember)
		{
			if(objMember!=null)
			{

				Lorneno.Server.PublishingService.Member objNewWebMember = new Lorneno.Server.PublishingService.Member ();
				objNewWebMember.MemberID = objMember.MemberID;
				objNewWebMember.LoginID = objMember.LoginID;
				objNewWebMember.Password = objMember.Password;
				objNewWebMember.Mobile = objMember.Mobile;
				objNewWebMember.FirstName = objMember.FirstName;
				objNewWebMember.LastName = objMember.LastName;
				objNewWebMember.MemberShipID = objMember.MemberShipID;
				objNewWebMember.TransactionDate = objMember.TransactionDate;
				objNewWebMember.IsActive = objMember.IsActive;
				objNewWebMember.Misc1 = objMember.Misc1;
				objNewWebMember.Misc2 = objMember.Misc2;
				objNewWebMember.Misc3 = objMember.Misc3;
				objNewWebMember.Misc4 = objMember.Misc4;
				objNewWebMember.Misc5 = objMember.Misc5;
				objNewWebMember.MemberGroupID = objMember.MemberGroupID;
				objNewWebMember.MemberShipID = objMember.MemberShipID;
				objNewWebMember.LastLoggedIn = objMember.LastLoggedIn;
				return objNewWebMember;
			}
			return null;
		}

		/// <summary>
		/// Maps a service share type by name, case-sensitively, in the client ShareType, just as
		/// ToLornenoShare does for its Type field. An unknown name throws ArgumentException.
		/// </summary>
		public static Lorneno.Client.Base.ShareType ToShareType (Lorneno.Server.CollaborationService.ShareType enWebShareType)
		{
            return (Lorneno.Client.Base.ShareType)Enum.Parse (typeof (Lorneno.Client.Base.ShareType), enWebShareType.ToString (), false); 
		}

		public static Lorneno.Server.CollaborationService.ShareType ToWebShareType (Lorneno.Client.Base.ShareType enShareType)
		{
            // This line parses in the client ShareType and then casts to the service enum, so the
            // value crosses by number, unlike ToWebLornenoShare, which matches by name. For
            // example, a client member with value 2 becomes whichever service member has value 2,
            // whatever its name.
            return (Lorneno.Server.CollaborationService.ShareType)Enum.Parse(typeof (Lorneno.Client.Base.ShareType), enShareType.ToString (), false);
		}


		/// <summary>
		/// Builds one CourierReceiver per string by passing the string to its constructor, keeping
		/// order and length. A null array gives null and an empty array gives an empty one. What
		/// the constructor does with each string, including a null one, is up to CourierReceiver.
		/// </summary>
		public static Lorneno.Client.Base.CourierReceiver[] ToCourierReceiver (string[] arrReceivers)
		{
			if(arrReceivers!=null)
			{
				Lorneno.Client.Base.CourierReceiver[] arrNewReceivers=new Lorneno.Client.Base.CourierReceiver[arrReceivers.Length];
			
				for(int i=0;i<arrReceivers.Length;i++)
				{
					arrNewReceivers[i]=new Lorneno.Client.Base.CourierReceiver (arrReceivers[i]);
				}

				return arrNewReceivers;
			}
			return null;
		}
	}
}
