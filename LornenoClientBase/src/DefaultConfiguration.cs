/*
 * Groups seven string IDs, for access policy, arbussing policy, recurrence pattern, storage
 * policy, member group, role and user message, behind plain get/set properties with no checks, so
 * each is null until set. The IDs are only stored; nothing here resolves them. It is marked
 * Serializable but, unlike the share classes, carries no EntityMap, PropertyMap or Persistable
 * attributes.
 */
using System;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for DefaultConfiguration.
	/// </summary>
	[Serializable()]
	public class DefaultConfiguration
	{
		private string _strAccessPolicyID;
		private string _strArbussingPolicyID;
		private string _strRecurrencePatternID;
		private string _strStoragePolicyID;
		private string _strMemberGroupID;
		private string _strRoleID;
		private string _strUserMessageID;

		public string AccessPolicyID 
		{ 
			get {return _strAccessPolicyID;} 
			set {_strAccessPolicyID=value;}
		}
		
		public string ArbussingPolicyID 
		{ 
			get {return _strArbussingPolicyID;} 
			set {_strArbussingPolicyID=value;}
		}
		
		public string RecurrencePatternID 
		{ 
			get {return _strRecurrencePatternID;} 
			set {_strRecurrencePatternID=value;}
		}
		
		public string StoragePolicyID 
		{ 
			get {return _strStoragePolicyID;} 
			set {_strStoragePolicyID=value;}
		}
		
		public string MemberGroupID 
		{ 
			get {return _strMemberGroupID;} 
			set {_strMemberGroupID=value;}
		}
		
		public string RoleID 
		{ 
			get {return _strRoleID;} 
			set {_strRoleID=value;}
		}
		
		public string UserMessageID 
		{ 
			get {return _strUserMessageID;} 
			set {_strUserMessageID=value;}
		}
	}
}
