// Stand-in for the client's web services (stubs/LornenoServer): the publishing service
// (PublishingSvc). A published file is a Publication kept per member (AuthorID) and file.
using System;
using System.IO;
using Lorneno.Server.PublishingService;

namespace LornenoServer
{
	public class PublishingServiceStandIn : ServiceBase
	{
		public void Publish(Member member, LornenoFile[] arrLornenoFile)
		{
			UnPublish(member, arrLornenoFile);
			foreach (LornenoFile objAF in arrLornenoFile)
			{
				Publication objPublication = new Publication();
				objPublication.PublicationID = Guid.NewGuid().ToString();
				objPublication.AuthorID = member.MemberID;
				objPublication.LornenoFileID = objAF.LornenoFileID;
				objPublication.FileName = objAF.Name;
				objPublication.Extension = Path.GetExtension(objAF.Name);
				objPublication.Location = objAF.ClientLocation;
				objPublication.Size = objAF.Size;
				objPublication.RenderedSize = objAF.RenderedSize;
				objPublication.Description = objAF.Description;
				objPublication.Keywords = objAF.Keywords;
				objPublication.IsActive = true;
				objPublication.PublishDate = DateTime.Now;
				objPublication.LastPublished = DateTime.Now;
				Store.Data.Publications.Add(objPublication);
			}
			Store.Save();
		}

		public void UnPublish(Member member, LornenoFile[] arrLornenoFile)
		{
			foreach (LornenoFile objAF in arrLornenoFile)
				Store.Data.Publications.RemoveAll(delegate(Publication p) { return p.AuthorID == member.MemberID && p.LornenoFileID == objAF.LornenoFileID; });
			Store.Save();
		}

		public Publication[] GetPublishedContent(Member member)
		{
			return Store.Data.Publications.FindAll(delegate(Publication p) { return p.AuthorID == member.MemberID; }).ToArray();
		}
	}
}
