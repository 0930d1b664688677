using System;
using System.IO;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Represents a watch directory.
	/// </summary>
	[Serializable()]
	public class WatchLocation : Lorneno.Common.Location
	{
		#region Constructor

		/// <summary>
		/// Constructs a WatchLocation object with the specified path.
		/// </summary>
		/// <param name="Path">The path of the WatchLocation</param>
		public WatchLocation(string Path) : base(Path)
		{}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the parent of this directory.
		/// </summary>
		public WatchLocation Parent 
		{
			get
			{
				// For an existing directory the parent comes from the file system; otherwise the
				// parent is worked out from the path text alone, so a file path or a path that no
				// longer exists still yields its containing folder.
				if(Directory.Exists(this))
				{
					DirectoryInfo parent = Directory.GetParent(this);
					if(parent == null)
						return null;
					return parent.FullName;
				}
				else
					return System.IO.Path.GetDirectoryName(this);				
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the immediate child files and directories in this WatchLocation.
		/// </summary>
		/// <returns>Array of immediate child files and directories of this WatchLocation</returns>
		public FileSystemInfo[] GetChildren()
		{
			// Every query builds a fresh DirectoryInfo, so existence is checked at the moment of
			// the call rather than when the WatchLocation was made.
			DirectoryInfo dir = new DirectoryInfo(this);
	
			// Callers get null, not an empty array, when the directory does not exist; they must
			// check for null before iterating.
			if(dir.Exists == true)
				return dir.GetFileSystemInfos();
			else
				return null;
		}

		/// <summary>
		/// Returns the immediate child files and directories matching the pattern(Pattern) in this WatchLocation.
		/// </summary>
		/// <param name="Pattern">String which is to be used for searching.</param>
		/// <returns>The immediate child files and directories matching the pattern(Pattern) in this WatchLocation.</returns>
		public FileSystemInfo[] GetChildren(string Pattern)
		{
			// The pattern uses file system wildcards and only searches immediate children; as with
			// the overload without a pattern, a missing directory gives null.
			DirectoryInfo dir = new DirectoryInfo(this);
	
			if(dir.Exists == true)
				return dir.GetFileSystemInfos(Pattern);
			else
				return null;
		}

		/// <summary>
		/// Returns the immediate child directories in this WatchLocation.
		/// </summary>
		/// <returns>Array of immediate child directories of this WatchLocation.</returns>
		public DirectoryInfo[] GetDirectories()
		{
			DirectoryInfo dir = new DirectoryInfo(this);
	
			// Null when the directory is missing, so an empty array always means the directory
			// exists and has no subdirectories.
			return (dir.Exists)?dir.GetDirectories():null;
		}

		/// <summary>
		/// Returns the immediate child files in this WatchLocation.
		/// </summary>
		/// <returns>Array of immediate child files of this WatchLocation.</returns>
		public FileInfo[] GetFiles()
		{
			DirectoryInfo dir = new DirectoryInfo(this);
	
			return (dir.Exists)?dir.GetFiles():null;
		}

		/// <summary>
		/// Returns the immediate child directories matching the pattern(Pattern) in this WatchLocation.
		/// </summary>
		/// <param name="Pattern">String which is to be used for searching.</param>
		/// <returns>Array of immediate child directories matching the pattern(Pattern) of this WatchLocation.</returns>
		public DirectoryInfo[] GetDirectories(string Pattern)
		{
			DirectoryInfo dir = new DirectoryInfo(this);
	
			return (dir.Exists)?dir.GetDirectories(Pattern):null;
		}

		/// <summary>
		/// Returns the immediate child files matching the pattern(Pattern) in this WatchLocation.
		/// </summary>
		/// <param name="Pattern">String which is to be used for searching.</param>
		/// <returns>Array of immediate child files matching the pattern(Pattern) of this WatchLocation.</returns>
		public FileInfo[] GetFiles(string Pattern)
		{
			DirectoryInfo dir = new DirectoryInfo(this);
	
			return (dir.Exists)?dir.GetFiles(Pattern):null;
		}

		#endregion

		#region Operators

		/// <summary>
		/// Implicitly converts the specified string to a WatchLocation object
		/// </summary>
		/// <param name="str">The string that has to be converted</param>
		/// <returns>WatchLocation object</returns>
		public static implicit operator WatchLocation(string str)
		{
			// Lets a plain path string be passed wherever a WatchLocation is expected, such as
			// Parent returning a string path.
			WatchLocation wl=new WatchLocation(str);
			return wl;
		}
		#endregion		
	}
}
