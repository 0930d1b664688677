using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// When a job's full archival recurs (table FullRecurrencePattern). Its ID is the job's
	/// RecurrencePatternID. DaysOfWeek is a comma list of day numbers, 0 being Sunday.
	/// </summary>
	[Serializable]
	[EntityMap("FullRecurrencePattern")]
	public class FullRecurrencePattern : DataObject
	{
		private string _FullRecurrencePatternID, _DaysOfWeek;
		private RecurrencPatternType _RecurrencePatternType;
		private int _Hours, _Minutes, _DateOfMonth;

		public FullRecurrencePattern()
		{
		}

		[PropertyMap("FULLRECURRENCEPATTERNID")]
		[PrimaryKey]
		public string FullRecurrencePatternID
		{
			get {return _FullRecurrencePatternID;}
			set {_FullRecurrencePatternID = value;}
		}

		[PropertyMap("RECURRENCEPATTERNTYPE")]
		public RecurrencPatternType RecurrencePatternType
		{
			get {return _RecurrencePatternType;}
			set {_RecurrencePatternType = value;}
		}

		[PropertyMap("HOURS")]
		public int Hours
		{
			get {return _Hours;}
			set {_Hours = value;}
		}

		[PropertyMap("MINUTES")]
		public int Minutes
		{
			get {return _Minutes;}
			set {_Minutes = value;}
		}

		[PropertyMap("DATEOFMONTH")]
		public int DateOfMonth
		{
			get {return _DateOfMonth;}
			set {_DateOfMonth = value;}
		}

		[PropertyMap("DAYSOFWEEK")]
		public string DaysOfWeek
		{
			get {return _DaysOfWeek;}
			set {_DaysOfWeek = value;}
		}
	}
}
