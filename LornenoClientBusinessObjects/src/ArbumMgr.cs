/*
 * Declares delegate signatures for file-watch change and rename notifications, filter changes,
 * privacy status changes, compression and list events. The bulk-update delegate receives the old
 * and new LornenoFilesEx collections instead of the usual sender and event-arguments pair.
 */
using System;
using System.IO;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    public delegate void ChangeTypeEventHandler(object sender, WatcherChangeTypes e);
    public delegate void RenameEventHandler(object sender, WatchRenameEventArgs e);
    public delegate void FilterChangeEventHandler(object sender, FilterEventArgs e);
    public delegate void FilePrivacyStatusChangedEventHandler(object sender, EventArgs evtArgs);
    public delegate void CompressionHandler(string sCompressFileID);
    public delegate void LornenoListEventHandler(object sender, LornenoListEventArgs e);
    public delegate void LornenoListBulkEventHandler(object sender, LornenoListBulkEventArgs e);
    public delegate void LornenoListBulkUpdateEventHandler(LornenoFilesEx objOlsAFs, LornenoFilesEx objNewAfs);
}
