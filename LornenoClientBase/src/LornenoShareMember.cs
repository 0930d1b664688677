/*
 * Records one member of a share, keyed by LornenoShareMemberID together with LornenoShareID, with
 * an e-mail address, a name, a security descriptor string, a notify period and two Misc slots.
 * Every property is a Persistable get/set over its own field with no checks.
 */
using System;
using Lorneno.Common;
namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for LornenoShareMember.
	/// </summary>
	[EntityMap("LornenoShareMember"),Serializable()]
	public class LornenoShareMember : DataObject
	{
		private string _strLornenoShareMemberID;
		private string _strLornenoShareID;
		private string _strEmailID;
		private string _strSecurityDescriptor;
		private decimal _dNotifyPeriod;
		private string _strMisc1;
		private string _strMisc2;
		private string _Name;

		/// <summary>
		/// Composite key together with LornenoShareID, so the same member ID may appear under
		/// different shares.
		/// </summary>
		[PrimaryKey,Persistable,PropertyMap("LornenoShareMemberID")]
		public string LornenoShareMemberID 
		{ 
			get {return _strLornenoShareMemberID;} 
			set {_strLornenoShareMemberID=value;}
		}
		
		[PropertyMap("LornenoShareID"),PrimaryKey,Persistable]
		public string LornenoShareID 
		{ 
			get {return _strLornenoShareID;} 
			set {_strLornenoShareID=value;}
		}
		
		/// <summary>
		/// EmailID is stored as given with no format check.
		/// </summary>
		[PropertyMap("EmailID"),Persistable]
		public string EmailID 
		{ 
			get {return _strEmailID;} 
			set {_strEmailID=value;}
		}
		
		[PropertyMap("SecurityDescriptor"),Persistable]
		public string SecurityDescriptor 
		{ 
			get {return _strSecurityDescriptor;} 
			set {_strSecurityDescriptor=value;}
		}
		
		/// <summary>
		/// This per-member NotifyPeriod is a separate decimal from LornenoShare.NotifyPeriod;
		/// nothing here copies or derives one from the other, and it reads 0 until set.
		/// </summary>
		[PropertyMap("NotifyPeriod"),Persistable]
		public decimal NotifyPeriod 
		{ 
			get {return _dNotifyPeriod;} 
			set {_dNotifyPeriod=value;}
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
		
		[PropertyMap("Name"),Persistable]
		public string Name 
		{ 
			get {return _Name;} 
			set {_Name=value;}
		}

	}
}
