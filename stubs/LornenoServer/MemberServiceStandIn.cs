// Stand-in for the client's web services (stubs/LornenoServer): the member service
// (MemberManagement), a plain sign-in against the members of the settings file.
using System;
using Lorneno.Server.MemberManagementService;

namespace LornenoServer
{
	public class MemberServiceStandIn : ServiceBase
	{
		/// <summary>
		/// The member whose login and password match; a fault otherwise. An inactive member is
		/// returned with IsActive false (the client tells the user so).
		/// </summary>
		public Member Authenticate(Member objMember)
		{
			MemberSettings objSettings = Settings.FindByLogin(objMember.LoginID);
			if (objSettings == null || objSettings.Password != objMember.Password)
				throw new ServiceFault(ServiceFault.Server, "The login or the password is wrong.");
			Member objReply = new Member();
			objReply.MemberID = objSettings.MemberID;
			objReply.MemberShipID = objSettings.MemberID;
			objReply.LoginID = objSettings.LoginID;
			objReply.IsActive = objSettings.IsActive;
			objReply.LastLoggedIn = DateTime.Now;
			objReply.TransactionDate = DateTime.Now;
			return objReply;
		}

		/// <summary>
		/// The member's space: allocated (settings), occupied (what the server keeps for it) and the
		/// balance left, with the expiry date.
		/// </summary>
		public MemberShip GetMembership(Member objMember)
		{
			MemberSettings objSettings = GetMember(objMember.MemberID);
			MemberShip objMemberShip = new MemberShip();
			objMemberShip.MemberShipID = objSettings.MemberID;
			objMemberShip.SpaceAllocated = objSettings.SpaceAllocated;
			objMemberShip.SpaceOccupied = Store.GetOccupiedSpace(objSettings.MemberID);
			objMemberShip.Balance = objMemberShip.SpaceAllocated - objMemberShip.SpaceOccupied;
			objMemberShip.ExpirationDate = objSettings.ExpirationDate;
			objMemberShip.TransactionDate = DateTime.Now;
			return objMemberShip;
		}
	}
}
