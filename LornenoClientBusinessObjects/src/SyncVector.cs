/*
 * Declares handlers for file processing, completion, errors, progress and synchronization. Each
 * follows the sender plus event-arguments pattern, with its own argument type.
 */
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    public delegate void FileProcessCompletedHandler(object sender, LornenoFileEventArgs evtArg);

    public delegate void FileProcessHandler(object sender, LornenoFileEventArgs evtArg);

    public delegate void ProcessErrorHandler(object sender, ProcessErrorEventArgs evtArg);

    public delegate void ProgressDelegate(object sender, ProcessProgressEventArgs evtArg);

    public delegate void SynchronizeHandler(object sender, SyncEventArgs objEventArgs);
}
