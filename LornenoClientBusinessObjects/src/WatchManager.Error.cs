using System;
using System.IO;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// WatchManager: the watchers' error handler.
	/// </summary>
	public partial class WatchManager
	{
		/// <summary>
		/// Passes a watcher's error (its buffer overflowed or its location can no longer be read)
		/// on to the subscribers of OnWatcherError, with the failing watcher as sender.
		/// </summary>
		private void oWatcher_ErrorEvent(object sender, ErrorEventArgs e)
		{
			if (OnWatcherError != null)
			{
				OnWatcherError(sender, e);
			}
		}
	}
}
