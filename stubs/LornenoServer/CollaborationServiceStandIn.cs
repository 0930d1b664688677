// Stand-in for the client's web services (stubs/LornenoServer): the collaboration service
// (CollaborationService). Shares are kept per moderator (the share's ModeratorID, which the agent
// sets to the signed-in member), with their members and contents; only metadata moves here.
using System;
using System.Collections.Generic;
using System.Reflection;
using Lorneno.Server.CollaborationService;
using ContentFile = Lorneno.Server.ContentManagementService.LornenoFile;

namespace LornenoServer
{
	public class CollaborationServiceStandIn : ServiceBase
	{
		#region Shares

		public void AddShare(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] lornenoShareMembers, LornenoShareContent[] lornenoShareContent)
		{
			if (string.IsNullOrEmpty(lornenoShare.LornenoShareID))
				lornenoShare.LornenoShareID = Guid.NewGuid().ToString();
			if (lornenoShare.CreationDate == DateTime.MinValue)
				lornenoShare.CreationDate = DateTime.Now;
			Store.Data.Shares.RemoveAll(delegate(LornenoShare s) { return s.LornenoShareID == lornenoShare.LornenoShareID; });
			Store.Data.Shares.Add(lornenoShare);
			AddMember(lornenoShare, moderator, lornenoShareMembers);
			AddContent(lornenoShare, lornenoShareContent, moderator);
		}

		public void DeleteShare(LornenoShare lornenoShare, LornenoShareMember moderator)
		{
			LornenoShare objShare = GetShare(lornenoShare);
			Store.Data.Shares.Remove(objShare);
			Store.Data.ShareMembers.RemoveAll(delegate(LornenoShareMember m) { return m.LornenoShareID == objShare.LornenoShareID; });
			Store.Data.ShareContents.RemoveAll(delegate(LornenoShareContent c) { return c.LornenoShareID == objShare.LornenoShareID; });
			Store.Save();
		}

		public void UpdateShare(LornenoShare shareToUpdate, LornenoShareMember moderator)
		{
			LornenoShare objShare = GetShare(shareToUpdate);
			shareToUpdate.CreationDate = objShare.CreationDate;
			Store.Data.Shares[Store.Data.Shares.IndexOf(objShare)] = shareToUpdate;
			Store.Save();
		}

		public void ChangeValidity(LornenoShare lornenoShare, int iTimePeriod)
		{
			GetShare(lornenoShare).ValidityPeriod = iTimePeriod;
			Store.Save();
		}

		/// <summary>
		/// The shares the member moderates, of the given type (all types for None).
		/// </summary>
		public LornenoShare[] GetShares(LornenoShareMember lornenoShareMember, ShareType shareType)
		{
			return GetModeratedShares(lornenoShareMember, shareType).ToArray();
		}

		#endregion

		#region Members

		public void AddMember(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] arrLornenoShareMember)
		{
			LornenoShare objShare = GetShare(lornenoShare);
			foreach (LornenoShareMember objMember in arrLornenoShareMember ?? new LornenoShareMember[0])
			{
				if (string.IsNullOrEmpty(objMember.LornenoShareMemberID))
					objMember.LornenoShareMemberID = Guid.NewGuid().ToString();
				objMember.LornenoShareID = objShare.LornenoShareID;
				Store.Data.ShareMembers.Add(objMember);
			}
			Store.Save();
		}

		public void DeleteMember(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] arrLornenoShareMember)
		{
			foreach (LornenoShareMember objMember in arrLornenoShareMember)
				Store.Data.ShareMembers.Remove(GetShareMember(lornenoShare, objMember));
			Store.Save();
		}

		public void UpdateShareMember(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] membersToUpdate)
		{
			foreach (LornenoShareMember objMember in membersToUpdate)
			{
				LornenoShareMember objStored = GetShareMember(lornenoShare, objMember);
				objMember.LornenoShareMemberID = objStored.LornenoShareMemberID;
				objMember.LornenoShareID = objStored.LornenoShareID;
				Store.Data.ShareMembers[Store.Data.ShareMembers.IndexOf(objStored)] = objMember;
			}
			Store.Save();
		}

		public LornenoShareMember[] GetShareMembers(LornenoShare lornenoShare)
		{
			LornenoShare objShare = GetShare(lornenoShare);
			return Store.Data.ShareMembers.FindAll(delegate(LornenoShareMember m) { return m.LornenoShareID == objShare.LornenoShareID; }).ToArray();
		}

		/// <summary>
		/// The members of the moderator's shares of the given type, latest first, each address once.
		/// </summary>
		public LornenoShareMember[] RetrieveRecentAddresses(LornenoShareMember objShareMember, ShareType type, int iAddressesCount)
		{
			List<LornenoShareMember> lstAddresses = new List<LornenoShareMember>();
			List<LornenoShare> lstShares = GetModeratedShares(objShareMember, type);
			for (int i = Store.Data.ShareMembers.Count - 1; i >= 0 && lstAddresses.Count < iAddressesCount; i--)
			{
				LornenoShareMember objMember = Store.Data.ShareMembers[i];
				if (objMember.LornenoShareMemberID != objShareMember.LornenoShareMemberID
					&& lstShares.Exists(delegate(LornenoShare s) { return s.LornenoShareID == objMember.LornenoShareID; })
					&& !lstAddresses.Exists(delegate(LornenoShareMember m) { return m.EmailID == objMember.EmailID; }))
					lstAddresses.Add(objMember);
			}
			return lstAddresses.ToArray();
		}

		#endregion

		#region Contents

		public void AddContent(LornenoShare lornenoShare, LornenoShareContent[] arrLornenoShareContent, LornenoShareMember lornenoShareMember)
		{
			LornenoShare objShare = GetShare(lornenoShare);
			foreach (LornenoShareContent objContent in arrLornenoShareContent ?? new LornenoShareContent[0])
			{
				if (string.IsNullOrEmpty(objContent.LornenoShareContentID))
					objContent.LornenoShareContentID = Guid.NewGuid().ToString();
				objContent.LornenoShareID = objShare.LornenoShareID;
				if (string.IsNullOrEmpty(objContent.LornenoShareMemberID))
					objContent.LornenoShareMemberID = lornenoShareMember.LornenoShareMemberID;
				Store.Data.ShareContents.Add(objContent);
			}
			Store.Save();
		}

		public void DeleteContent(LornenoShare objAS, LornenoShareMember moderator, LornenoShareContent[] arrLornenoShareContent)
		{
			foreach (LornenoShareContent objContent in arrLornenoShareContent)
				Store.Data.ShareContents.Remove(GetShareContent(objAS, objContent));
			Store.Save();
		}

		public void UpdateShareContent(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareContent[] contentsToUpdate)
		{
			foreach (LornenoShareContent objContent in contentsToUpdate)
			{
				LornenoShareContent objStored = GetShareContent(lornenoShare, objContent);
				objContent.LornenoShareID = objStored.LornenoShareID;
				Store.Data.ShareContents[Store.Data.ShareContents.IndexOf(objStored)] = objContent;
			}
			Store.Save();
		}

		public LornenoShareContent[] GetShareContents(LornenoShare lornenoShare)
		{
			LornenoShare objShare = GetShare(lornenoShare);
			return Store.Data.ShareContents.FindAll(delegate(LornenoShareContent c) { return c.LornenoShareID == objShare.LornenoShareID; }).ToArray();
		}

		/// <summary>
		/// The contents of every share the moderator holds of the given type.
		/// </summary>
		public LornenoShareContent[] GetAllContents(LornenoShareMember objModerator, ShareType enShareType)
		{
			List<LornenoShare> lstShares = GetModeratedShares(objModerator, enShareType);
			return Store.Data.ShareContents.FindAll(delegate(LornenoShareContent c) { return lstShares.Exists(delegate(LornenoShare s) { return s.LornenoShareID == c.LornenoShareID; }); }).ToArray();
		}

		/// <summary>
		/// The moderator's stored files that its shares of the given type hold (a content's Path is
		/// the file's client location or its ID), latest shared first.
		/// </summary>
		public LornenoFile[] RetrieveRecentShareFiles(LornenoShareMember objShareMember, ShareType type, int iFileCount)
		{
			List<LornenoFile> lstFiles = new List<LornenoFile>();
			LornenoShareContent[] arrContents = GetAllContents(objShareMember, type);
			for (int i = arrContents.Length - 1; i >= 0 && lstFiles.Count < iFileCount; i--)
			{
				string strPath = arrContents[i].Path;
				ContentFile objStored = Store.Data.Files.Find(delegate(ContentFile f) { return f.MemberID == objShareMember.LornenoShareMemberID && (f.ClientLocation == strPath || f.LornenoFileID == strPath); });
				if (objStored != null && !lstFiles.Exists(delegate(LornenoFile f) { return f.LornenoFileID == objStored.LornenoFileID; }))
					lstFiles.Add(ToShareFile(objStored));
			}
			return lstFiles.ToArray();
		}

		#endregion

		/// <summary>
		/// The stored share of this ID and moderator; a fault when there is none.
		/// </summary>
		private LornenoShare GetShare(LornenoShare objShare)
		{
			LornenoShare objStored = Store.Data.Shares.Find(delegate(LornenoShare s) { return s.LornenoShareID == objShare.LornenoShareID && s.ModeratorID == objShare.ModeratorID; });
			if (objStored == null)
				throw new ServiceFault(ServiceFault.Server, "Member " + objShare.ModeratorID + " moderates no share " + objShare.LornenoShareID + ".");
			return objStored;
		}

		private LornenoShareMember GetShareMember(LornenoShare objShare, LornenoShareMember objMember)
		{
			string strShareID = GetShare(objShare).LornenoShareID;
			LornenoShareMember objStored = Store.Data.ShareMembers.Find(delegate(LornenoShareMember m) { return m.LornenoShareID == strShareID && (string.IsNullOrEmpty(objMember.LornenoShareMemberID) ? m.EmailID == objMember.EmailID : m.LornenoShareMemberID == objMember.LornenoShareMemberID); });
			if (objStored == null)
				throw new ServiceFault(ServiceFault.Server, "The share " + strShareID + " has no member " + objMember.LornenoShareMemberID + " " + objMember.EmailID + ".");
			return objStored;
		}

		private LornenoShareContent GetShareContent(LornenoShare objShare, LornenoShareContent objContent)
		{
			string strShareID = GetShare(objShare).LornenoShareID;
			LornenoShareContent objStored = Store.Data.ShareContents.Find(delegate(LornenoShareContent c) { return c.LornenoShareID == strShareID && (string.IsNullOrEmpty(objContent.LornenoShareContentID) ? c.Path == objContent.Path : c.LornenoShareContentID == objContent.LornenoShareContentID); });
			if (objStored == null)
				throw new ServiceFault(ServiceFault.Server, "The share " + strShareID + " has no content " + objContent.LornenoShareContentID + " " + objContent.Path + ".");
			return objStored;
		}

		private List<LornenoShare> GetModeratedShares(LornenoShareMember objModerator, ShareType enType)
		{
			return Store.Data.Shares.FindAll(delegate(LornenoShare s) { return s.ModeratorID == objModerator.LornenoShareMemberID && (enType == ShareType.None || s.Type == enType); });
		}

		/// <summary>
		/// The content service's record as the collaboration service's LornenoFile (same field names).
		/// </summary>
		private static LornenoFile ToShareFile(ContentFile objStored)
		{
			LornenoFile objFile = new LornenoFile();
			foreach (FieldInfo objField in typeof(LornenoFile).GetFields())
			{
				object objValue = typeof(ContentFile).GetField(objField.Name).GetValue(objStored);
				objField.SetValue(objFile, objField.FieldType.IsEnum ? Enum.Parse(objField.FieldType, objValue.ToString()) : objValue);
			}
			return objFile;
		}
	}
}
