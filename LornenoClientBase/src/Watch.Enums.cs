namespace Lorneno.Client.Base
{
    #region Watcher class

    /// <summary>
    /// Defines the type of WatchLocation.
    /// </summary>
    public enum enWatchType
    {
        /// <summary>
        /// Specifies that the watchLocation will monitor the files and folders immediately below it.
        /// </summary>
        ShallowWatch = 0,
        /// <summary>
        /// Specifies that the WatchLocation will monitor all of the subtree below it.
        /// </summary>
        DeepWatch = 1,
        /// <summary>
        /// Specifies that the WatchLocation is empty.
        /// </summary>
        Empty = 2
    }

    /// <summary>
    /// Event types for the custom Watcher event arguments.
    /// </summary>
    public enum enWatchLocationEventType
    {
        /// <summary>
        /// Specifies that the WatchLocation has been created.
        /// </summary>
        Created = 0,
        /// <summary>
        /// Specifies that the WatchLocation has been deleted.
        /// </summary>
        Deleted = 1,
        /// <summary>
        /// Specifies that the WatchLocation has been excluded.
        /// </summary>
        Excluded = 2,
        /// <summary>
        /// Specifies that the excluded WatchLocation has been deleted.
        /// </summary>
        DeleteExcluded = 3
    }

    /// <summary>
    /// Event types for the custom LornenoEngine event arguments.
    /// </summary>
    public enum enFileWatcherEventType
    {
        /// <summary>
        /// Specifies that a item has been created.
        /// </summary>
        Created = 0,
        /// <summary>
        /// Specifies that a item has been deleted.
        /// </summary>
        Deleted = 1,
        /// <summary>
        /// Specifies that a item has been updated.
        /// </summary>
        Updated = 2,
        /// <summary>
        /// Specifies that a item has been renamed.
        /// </summary>
        Renamed = 3
    }

    #endregion
}
