using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The common interface for all Reference Pool Items.
    /// <remarks>
    /// ASSUMPTIONS FOR SPECIFIC VALUES IN ABOVE SPECIFIED PROPERITES ARE
    /// -ITEM TYPE: USE Constants CLASS
    /// </remarks>
    /// </summary>
    public interface IReferencePoolItem : ICloneable, IComparable
    {
        /// <summary>
        /// ItemID The unique identifier of LornenoEntity from LornenoStore.
        /// </summary>
        string ItemID { get; set;}

        /// <summary>
        /// ItemName The display identifier of LornenoEntity from LornenoStore.
        /// </summary>
        string ItemName { get; set;}

        /// <summary>
        /// Rank object to be used to calculate RankDetails value.
        /// </summary>
        Rank ItemRank { get; set;}

        /// <summary>
        /// RankDetails property of the ReferencePoolItem.
        /// </summary>
        RankDetails ItemRankDetails { get; set;}

        /// <summary>
        /// RankDetailsID that uniquely identifies ReferencePoolItem in the LornenoDatabase
        /// </summary>
        string RankDetailsID { get; set;}

        /// <summary>
        /// The Rank of the hosting ReferencePoolItem.
        /// </summary>
        string RankID { get; set;}

        /// <summary>
        /// Size of the ItemCoreData in bytes.
        /// </summary>
        Int64 Size { get; set; }

        /// <summary>
        /// Indicates LastWriteTime of the respective object.
        /// </summary>
        DateTime FileLastWriteTime { get; set; }

        /// <summary>
        /// Returns the Actual Type oa ReferencePoolItem
        /// </summary>
		System.Type ActualType{ get; }
    }
}
