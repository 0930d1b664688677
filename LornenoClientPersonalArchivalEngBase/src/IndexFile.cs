using System;
using Lorneno.Common;
using Lorneno.Client.Base;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// The index written with each archival set (binary-serialized, so its fields are the file's
	/// format): the job and its settings, the set's name, time and files. A master index file
	/// also lists the locations of the incremental sets that followed.
	/// </summary>
	[Serializable]
	public class IndexFile
	{
		private ArchivalJob _ArchivalJob;
		private ArchivalMedia _ArchivalMedia;
		private string _ArchivalSetIndex, _CompressionProvider, _EncryptionProvider, _ArchivalSetName, _ArchivedLocation;
		private Location[] _SourceLocations, _ExclusionLocations;
		private FullRecurrencePattern _FullRecurrencePattern;
		private IncrementalRecurrencePattern _IncrementalRecurrencePattern;
		private Filter[] _Filters;
		private ArchivalFiles _ArchivalFiles;
		private DateTime _ArchivalSetWriteTime;
		private ArchivalType _ArchivalType;
		private string[] _IncrementalLocations;
		private int _IncrementalNumber;

		public IndexFile()
		{
		}

		public ArchivalJob ArchivalJob
		{
			get {return _ArchivalJob;}
			set {_ArchivalJob = value;}
		}

		public ArchivalMedia ArchivalMedia
		{
			get {return _ArchivalMedia;}
			set {_ArchivalMedia = value;}
		}

		public string ArchivalSetIndex
		{
			get {return _ArchivalSetIndex;}
			set {_ArchivalSetIndex = value;}
		}

		public Location[] SourceLocations
		{
			get {return _SourceLocations;}
			set {_SourceLocations = value;}
		}

		public Location[] ExclusionLocations
		{
			get {return _ExclusionLocations;}
			set {_ExclusionLocations = value;}
		}

		public string CompressionProvider
		{
			get {return _CompressionProvider;}
			set {_CompressionProvider = value;}
		}

		public string EncryptionProvider
		{
			get {return _EncryptionProvider;}
			set {_EncryptionProvider = value;}
		}

		public FullRecurrencePattern FullRecurrencePattern
		{
			get {return _FullRecurrencePattern;}
			set {_FullRecurrencePattern = value;}
		}

		public IncrementalRecurrencePattern IncrementalRecurrencePattern
		{
			get {return _IncrementalRecurrencePattern;}
			set {_IncrementalRecurrencePattern = value;}
		}

		public Filter[] Filters
		{
			get {return _Filters;}
			set {_Filters = value;}
		}

		public string ArchivalSetName
		{
			get {return _ArchivalSetName;}
			set {_ArchivalSetName = value;}
		}

		public ArchivalFiles ArchivalFiles
		{
			get {return _ArchivalFiles;}
			set {_ArchivalFiles = value;}
		}

		public DateTime ArchivalSetWriteTime
		{
			get {return _ArchivalSetWriteTime;}
			set {_ArchivalSetWriteTime = value;}
		}

		public string ArchivedLocation
		{
			get {return _ArchivedLocation;}
			set {_ArchivedLocation = value;}
		}

		public ArchivalType ArchivalType
		{
			get {return _ArchivalType;}
			set {_ArchivalType = value;}
		}

		/// <summary>
		/// The set names of the incremental sets written after the full set (master index file).
		/// </summary>
		public string[] IncrementalLocations
		{
			get {return _IncrementalLocations;}
			set {_IncrementalLocations = value;}
		}

		public int IncrementalNumber
		{
			get {return _IncrementalNumber;}
			set {_IncrementalNumber = value;}
		}
	}
}
