/*
 * Declares callbacks for reference-pool events and errors, plus the IReferencePool contract. A
 * pool has a path, a maximum and current size held as double, an item count and ranking details.
 * Its items are looked up, added, updated and deleted by string ID.
 */
using System;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    public delegate void ReferencePoolHandler(ArbussingReferencePool objArbussingRefPool);
    public delegate void ReferencePoolErrorHandler(string message, Exception ex);

    public interface IReferencePool
    {
        double MaxSize { get; set; }
        double CurrentSize { get; set; }
        string Path { get; set; }
        int ItemCount { get; set; }
        string RankDetailsID { get; set; }

        /// <summary>
        /// Unlike the other properties, RankingInfo has only a getter, so implementers need not
        /// accept assignment.
        /// </summary>
        RankDetails RankingInfo { get; }

        string PoolType { get; set; }

        /// <summary>
        /// The new path and its size are supplied together in a single call.
        /// </summary>
        void UpdatePath(string strNewPath, double dNewSize);

        bool Contains(string sReferencePoolItemID);

        IReferencePoolItem GetItem(string sRefrencePoolItemID);

        ReferencePoolItemCollection GetItems();

        void DeleteItem(string sReferencePoolItemID);

        void UpdateItem(IReferencePoolItem objReferencePoolItem);

        void AddItem(IReferencePoolItem objReferencePoolItem);

        void AddRankDetails(IRankDetails objIRankDetails);

        void UpdateRankDetails(IRankDetails objIRankDetails);

        void DeleteRankDetail(IRankDetail objIRankDetail);
    }
}
