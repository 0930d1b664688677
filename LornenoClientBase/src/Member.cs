/*
 * Describes one member account: ids, name, login credentials, mobile number, activity state, dates
 * and spare Misc slots. Every property carries both Persistable and a PropertyMap whose name
 * matches the property, with MemberID as primary key; the class has no logic beyond storing
 * values.
 */
using System;
using Lorneno.Common;
namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for Member.
	/// </summary>
	[Serializable]
	public class Member:DataObject
	{
		public Member()
		{
		}
		/// <summary>
		/// String fields start null; MemberShipID and MemberGroupID are held as plain text with no
		/// link checked here.
		/// </summary>
		string _MemberID,_MemberShipID,_MemberGroupID,_FirstName,_LastName,_LoginID,_Password,_Mobile;
		bool _IsActivated;
		/// <summary>
		/// Both dates default to DateTime.MinValue until assigned, which is how an unset value
		/// appears.
		/// </summary>
		DateTime _TransactionDate,_LastLoggedIn;
		string _Misc1,_Misc2,_Misc3,_Misc4,_Misc5;
		
		/// <summary>
		/// MemberID is the only member marked PrimaryKey.
		/// </summary>
		[PrimaryKey]
		[Persistable]
		[PropertyMap("MemberID")]
		public string MemberID
		{
			get{return _MemberID;}
			set{_MemberID=value;}
		}
		[Persistable] 
		[PropertyMap("MemberShipID")]
		public string MemberShipID
		{
			get{return _MemberShipID;}
			set{_MemberShipID=value;}
		}

		[PropertyMap("MemberGroupID")]
		[Persistable]
		public string MemberGroupID
		{
			get{return _MemberGroupID;}
			set{_MemberGroupID=value;}
		}
		[Persistable]
		[PropertyMap("FirstName")]
		public string FirstName
		{
			get{return _FirstName;}
			set{_FirstName=value;}
		}
		[PropertyMap("LastName")]
		[Persistable]
		public string LastName
		{
			get{return _LastName;}
			set{_LastName=value;}
		}
		[PropertyMap("LoginID")]
		[Persistable]
		public string LoginID
		{
			get{return _LoginID;}
			set{_LoginID=value;}
		}
		/// <summary>
		/// Stored exactly as assigned; no transformation happens in this class.
		/// </summary>
		[PropertyMap("Password")]
		[Persistable]
		public string Password
		{
			get{return _Password;}
			set{_Password=value;}
		}
		[Persistable]
		[PropertyMap("Mobile")]
		public string Mobile
		{
			get{return _Mobile;}
			set{_Mobile=value;}
		}
		[Persistable]
		[PropertyMap("TransactionDate")]
		public DateTime TransactionDate
		{
			get{return _TransactionDate;}
			set{_TransactionDate=value;}
		}

		[Persistable]
		[PropertyMap("LastLoggedIn")]
		public DateTime LastLoggedIn
		{
			get{return _LastLoggedIn;}
			set{_LastLoggedIn=value;}
		}
		
		/// <summary>
		/// The mapped name is IsActive while the backing field is _IsActivated; the bool defaults
		/// to false.
		/// </summary>
		[PropertyMap("IsActive")]
		[Persistable]
		public bool IsActive
		{
			get{return _IsActivated;}
			set{_IsActivated=value;}
		}
		[PropertyMap("Misc1")]
		[Persistable]
		public string  Misc1
		{
			get{return _Misc1;}
			set{_Misc1=value;}
		}
		[Persistable]
		[PropertyMap("Misc2")]
		public string  Misc2
		{
			get{return _Misc2;}
			set{_Misc2=value;}
		}
		[PropertyMap("Misc3")]
		[Persistable]
		public string  Misc3
		{
			get{return _Misc3;}
			set{_Misc3=value;}
		}
		[Persistable]
		[PropertyMap("Misc4")]
		public string  Misc4
		{
			get{return _Misc4;}
			set{_Misc4=value;}
		}
		[PropertyMap("Misc5")]
		[Persistable]
		public string  Misc5
		{
			get{return _Misc5;}
			set{_Misc5=value;}
		}
		

	}
}
