using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// Delegate for the Less than 1 minute size changed event.
    /// </summary>
    public delegate void OnSizeChangeHandler(object sender,long TotalSize,long ArbussedSize,long UnarbussedData,long ModifiedData);

    /// <summary>
    /// Delegate for the data changed event of the archival list: its totals and file count.
    /// </summary>
    public delegate void OnDataChangeHandler(object sender,long TotalData,long ArchivedData,long UnarchivedData,long ModifiedData,long FileCount);
}
