/*
 * Records one file or folder path placed in a share: LornenoShareID links it to a LornenoShare,
 * LornenoShareMemberID holds a member ID, and ShareLevel says whether Path names a file or a
 * folder. As with the other share entities, every property is a plain Persistable get/set with a
 * PropertyMap of its own name, and values are stored without checks.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for LornenoShareContent.
	/// </summary>
	[EntityMap("LornenoShareContent"),Serializable()]
	public class LornenoShareContent : DataObject
	{
		/// <summary>
		/// File is 0 and Folder is 1 explicitly; a new object starts at File, and renumbering would
		/// change what already stored levels mean.
		/// </summary>
		public enum Level
		{
			File = 0, 
			Folder = 1
		}
		private string _strLornenoShareContentID;
		private string _strLornenoShareID;
		private string _strLornenoShareMemberID;
		private Level _strShareLevel;
		private string _strPath;
		private string _strNotes;
		private string _strSecurityDescriptor;
		private string _strMisc1;
		private string _strMisc2;

		/// <summary>
		/// Both this and LornenoShareID carry PrimaryKey, so a row is identified by the pair, not
		/// by this ID alone.
		/// </summary>
		[PropertyMap("LornenoShareContentID"),PrimaryKey,Persistable]
		public string LornenoShareContentID 
		{ 
			get {return _strLornenoShareContentID;} 
			set {_strLornenoShareContentID=value;}
		}
		
		[PropertyMap("LornenoShareID"),PrimaryKey,Persistable]
		public string LornenoShareID 
		{ 
			get {return _strLornenoShareID;} 
			set {_strLornenoShareID=value;}
		}
		
		[PropertyMap("LornenoShareMemberID"),Persistable]
		public string LornenoShareMemberID 
		{ 
			get {return _strLornenoShareMemberID;} 
			set {_strLornenoShareMemberID=value;}
		}
		
		[PropertyMap("ShareLevel"),Persistable]
		public Level ShareLevel 
		{ 
			get {return _strShareLevel;} 
			set {_strShareLevel=value;}
		}
		
		/// <summary>
		/// Path is kept as given; nothing here checks that it exists or matches ShareLevel.
		/// </summary>
		[PropertyMap("Path"),Persistable]
		public string Path 
		{ 
			get {return _strPath;} 
			set {_strPath=value;}
		}
		
		[PropertyMap("Notes"),Persistable]
		public string Notes 
		{ 
			get {return _strNotes;} 
			set {_strNotes=value;}
		}
		
		[PropertyMap("SecurityDescriptor"),Persistable]
		public string SecurityDescriptor 
		{ 
			get {return _strSecurityDescriptor;} 
			set {_strSecurityDescriptor=value;}
		}
		
		[PropertyMap("Misc1"),Persistable]
		public string Misc1 
		{ 
			get {return _strMisc1;} 
			set {_strMisc1=value;}
		}
		
		[PropertyMap("Misc2"),Persistable]
		public string Misc2 
		{ 
			get {return _strMisc2;} 
			set {_strMisc2=value;}
		}

	}
}
