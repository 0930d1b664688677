/*
 * Describes one share as a Lorneno.Common DataObject: EntityMap labels the class LornenoShare,
 * each property carries a PropertyMap with its own name and is marked Persistable, and only
 * LornenoShareID carries PrimaryKey. Every property is a plain get/set over a private field, so
 * values are kept exactly as given, with no checks or derived fields.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for LornenoShare.
	/// </summary>
	[EntityMap("LornenoShare"),Serializable()]
	public class LornenoShare : DataObject
	{
		private string _strLornenoShareID;
		private string _strName;
		private string _strModeratorID;
		/// <summary>
		/// A DateTime field starts as DateTime.MinValue; nothing here stamps the creation time, so
		/// the caller must set it.
		/// </summary>
		private DateTime _dCreationDate;
		private string _strDescription;
		private string _strSecurityDescriptor;
		private bool _bSpy;
		/// <summary>
		/// Holds a ShareType enum value despite its str prefix.
		/// </summary>
		private Lorneno.Client.Base.ShareType _strType;
		/// <summary>
		/// ValidityPeriod is a whole-number int while NotifyPeriod is a decimal, so only the notify
		/// period can hold a fraction; neither unit is stated here.
		/// </summary>
		private int _iValidityPeriod;
		private decimal _dNotifyPeriod;
		/// <summary>
		/// IsActive reads false on a new object until it is set.
		/// </summary>
		private bool _bIsActive;
		private string _strMisc1;
		private string _strMisc2;
		private string _strPassword;
		private bool _bIsDeliveryNotifiable;

		/// <summary>
		/// The share's key; LornenoShareContent and LornenoShareMember rows carry it as
		/// LornenoShareID to tie themselves to this share.
		/// </summary>
		[PrimaryKey,PropertyMap("LornenoShareID"),Persistable]
		public string LornenoShareID 
		{ 
			get {return _strLornenoShareID;} 
			set {_strLornenoShareID=value;}
		}
		
		[PropertyMap("Name"),Persistable]
		public string Name 
		{ 
			get {return _strName;} 
			set {_strName=value;}
		}

		[PropertyMap("ModeratorID"),Persistable]
		public string ModeratorID 
		{ 
			get {return _strModeratorID;} 
			set {_strModeratorID=value;}
		}
		
		[PropertyMap("CreationDate"),Persistable]
		public DateTime CreationDate 
		{ 
			get {return _dCreationDate;} 
			set {_dCreationDate=value;}
		}
		
		[PropertyMap("Description"),Persistable]
		public string Description 
		{ 
			get {return _strDescription;} 
			set {_strDescription=value;}
		}
		
		[PropertyMap("SecurityDescriptor"),Persistable]
		public string SecurityDescriptor 
		{ 
			get {return _strSecurityDescriptor;} 
			set {_strSecurityDescriptor=value;}
		}
		
		[PropertyMap("Spy"),Persistable]
		public bool Spy 
		{ 
			get {return _bSpy;} 
			set {_bSpy=value;}
		}
		
		[PropertyMap("Type"),Persistable]
		public ShareType Type 
		{ 
			get {return _strType;} 
			set {_strType=value;}
		}
		
		[PropertyMap("ValidityPeriod"),Persistable]
		public int ValidityPeriod 
		{ 
			get {return _iValidityPeriod;} 
			set {_iValidityPeriod=value;}
		}
		
		[PropertyMap("NotifyPeriod"),Persistable]
		public decimal NotifyPeriod 
		{ 
			get {return _dNotifyPeriod;} 
			set {_dNotifyPeriod=value;}
		}
		
		[PropertyMap("IsActive"),Persistable]
		public bool IsActive 
		{ 
			get {return _bIsActive;} 
			set {_bIsActive=value;}
		}
		
		[PropertyMap("Misc1"),Persistable]
		public string Misc1 
		{ 
			get {return _strMisc1;} 
			set {_strMisc1=value;}
		}
		
		[PropertyMap("Misc2"),Persistable]
		public string Misc2 
		{ 
			get {return _strMisc2;} 
			set {_strMisc2=value;}
		}
		
		[PropertyMap("Password"),Persistable]
		public string Password 
		{ 
			get {return _strPassword;} 
			set {_strPassword=value;}
		}

		/// <summary>
		/// IsDeliveryNotifiable and Spy are independent flags; both read false on a new object.
		/// </summary>
		[PropertyMap("IsDeliveryNotifiable"),Persistable]
		public bool IsDeliveryNotifiable
		{ 
			get {return _bIsDeliveryNotifiable;} 
			set {_bIsDeliveryNotifiable=value;}
		}

	}
}
