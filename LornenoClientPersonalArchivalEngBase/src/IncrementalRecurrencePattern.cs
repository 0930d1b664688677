using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// When a job's incremental archivals follow its last full archival (table
	/// IncrementalRecurrencePattern). Its ID is the job's RecurrencePatternID. The type is stored in
	/// the column INCREMENTALPATTERNTYPE, as Firebird names have at most 31 characters.
	/// </summary>
	[Serializable]
	[EntityMap("IncrementalRecurrencePattern")]
	public class IncrementalRecurrencePattern : DataObject
	{
		private string _IncrementalRecurrencePatternID;
		private IncrementalRecurrencePatternType _IncrementalRecurrencePatternType;
		private int _DaysAfterFull, _HoursAfterFull;

		public IncrementalRecurrencePattern()
		{
		}

		[PropertyMap("INCREMENTALRECURRENCEPATTERNID")]
		[PrimaryKey]
		public string IncrementalRecurrencePatternID
		{
			get {return _IncrementalRecurrencePatternID;}
			set {_IncrementalRecurrencePatternID = value;}
		}

		[PropertyMap("INCREMENTALPATTERNTYPE")]
		public IncrementalRecurrencePatternType IncrementalRecurrencePatternType
		{
			get {return _IncrementalRecurrencePatternType;}
			set {_IncrementalRecurrencePatternType = value;}
		}

		[PropertyMap("DAYSAFTERFULL")]
		public int DaysAfterFull
		{
			get {return _DaysAfterFull;}
			set {_DaysAfterFull = value;}
		}

		[PropertyMap("HOURSAFTERFULL")]
		public int HoursAfterFull
		{
			get {return _HoursAfterFull;}
			set {_HoursAfterFull = value;}
		}
	}
}
