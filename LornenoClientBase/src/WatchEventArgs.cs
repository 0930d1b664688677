/*
 * Wraps a FileSystemEventArgs together with the WatchLocation it came from, and reports the
 * changed path with each segment resolved against the disk. Path and Name both run the event's
 * FullPath through GetRealName, which rebuilds the path segment by segment from existing entries
 * and then hands it to MendYourWays to normalise separators.
 */
using System;
using System.IO;

namespace Lorneno.Client.Base
{
	public delegate void WatchEventHandler(object sender,WatchEventArgs e);

	public class WatchEventArgs : EventArgs
	{
		private FileSystemEventArgs _e;
		private WatchLocation _WatchLocation;			
		public WatcherChangeTypes ChangeTypes
		{
			get
			{
				return _e.ChangeType;
			}
		}					
		public WatchLocation WatchLocation 
		{
			get
			{
				return this._WatchLocation;
			}
		}
		public string Path
		{
			get
			{
                // Both conditional branches call GetRealName, so the result is always the
                // resolved, mended full path.
                return (System.IO.Path.HasExtension(_e.FullPath) ? GetRealName(_e.FullPath) : System.IO.Path.HasExtension(_e.FullPath) != true ? GetRealName(_e.FullPath) : _e.FullPath);
			}
		}
		public string Name
		{
			get
			{
                // With an extension this is the resolved file name. Without one, e.g. C:\Data\Sub,
                // GetRealName returns C:\Data\Sub\ and GetDirectoryName of that gives C:\Data\Sub.
                return (System.IO.Path.HasExtension(_e.FullPath) ? System.IO.Path.GetFileName(GetRealName(_e.FullPath)) : System.IO.Path.HasExtension(_e.FullPath) != true ? System.IO.Path.GetDirectoryName(GetRealName(_e.FullPath)) : _e.FullPath);
			}
		}
		public WatchEventArgs(WatchLocation wl,FileSystemEventArgs e) 
		{
			_WatchLocation = wl;
			_e = e;
		}
		protected string GetRealName(string sPath)
		{
			string sNewPath = sPath;
			string[] sSplitedPaths = sNewPath.Split(System.IO.Path.DirectorySeparatorChar);
			string sPathToReturn = string.Empty;
			// For C:\Data\a.txt the segments are C:, Data and a.txt. The first is kept as given;
			// then each segment that exists as a directory or file is replaced by the FullName its
			// parent reports for a match on that segment, and a segment that does not exist is
			// appended unchanged.
			for(int i = 0; i < sSplitedPaths.Length ; i ++)
			{
				if(i > 0)
				{
					sPathToReturn = sPathToReturn + System.IO.Path.DirectorySeparatorChar + sSplitedPaths[i];
					if(Directory.Exists(sPathToReturn))
					{
						DirectoryInfo oDirectory = Directory.GetParent(sPathToReturn);
						if (oDirectory != null) 
						{
							string sParentPath = oDirectory.FullName;
							DirectoryInfo oParentDirectory = new DirectoryInfo(sParentPath);
							if (oParentDirectory.Exists)
							{
								DirectoryInfo[] oChildDirectories = oParentDirectory.GetDirectories(sSplitedPaths[i].ToString());
								if (oChildDirectories.Length > 0)
								{
									sPathToReturn = oChildDirectories[0].FullName;
								}
							}
						}
					}
					else if(File.Exists(sPathToReturn))
					{
						string sParentPath = Directory.GetParent(sPathToReturn).FullName;
						DirectoryInfo oParentDirectory = new DirectoryInfo(sParentPath);
						if (oParentDirectory.Exists)
						{
							FileInfo[] oFiles = oParentDirectory.GetFiles(sSplitedPaths[i].ToString());
							if (oFiles.Length > 0)
							{
								sPathToReturn = oFiles[0].FullName;
							}
						}
					}
				}
				else
				{
					sPathToReturn = sSplitedPaths[i].ToString();
				}
			}
			return this.MendYourWays(sPathToReturn);
		}
		protected string MendYourWays(string Path)
		{
			Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(),System.IO.Path.DirectorySeparatorChar.ToString());
			// The extension alone decides, so an extensionless file name also gets a trailing
			// separator.
			if (System.IO.Path.HasExtension(Path) == false)
			{
				if (Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) == false)
				{
					Path = Path + System.IO.Path.DirectorySeparatorChar.ToString();
				}
			}
			return Path;
		}
		protected bool IsFile(string Path)
		{
			return File.Exists(Path);
		}
		protected bool IsDirectory(string Path)
		{
			return Directory.Exists(Path);
		}
	}
}
