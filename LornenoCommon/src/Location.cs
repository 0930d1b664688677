using System;
using System.Security;
using System.ComponentModel;
using System.IO;


namespace Lorneno.Common
{
	[Serializable()]
	public class Location: DataObject
	{
		private string _sPath;
		private bool _IncludeSubdirectories = false;

		public Location()
		{
			_sPath = string.Empty;
		}

		public Location(string Path)
		{
			_sPath = MendYourWays(Path);
		}

		/// <summary>
		/// A path with an extension is kept as given. Any other path is treated as a folder:
		/// slashes are normalised and a trailing separator is added, e.g. "C:/Data" becomes
		/// "C:\Data\".
		/// </summary>
		private string MendYourWays(string Path)
		{
			//If the path does not have a filename associated, pass it through as placeholder
			//so that the directory is processed later (in the client code)
			if(System.IO.Path.HasExtension(Path))
				return Path;

			// pass the path through a formatter
			Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), System.IO.Path.DirectorySeparatorChar.ToString());
			if(!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				Path = Path + System.IO.Path.DirectorySeparatorChar.ToString();

			return Path;
		}

		#region Public Properties
		[PropertyMap("INCLUDESUBDIRECTORY")]
		public bool IncludeSubDirectories
		{
			get
			{
				return _IncludeSubdirectories;
			}
			set
			{
				_IncludeSubdirectories = value;
			}
		}

		[PropertyMap("PATH")]
		public string Path
		{
			get
			{
				return _sPath;
			}
			set
			{
				_sPath = MendYourWays(value);
			}
		}

		[PropertyMap("NAME")]
		public string Name
		{
			get
			{
				// For a folder path ending in a separator this returns an empty string.
				return System.IO.Path.GetFileName(_sPath);
			}
		}

		public bool Exists
		{
			get
			{
				// Uses the implicit string conversion, so it checks the stored path as a file or
				// as a folder.
				return File.Exists(this) || Directory.Exists(this);
			}
		}
		#endregion

		#region operators
		public static implicit operator string(Location l)
		{
			return l.Path;
		}
		#endregion
	}
}
