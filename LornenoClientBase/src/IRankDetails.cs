namespace Lorneno.Client.Base
{
    /// <summary>
    /// A contract for a RankDetails sub class.
    /// </summary>
    public interface IRankDetails
    {
        /// <summary>
        /// Adds a IRankDetail object to the collection.
        /// </summary>
        /// <param name="objRankDetail">IRankDetail object that has to be added.</param>
        void Add(IRankDetail objRankDetail);

        /// <summary>
        /// Removes a IRankDetail instance from the collection.
        /// </summary>
        /// <param name="objRankDetail">IRankDetail object to be removed.</param>
        void Remove(IRankDetail objRankDetail);

        /// <summary>
        /// Gets a IRankDetail instance.
        /// </summary>
        /// <param name="objRankDetail">instruction with which to get the IRankDetail object.</param>
        /// <returns>IRankDetail object.</returns>
        IRankDetail Get(IRankDetail objRankDetail);

        /// <summary>
        /// Gets all the IRankDetail object instances.
        /// </summary>
        /// <returns>All the IRankDetail object instances.</returns>
        IRankDetails Get();

        /// <summary>
        /// Updates a IRankDetail instance.
        /// </summary>
        void Update(IRankDetail objRankDetail);
    }
}
