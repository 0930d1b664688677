/*
 * Delegate signatures shared by this namespace for archival list changes, recycle archival files,
 * restoration completion, path scanning and device volume masks. The file only fixes callback
 * shapes and holds no logic.
 */
using System; 

using Lorneno.Client.PersonalArchivalEngine.Base; 

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    /// <summary>
    /// Takes an int mask instead of the usual sender and event-args pair.
    /// </summary>
    public delegate void DeviceVolumeAction(int aMask);

    public delegate void OnLastArbussedTimeChangeHandler ( object sender , DateTime dtLastArbussed );

    public delegate void ArchivalFileHandler ( ArchivalFile objArchivalFile );

    public delegate void ArchivalFileEnableHandler ( ArchivalFile objArchivalFile , bool enableItem );

    public delegate void RecycleArchivalFileHandler ( RecycleArchivalFile objRecycleArchivalFile );

    public delegate void RecycleArchivalFileEnableHandler ( RecycleArchivalFile objRecycleArchivalFile , bool enableItem );

    public delegate void RecycleArchivalListEventHandler ( object sender , RecycleArchivalListEventArgs e );

    public delegate void ArchivalListEventHandler ( object sender , ArchivalListEventArgs e );

    public delegate void ArchivalListBulkEventHandler ( object sender , ArchivalListBulkEventArgs e );

    /// <summary>
    /// The bAddInMissingList flag sits between sender and args, unlike the usual two-parameter
    /// event shape.
    /// </summary>
    public delegate void ArchivalListDeleteEventHandler ( object sender , bool bAddInMissingList , ArchivalListEventArgs e );

    /// <summary>
    /// Takes the old and the new ArchivalFiles collections together, so one call covers a whole
    /// bulk update.
    /// </summary>
    public delegate void ArchivalListBulkUpdateEventHandler ( ArchivalFiles objOlsAFs , ArchivalFiles objNewAfs );

    public delegate void CompleteRestorationHandler ( object sender , CompleteRestorationEventArgs evtArg );

    public delegate void OnScanHandler ( string Path );

    public delegate void RestoreArchivalFileHandler ( object sender , ArchivalFile oArchivalFile );
}
