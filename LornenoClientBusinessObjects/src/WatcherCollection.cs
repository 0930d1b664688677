/*
 * Declares the handler signature for watch events carrying WatchEventArgs.
 */
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    public delegate void WatcherEventHandler(object sender, WatchEventArgs e); 
}
