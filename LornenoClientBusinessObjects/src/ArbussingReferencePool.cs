using System;
using System.Collections;
using System.IO;
using Lorneno.Client.Base;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The reference pool of backed-up files: the compressed copy of each file as last backed up,
	/// kept at Helper.GetReferencePoolItemPath(Path, ItemID), so a changed file can be sent as its
	/// difference against it. The items, their ranks and rank details, and the pool's own rank
	/// weights are kept in the REFERENCEPOOLITEMS, RANK and RANKDETAILS tables of the local database.
	/// The pool holds at most MaxSize bytes: an item that does not fit pushes out the items of the
	/// lowest rank first (the rank comes from the SizeRank and LastWriteRank weights).
	/// </summary>
	public class ArbussingReferencePool : IReferencePool, IDisposable
	{
		/// <summary>
		/// The pool's ID and the RankDetailsID of its rank weights: one arbussing pool per database.
		/// </summary>
		private const string POOL_ID = "ArbussingReferencePool";

		private string _Path;
		private double _MaxSize;
		private double _CurrentSize;
		private int _ItemCount;
		private string _RankDetailsID = POOL_ID;
		private string _PoolType = typeof(LornenoFile).Name;
		private RankDetails _RankingInfo = new RankDetails();
		private ReferencePoolItemCollection _Items = new ReferencePoolItemCollection();
		private DBManager _DBMgr;

		private ArbussingReferencePool(string strPath, double dMaxSize)
		{
			_Path = strPath;
			_MaxSize = dMaxSize;
		}

		public static ArbussingReferencePool CreateArbussingReferencePool(string strPath, long lnMaxSize)
		{
			return new ArbussingReferencePool(strPath, lnMaxSize);
		}

		#region Properties

		public string ReferencePoolID
		{
			get { return POOL_ID; }
		}

		public double MaxSize
		{
			get { return _MaxSize; }
			set { _MaxSize = value; }
		}

		public double CurrentSize
		{
			get { return _CurrentSize; }
			set { _CurrentSize = value; }
		}

		public string Path
		{
			get { return _Path; }
			set { _Path = value; }
		}

		public int ItemCount
		{
			get { return _ItemCount; }
			set { _ItemCount = value; }
		}

		public string RankDetailsID
		{
			get { return _RankDetailsID; }
			set { _RankDetailsID = value; }
		}

		public RankDetails RankingInfo
		{
			get { return _RankingInfo; }
		}

		public string PoolType
		{
			get { return _PoolType; }
			set { _PoolType = value; }
		}

		#endregion

		/// <summary>
		/// Reads the pool's rank weights and items from the database and makes the pool's folder.
		/// </summary>
		public void Load()
		{
			try
			{
				Directory.CreateDirectory(_Path);
				_DBMgr = DBManager.CreateInstance(System.IO.Path.Combine(Helper.GetApplicationDataDirectory(), "LornenoFile.gdb"), "LornenoFile", "SYSDBA", "masterkey");

				Hashtable htRanks = new Hashtable();
				foreach (Rank objRank in _DBMgr.Read(typeof(Rank)))
					htRanks[objRank.RankID] = objRank;
				// The rank details of every kind share one table; the Name column tells the kind.
				ArrayList arrDetails = new ArrayList();
				foreach (SizeRank objDetail in _DBMgr.Read(typeof(SizeRank)))
				{
					if (objDetail.Name == typeof(SizeRank).Name)
						arrDetails.Add(objDetail);
				}
				foreach (LastWriteRank objDetail in _DBMgr.Read(typeof(LastWriteRank)))
				{
					if (objDetail.Name == typeof(LastWriteRank).Name)
						arrDetails.Add(objDetail);
				}
				foreach (IRankDetail objDetail in arrDetails)
				{
					if (GetRankDetailsID(objDetail) == _RankDetailsID)
						_RankingInfo[objDetail.Name] = objDetail;
				}

				foreach (ReferencePoolItem objRow in _DBMgr.Read(typeof(ReferencePoolItem)))
				{
					if (objRow.ReferencePoolID != POOL_ID)
						continue;
					ReferencePoolItem objItem = new ReferencePoolItem(typeof(LornenoFile));
					objItem.ItemID = objRow.ItemID;
					objItem.ItemType = objRow.ItemType;
					objItem.Size = objRow.Size;
					objItem.ReferencePoolID = objRow.ReferencePoolID;
					objItem.RankDetailsID = objRow.RankDetailsID;
					objItem.RankID = objRow.RankID;
					objItem.Location = Helper.GetReferencePoolItemPath(_Path, objItem.ItemID);
					if (htRanks[objRow.RankID] != null)
						objItem.ItemRank = (Rank)htRanks[objRow.RankID];
					else
						objItem.ItemRank.RankID = objRow.RankID;
					foreach (IRankDetail objDetail in arrDetails)
					{
						if (GetRankDetailsID(objDetail) == objItem.RankDetailsID)
							objItem.ItemRankDetails[objDetail.Name] = objDetail;
					}
					_Items.AddItem(objItem);
					_CurrentSize += objItem.Size;
					_ItemCount++;
				}
			}
			catch (Exception ex)
			{
				throw new ReferencePoolException("The reference pool could not be loaded.", ex);
			}
		}

		private static string GetRankDetailsID(IRankDetail objDetail)
		{
			return objDetail is SizeRank ? ((SizeRank)objDetail).RankDetailsID : ((LastWriteRank)objDetail).RankDetailsID;
		}

		public bool Contains(string sReferencePoolItemID)
		{
			return _Items.Contains(sReferencePoolItemID);
		}

		public IReferencePoolItem GetItem(string sRefrencePoolItemID)
		{
			return _Items.GetItem(sRefrencePoolItemID);
		}

		public ReferencePoolItemCollection GetItems()
		{
			return _Items;
		}

		/// <summary>
		/// Keeps the file's compressed copy (Helper.GetCompressedFilePath of the ItemID) as the item,
		/// after pushing out the lowest ranked items until it fits. An item larger than the pool is
		/// refused.
		/// </summary>
		public void AddItem(IReferencePoolItem objReferencePoolItem)
		{
			ReferencePoolItem objItem = (ReferencePoolItem)objReferencePoolItem;
			if (objItem.Size > _MaxSize)
				throw new ReferencePoolItemInsertException("The item " + objItem.ItemID + " (" + objItem.Size + " bytes) is larger than the reference pool (" + _MaxSize + " bytes).");
			try
			{
				while (_CurrentSize + objItem.Size > _MaxSize)
				{
					IEnumerator objLowest = _Items.GetEnumerator();
					objLowest.MoveNext();
					DeleteItem(((IReferencePoolItem)objLowest.Current).ItemID);
				}
				objItem.Location = Helper.GetReferencePoolItemPath(_Path, objItem.ItemID);
				File.Copy(Helper.GetCompressedFilePath(objItem.ItemID), objItem.Location, true);
				_DBMgr.Create(objItem);
				_DBMgr.Create(objItem.ItemRank);
				foreach (DataObject objDetail in objItem.ItemRankDetails.Values)
					_DBMgr.Create(objDetail);
			}
			catch (Exception ex)
			{
				throw new ReferencePoolItemInsertException("The item " + objItem.ItemID + " could not be put in the reference pool.", ex);
			}
			_Items.AddItem(objItem);
			_CurrentSize += objItem.Size;
			_ItemCount++;
		}

		/// <summary>
		/// Replaces the item by its new copy and rank.
		/// </summary>
		public void UpdateItem(IReferencePoolItem objReferencePoolItem)
		{
			try
			{
				DeleteItem(objReferencePoolItem.ItemID);
				AddItem(objReferencePoolItem);
			}
			catch (Exception ex)
			{
				throw new ReferencePoolItemUpdateException("The item " + objReferencePoolItem.ItemID + " could not be updated in the reference pool.", ex);
			}
		}

		/// <summary>
		/// Removes the item, its copy and its rows; an ID not in the pool is ignored.
		/// </summary>
		public void DeleteItem(string sReferencePoolItemID)
		{
			ReferencePoolItem objItem = (ReferencePoolItem)_Items.GetItem(sReferencePoolItemID);
			if (objItem == null)
				return;
			try
			{
				File.Delete(Helper.GetReferencePoolItemPath(_Path, objItem.ItemID));
				foreach (DataObject objDetail in objItem.ItemRankDetails.Values)
					_DBMgr.Delete(objDetail);
				_DBMgr.Delete(objItem.ItemRank);
				_DBMgr.Delete(objItem);
			}
			catch (Exception ex)
			{
				throw new ReferencePoolItemDeleteException("The item " + sReferencePoolItemID + " could not be removed from the reference pool.", ex);
			}
			_Items.DeleteItem(sReferencePoolItemID);
			_CurrentSize -= objItem.Size;
			_ItemCount--;
		}

		/// <summary>
		/// Keeps the weights of the ranks (SizeRank, LastWriteRank) the pool ranks its items by.
		/// </summary>
		public void AddRankDetails(IRankDetails objIRankDetails)
		{
			try
			{
				foreach (DictionaryEntry objEntry in (RankDetails)objIRankDetails)
				{
					_DBMgr.Create((DataObject)objEntry.Value);
					_RankingInfo[objEntry.Key] = objEntry.Value;
				}
			}
			catch (Exception ex)
			{
				throw new ReferencePoolException("The rank details of the reference pool could not be saved.", ex);
			}
		}

		public void UpdateRankDetails(IRankDetails objIRankDetails)
		{
			try
			{
				foreach (DictionaryEntry objEntry in (RankDetails)objIRankDetails)
				{
					_DBMgr.Update((DataObject)objEntry.Value);
					_RankingInfo[objEntry.Key] = objEntry.Value;
				}
			}
			catch (Exception ex)
			{
				throw new ReferencePoolException("The rank details of the reference pool could not be saved.", ex);
			}
		}

		public void DeleteRankDetail(IRankDetail objIRankDetail)
		{
			try
			{
				_DBMgr.Delete((DataObject)objIRankDetail);
				_RankingInfo.Remove(objIRankDetail.Name);
			}
			catch (Exception ex)
			{
				throw new ReferencePoolException("The rank detail " + objIRankDetail.Name + " could not be removed.", ex);
			}
		}

		/// <summary>
		/// Moves the items' copies to another folder and gives the pool its new size.
		/// </summary>
		public void UpdatePath(string strNewPath, double dNewSize)
		{
			Directory.CreateDirectory(strNewPath);
			foreach (ReferencePoolItem objItem in _Items)
			{
				objItem.Location = Helper.GetReferencePoolItemPath(strNewPath, objItem.ItemID);
				File.Move(Helper.GetReferencePoolItemPath(_Path, objItem.ItemID), objItem.Location);
			}
			_Path = strNewPath;
			_MaxSize = dNewSize;
		}

		public void Dispose()
		{
			_Items = new ReferencePoolItemCollection();
			_DBMgr = null;
		}
	}
}
