using System.IO;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Represents a Rename Event.
	/// </summary>
	public class WatchRenameEventArgs :WatchEventArgs
	{
		private FileSystemEventArgs _e;

		/// <summary>
		/// New Path of the rename Event.
		/// </summary>
		public string NewPath
		{
			get
			{
				// Only a file or directory that still exists gets its name resolved; otherwise the
				// raw path from the event is returned.
				if(IsFile(_e.FullPath) || IsDirectory(_e.FullPath))
					return GetRealName(_e.FullPath);
				else
					return _e.FullPath;
			}
		}

		/// <summary>
		/// New Name of the event.
		/// </summary>
		public string NewName
		{
			get
			{
				if(IsFile(_e.FullPath))
					return System.IO.Path.GetFileName(GetRealName(_e.FullPath));
				else if(IsDirectory(_e.FullPath))
					return System.IO.Path.GetDirectoryName(GetRealName(_e.FullPath));
				else 
					return _e.FullPath;
			}
		}

		/// <summary>
		/// Constructs a WatchRenameEventArgs.
		/// </summary>
		/// <param name="wl">Parent WatchLocation.</param>
		/// <param name="eOld">The FileSystemEventArgs for the old object.</param>
		/// <param name="eNew">The FileSystemEventArgs for the new object.</param>
		public WatchRenameEventArgs(WatchLocation wl, FileSystemEventArgs eOld, FileSystemEventArgs eNew) : base(wl, eOld)
		{
			// The base class holds the old path; this keeps the event that carries the new one.
			_e = eNew;
		}		
	}
}
