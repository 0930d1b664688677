// Stand-in for the client's web services (stubs/LornenoServer): what it keeps, in its data folder.
// index.xml holds the records (the proxies' own types, written with XmlSerializer); content/ holds the
// uploaded bytes of each file (<member>_<file>.bin) and its last recipe (.recipe); pending/ holds the
// uploads that are still coming in chunks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Lorneno.Server.CollaborationService;
using Lorneno.Server.PublishingService;
using Device = Lorneno.Server.ContentManagementService.Device;
using LornenoFile = Lorneno.Server.ContentManagementService.LornenoFile;

namespace LornenoServer
{
	/// <summary>
	/// The records of every service, as index.xml holds them.
	/// </summary>
	[XmlRoot("LornenoServerData")]
	public class ServerData
	{
		public List<LornenoFile> Files = new List<LornenoFile>();
		public List<Device> Devices = new List<Device>();
		public List<LornenoShare> Shares = new List<LornenoShare>();
		public List<LornenoShareMember> ShareMembers = new List<LornenoShareMember>();
		public List<LornenoShareContent> ShareContents = new List<LornenoShareContent>();
		public List<Publication> Publications = new List<Publication>();
	}

	/// <summary>
	/// The data folder: the index and the files' bytes.
	/// </summary>
	public class DataStore
	{
		private static XmlSerializer _Serializer = new XmlSerializer(typeof(ServerData));
		private string _Folder;
		private ServerData _Data = new ServerData();

		public DataStore(string strFolder)
		{
			_Folder = strFolder;
			Directory.CreateDirectory(Path.Combine(_Folder, "content"));
			Directory.CreateDirectory(Path.Combine(_Folder, "pending"));
			if (File.Exists(IndexPath))
			{
				using (FileStream fs = File.OpenRead(IndexPath))
				{
					_Data = (ServerData)_Serializer.Deserialize(fs);
				}
			}
		}

		public ServerData Data
		{
			get { return _Data; }
		}

		private string IndexPath
		{
			get { return Path.Combine(_Folder, "index.xml"); }
		}

		/// <summary>
		/// Writes the index (through a temporary file, so a stop halfway leaves the last one whole).
		/// </summary>
		public void Save()
		{
			string strTemp = IndexPath + ".tmp";
			using (FileStream fs = new FileStream(strTemp, FileMode.Create))
			{
				_Serializer.Serialize(fs, _Data);
			}
			if (File.Exists(IndexPath))
				File.Delete(IndexPath);
			File.Move(strTemp, IndexPath);
		}

		public string ContentPath(string strMemberID, string strFileID)
		{
			return Path.Combine(_Folder, "content", FileName(strMemberID, strFileID) + ".bin");
		}

		public string RecipePath(string strMemberID, string strFileID)
		{
			return Path.Combine(_Folder, "content", FileName(strMemberID, strFileID) + ".recipe");
		}

		public string PendingPath(string strMemberID, string strFileID, bool bRecipe)
		{
			return Path.Combine(_Folder, "pending", FileName(strMemberID, strFileID) + (bRecipe ? ".recipe" : ".bin"));
		}

		public string TempPath(string strName)
		{
			return Path.Combine(_Folder, "pending", Guid.NewGuid().ToString("N") + strName);
		}

		private static string FileName(string strMemberID, string strFileID)
		{
			string strName = strMemberID + "_" + strFileID;
			foreach (char c in Path.GetInvalidFileNameChars())
				strName = strName.Replace(c, '_');
			return strName;
		}

		public LornenoFile FindFile(string strMemberID, string strFileID)
		{
			return _Data.Files.Find(delegate(LornenoFile f) { return f.MemberID == strMemberID && f.LornenoFileID == strFileID; });
		}

		/// <summary>
		/// The bytes kept for the member: the content and the recipe of each of its files.
		/// </summary>
		public long GetOccupiedSpace(string strMemberID)
		{
			long lnOccupied = 0;
			foreach (LornenoFile objFile in _Data.Files)
			{
				if (objFile.MemberID == strMemberID)
					lnOccupied += Length(ContentPath(strMemberID, objFile.LornenoFileID)) + Length(RecipePath(strMemberID, objFile.LornenoFileID));
			}
			return lnOccupied;
		}

		public static long Length(string strPath)
		{
			return File.Exists(strPath) ? new FileInfo(strPath).Length : 0;
		}
	}
}
