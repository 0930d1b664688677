using System;
using System.Collections;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// One directory of an archival set as it is written to the media: its name, the local files
	/// that go into it and its child directories, found by name.
	/// </summary>
	public class ArchivalSetInfo
	{
		private string _strDirectoryName;
		private ArrayList _alFiles = new ArrayList();
		private ArrayList _alDirectoryNames = new ArrayList();
		private Hashtable _htDirectories = new Hashtable();

		public ArchivalSetInfo(string strDirectoryName)
		{
			_strDirectoryName = strDirectoryName;
		}

		public string ArchivalDirectoryName()
		{
			return _strDirectoryName;
		}

		/// <summary>
		/// Adds the local path of a file to be written into this directory.
		/// </summary>
		public void AddFiles(string strFilePath)
		{
			_alFiles.Add(strFilePath);
		}

		public string[] GetArchivalFiles()
		{
			return (string[])_alFiles.ToArray(typeof(string));
		}

		public void AddArchivalSetInfo(ArchivalSetInfo objChild)
		{
			if(!_htDirectories.Contains(objChild.ArchivalDirectoryName()))
				_alDirectoryNames.Add(objChild.ArchivalDirectoryName());
			_htDirectories[objChild.ArchivalDirectoryName()] = objChild;
		}

		/// <summary>
		/// Enumerates the names of the child directories, in the order they were added.
		/// </summary>
		public IEnumerator GetArchivalDirectories()
		{
			return _alDirectoryNames.GetEnumerator();
		}

		/// <summary>
		/// The child directory of that name, or null.
		/// </summary>
		public ArchivalSetInfo this[string strDirectoryName]
		{
			get {return (ArchivalSetInfo)_htDirectories[strDirectoryName];}
		}
	}
}
