using System;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// An archival set handed to a media writer: its name, its directory tree and its size in bytes.
	/// </summary>
	public class ArchivalSet
	{
		private string _ArchivalSetName;
		private ArchivalSetInfo _ArchivalSetinfo;
		private long _Size;

		public ArchivalSet()
		{
		}

		public string ArchivalSetName
		{
			get {return _ArchivalSetName;}
			set {_ArchivalSetName = value;}
		}

		public ArchivalSetInfo ArchivalSetinfo
		{
			get {return _ArchivalSetinfo;}
			set {_ArchivalSetinfo = value;}
		}

		public long Size
		{
			get {return _Size;}
			set {_Size = value;}
		}
	}
}
