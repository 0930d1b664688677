// Stand-in for the client's web services (stubs/LornenoServer): the content service (CntntMgmtSrv).
// Each public method answers the proxy method of the same name and parameters: uploads whole or in
// chunks (content and recipes), ranges of a stored file, devices, and the member's file list.
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Lorneno.Server;
using Lorneno.Server.ContentManagementService;
using Lorneno.Utility.Compression;
using Lorneno.Utility.Encryption;

namespace LornenoServer
{
	public class ContentServiceStandIn : ServiceBase
	{
		#region Uploads

		public LornenoFile LornenoContent(LornenoFile objAF, Content objContent)
		{
			return Receive(objAF, false, true, true);
		}

		public LornenoFile StartContentArbussing(LornenoFile objAF)
		{
			return Receive(objAF, false, true, false);
		}

		public LornenoFile LornenoContent(LornenoFile objAF)
		{
			return Receive(objAF, false, false, false);
		}

		public LornenoFile FinishContentArbussing(LornenoFile objAF, Content objContent)
		{
			return Receive(objAF, false, false, true);
		}

		public LornenoFile LornenoRecipe(LornenoFile objAF, Content objContent)
		{
			return Receive(objAF, true, true, true);
		}

		public LornenoFile StartRecipeArbussing(LornenoFile objAF)
		{
			return Receive(objAF, true, true, false);
		}

		public LornenoFile LornenoRecipe(LornenoFile objAF)
		{
			return Receive(objAF, true, false, false);
		}

		public LornenoFile FinishRecipeArbussing(LornenoFile objAF, Content objContent)
		{
			return Receive(objAF, true, false, true);
		}

		/// <summary>
		/// Appends the attachment of the call to the member's pending upload of the file (started
		/// afresh by a first chunk); the last chunk makes it the file's content (or its recipe) and
		/// stores the record. Chunks carry no offset: they come in order, one call at a time.
		/// An upload that would pass the member's space is refused with CNTNTSVC1 and dropped.
		/// </summary>
		private LornenoFile Receive(LornenoFile objAF, bool bRecipe, bool bFirst, bool bLast)
		{
			MemberSettings objMember = GetMember(objAF.MemberID);
			if (bRecipe && Store.FindFile(objAF.MemberID, objAF.LornenoFileID) == null)
				throw new ServiceFault(ServiceFault.FileNotFound, "A recipe needs the file's content on the server: " + objAF.LornenoFileID);
			byte[] arrData = DimeHelper.GetAttachment(RequestContext, objAF.LornenoFileID);
			string strPending = Store.PendingPath(objAF.MemberID, objAF.LornenoFileID, bRecipe);
			if (!bFirst && !File.Exists(strPending))
				throw new ServiceFault(ServiceFault.ProcessError, "No upload of " + objAF.LornenoFileID + " was started.");
			string strTarget = bRecipe ? Store.RecipePath(objAF.MemberID, objAF.LornenoFileID) : Store.ContentPath(objAF.MemberID, objAF.LornenoFileID);
			long lnReceived = (bFirst ? 0 : DataStore.Length(strPending)) + arrData.Length;
			long lnSize = bRecipe ? lnReceived : Math.Max(objAF.RenderedSize, lnReceived);
			if (Store.GetOccupiedSpace(objAF.MemberID) - DataStore.Length(strTarget) + lnSize > objMember.SpaceAllocated)
			{
				File.Delete(strPending);
				throw new ServiceFault(ServiceFault.SpaceExceeded, "The upload of " + objAF.Name + " would pass the space of member " + objAF.MemberID + ".");
			}
			using (FileStream fs = new FileStream(strPending, bFirst ? FileMode.Create : FileMode.Append))
			{
				fs.Write(arrData, 0, arrData.Length);
			}
			if (!bLast)
				return objAF;

			File.Delete(strTarget);
			File.Move(strPending, strTarget);
			objAF.FileState = LornenoFileState.Arbussed;
			objAF.LastArbussed = DateTime.Now;
			objAF.TransactionDate = DateTime.Now;
			objAF.ServerLocation = Path.GetFileName(Store.ContentPath(objAF.MemberID, objAF.LornenoFileID));
			if (bRecipe)
				RecipeStored(objAF, strTarget);
			Store.Data.Files.Remove(Store.FindFile(objAF.MemberID, objAF.LornenoFileID));
			Store.Data.Files.Add(objAF);
			Store.Save();
			return objAF;
		}

		/// <summary>
		/// A recipe (the difference of the new version against the file's stored content) has been
		/// kept at strRecipePath. The client sends a recipe, as a whole file, compressed and then
		/// encrypted (DiffArbussingManager); both are undone here with the same classes and the
		/// providers of the settings, the recipe is applied to the stored content made plain the
		/// same way, and the new version is stored compressed and encrypted as a whole upload is,
		/// so GetContent serves it. The record takes the new stored length as its RenderedSize.
		/// </summary>
		private void RecipeStored(LornenoFile objAF, string strRecipePath)
		{
			string strContent = Store.ContentPath(objAF.MemberID, objAF.LornenoFileID);
			string strRecipe = Store.TempPath(".recipe");
			string strReference = Store.TempPath(".reference");
			string strNew = Store.TempPath(".new");
			string strWork = Store.TempPath(".work");
			string strStored = Store.TempPath(".bin");
			try
			{
				CompressionAgent objCompressionAgent = new CompressionAgent(Settings.CompressionProvider);
				FileCryptographer objCryptographer = new FileCryptographer();
				objCryptographer.CreateCryptographer(Settings.EncryptionProvider);

				objCryptographer.DecryptFile(strRecipePath, strWork);
				objCompressionAgent.DeCompressFile(strWork, strRecipe);
				objCryptographer.DecryptFile(strContent, strWork);
				objCompressionAgent.DeCompressFile(strWork, strReference);
				RecipeDecoder.DecodeFile(strReference, strRecipe, strNew);
				objCompressionAgent.CompressFile(strNew, strWork);
				objCryptographer.EncryptFile(strWork, strStored);
				File.Delete(strContent);
				File.Move(strStored, strContent);
				objAF.RenderedSize = DataStore.Length(strContent);
			}
			catch (Exception ex)
			{
				throw new ServiceFault(ServiceFault.ProcessError, "The recipe of " + objAF.LornenoFileID + " could not be applied: " + ex.Message);
			}
			finally
			{
				File.Delete(strRecipe);
				File.Delete(strReference);
				File.Delete(strNew);
				File.Delete(strWork);
				File.Delete(strStored);
			}
		}

		#endregion

		public Chunk GetContent(LornenoFile objAF, long offset, int length)
		{
			string strPath = Store.ContentPath(objAF.MemberID, objAF.LornenoFileID);
			if (Store.FindFile(objAF.MemberID, objAF.LornenoFileID) == null || !File.Exists(strPath))
				throw new ServiceFault(ServiceFault.FileNotFound, "The file " + objAF.LornenoFileID + " is not on the server.");
			byte[] arrData;
			using (FileStream fs = File.OpenRead(strPath))
			{
				if (offset < 0 || offset >= fs.Length || length <= 0)
					throw new ServiceFault(ServiceFault.Server, "The range " + offset + "+" + length + " is outside the " + fs.Length + " bytes of " + objAF.LornenoFileID + ".");
				arrData = new byte[Math.Min(length, fs.Length - offset)];
				fs.Position = offset;
				int iRead = 0;
				while (iRead < arrData.Length)
					iRead += fs.Read(arrData, iRead, arrData.Length - iRead);
			}
			DimeHelper.SetAttachment(ResponseContext, arrData, objAF.LornenoFileID, objAF.Type.ToString());
			Chunk objChunk = new Chunk();
			objChunk.ChunkID = Guid.NewGuid().ToString();
			objChunk.FileID = objAF.LornenoFileID;
			objChunk.Offset = offset;
			objChunk.Length = arrData.Length;
			objChunk.TransactionDate = DateTime.Now;
			return objChunk;
		}

		#region Devices

		public void AddDevice(Member objMember, Device objDevice)
		{
			GetMember(objMember.MemberID);
			objDevice.MemberID = objMember.MemberID;
			Store.Data.Devices.RemoveAll(delegate(Device d) { return d.MemberID == objDevice.MemberID && d.DeviceID == objDevice.DeviceID; });
			Store.Data.Devices.Add(objDevice);
			Store.Save();
		}

		public Device[] GetDevices(Member objMember)
		{
			return Store.Data.Devices.FindAll(delegate(Device d) { return d.MemberID == objMember.MemberID; }).ToArray();
		}

		#endregion

		#region File records

		public void DeleteLornenoFile(Member objMember, LornenoFile[] arrFiles)
		{
			foreach (LornenoFile objAF in arrFiles)
				GetStoredFile(objMember.MemberID, objAF.LornenoFileID);
			foreach (LornenoFile objAF in arrFiles)
			{
				Store.Data.Files.Remove(Store.FindFile(objMember.MemberID, objAF.LornenoFileID));
				File.Delete(Store.ContentPath(objMember.MemberID, objAF.LornenoFileID));
				File.Delete(Store.RecipePath(objMember.MemberID, objAF.LornenoFileID));
			}
			Store.Save();
		}

		/// <summary>
		/// Takes the records as sent (no member is sent: each record's MemberID says whose it is),
		/// keeping where the content lies; gives back their IDs.
		/// </summary>
		public string[] UpdateLornenoFiles(LornenoFile[] arrLornenoFile)
		{
			string[] arrIDs = new string[arrLornenoFile.Length];
			foreach (LornenoFile objAF in arrLornenoFile)
				GetStoredFile(objAF.MemberID, objAF.LornenoFileID);
			for (int i = 0; i < arrLornenoFile.Length; i++)
			{
				LornenoFile objAF = arrLornenoFile[i];
				LornenoFile objStored = Store.FindFile(objAF.MemberID, objAF.LornenoFileID);
				objAF.ServerLocation = objStored.ServerLocation;
				Store.Data.Files[Store.Data.Files.IndexOf(objStored)] = objAF;
				arrIDs[i] = objAF.LornenoFileID;
			}
			Store.Save();
			return arrIDs;
		}

		/// <summary>
		/// Sends the member's file records as the attachment "LornenoFiles": a DataSet (one table, a
		/// column per LornenoFile field, enums by name) written with BinaryFormatter and compressed by
		/// CompressionAgent, as ContentManagementServiceAgent reads it.
		/// </summary>
		public void GetLornenoFileDS(Member objMember)
		{
			DataTable objTable = new DataTable("LornenoFile");
			FieldInfo[] arrFields = typeof(LornenoFile).GetFields(BindingFlags.Public | BindingFlags.Instance);
			foreach (FieldInfo objField in arrFields)
				objTable.Columns.Add(objField.Name, objField.FieldType.IsEnum ? typeof(string) : objField.FieldType);
			foreach (LornenoFile objAF in Store.Data.Files)
			{
				if (objAF.MemberID != objMember.MemberID)
					continue;
				DataRow objRow = objTable.NewRow();
				foreach (FieldInfo objField in arrFields)
				{
					object objValue = objField.GetValue(objAF);
					objRow[objField.Name] = objValue == null ? DBNull.Value : objField.FieldType.IsEnum ? objValue.ToString() : objValue;
				}
				objTable.Rows.Add(objRow);
			}
			DataSet objDataSet = new DataSet("LornenoFiles");
			objDataSet.Tables.Add(objTable);

			string strDataSet = Store.TempPath(".dataset");
			string strCompressed = Store.TempPath(".gz");
			try
			{
				using (FileStream fs = new FileStream(strDataSet, FileMode.Create))
				{
					new BinaryFormatter().Serialize(fs, objDataSet);
				}
				new CompressionAgent(Settings.CompressionProvider).CompressFile(strDataSet, strCompressed);
				DimeHelper.SetAttachment(ResponseContext, File.ReadAllBytes(strCompressed), "LornenoFiles", "DataSet");
			}
			finally
			{
				File.Delete(strDataSet);
				File.Delete(strCompressed);
			}
		}

		private LornenoFile GetStoredFile(string strMemberID, string strFileID)
		{
			LornenoFile objStored = Store.FindFile(strMemberID, strFileID);
			if (objStored == null)
				throw new ServiceFault(ServiceFault.FileNotFound, "The file " + strFileID + " is not on the server.");
			return objStored;
		}

		#endregion
	}
}
