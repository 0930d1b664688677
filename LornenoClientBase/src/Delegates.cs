using System;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
    #region LornenoClient Delegates

    /// <summary>
    /// Common delegate for the static events of the managers, which carry no data.
    /// </summary>
    public delegate void StaticEventHandler();

    /// <summary>
    /// Common delegate for LornenoFile callback events.
    /// </summary>
    public delegate void LornenoFilesHandler(object sender, LornenoFileEventArgs e);

    /// <summary>
    /// Common delegate for LornenoFiles callback events.
    /// </summary>
    public delegate void LornenoFilesExHandler(object sender, LornenoFilesEventArgs e);

    /// <summary>
    /// Common delegate for LornenoFilesUpdate callback events.
    /// </summary>
    public delegate void LornenoFilesUpdateHandler(object sender, LornenoFilesUpdateEventArgs e);

    /// <summary>
    /// Common delegate for generic ReferencePoolItem callback events.
    /// </summary>
    public delegate void ReferencePoolItemHandler(IReferencePoolItem objReferencePoolItem);

    /// <summary>
    /// Common delegate for generic ReferencePoolItem callback events.
    /// </summary>
    public delegate void ReferencePoolItemIDHandler(string strReferencePoolItemID);

    /// <summary>
    /// Delegate for less than 1 minute artds callback event.
    /// </summary>
    public delegate void LornenoFilesBulkUpdateHandler(LornenoFilesEx objOldAfs, LornenoFilesEx objNewAfs);

    /// <summary>
    /// Delegate for Clear called event in Lorneno Engine.
    /// </summary>
    public delegate void OnClearHandler(object sender);
    #endregion

    #region WatchLocation Delegates

    /// <summary>
    /// Delegate for Sending notification of type of notification.
    /// </summary>
    public delegate void NotificationEventHandler(object sender, System.IO.NotifyFilters oNF);

    /// <summary>
    /// Delegate for Sending Attribute notification.
    /// </summary>
    public delegate void AttributeEventHandler(object sender, System.IO.FileAttributes oFA);

    /// <summary>
    /// Delegate for Excluding a directory.
    /// </summary>
    public delegate void ExclusionEventHandler(object sender, WatchLocation oWL); 

    /// <summary>
    /// Delegate for sending WatcherChangeTypes notification.
    /// </summary>
    public delegate void WatcherChangeTypeEventHandler(object sender, System.IO.WatcherChangeTypes oWC); 

    #endregion

    #region Filter Delegates
    /// <summary>
    /// Delegate for adding and removing Filters.
    /// </summary>
    public delegate void FilterEventHandler(object sender, Filter oFilter); 
    #endregion
}
