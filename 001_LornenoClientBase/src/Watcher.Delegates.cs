using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// Delegate for the Less than 1 minute size changed event.
    /// </summary>
    public delegate void OnSizeChangeHandler(object sender,long TotalSize,long ArbussedSize,long UnarbussedData,long ModifiedData);
}
