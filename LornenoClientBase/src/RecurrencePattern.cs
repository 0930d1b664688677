/*
 * Describes when something recurs: a named pattern with a type string, minute, hour, day, month
 * and day-of-month numbers, an exact time and spare Misc slots. It is a serializable value holder;
 * setters store any value without checking ranges or how the fields fit together.
 */
using System;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for RecurrencePattern.
	/// </summary>
	[Serializable]
	public class RecurrencePattern
	{
		public RecurrencePattern()
		{
		}
		/// <summary>
		/// RecurrenceType is free text; no set of allowed values is enforced here.
		/// </summary>
		private string _strRecurrencePatternID,_strName,_strDescription,_strRecurrenceType;
		/// <summary>
		/// All numeric parts default to 0; values such as Month 13 or DayOfMonth 40 are accepted as
		/// given.
		/// </summary>
		private int _iMinutes,_iHours,_iDay,_iMonth,_iDayOfMonth;
		/// <summary>
		/// Defaults to DateTime.MinValue until assigned.
		/// </summary>
		private DateTime _dtExactTime;
		private string _strMisc1,_strMisc2,_strMisc3,_strMisc4,_strMisc5;
		
		public string RecurrencePatternID
		{
			get{return _strRecurrencePatternID;}
			set{_strRecurrencePatternID=value;}
		}

		public string Name
		{
			get{return _strName;}
			set{_strName=value;}
		}
		public string Description
		{
			get{return _strDescription;}
			set{_strDescription=value;}
		}
		public string RecurrenceType
		{
			get{return _strRecurrenceType;}
			set{_strRecurrenceType=value;}
		}
		public int Minutes
		{
			get{return _iMinutes;}
			set{_iMinutes=value;}
		}

		public int Hours
		{
			get{return _iHours;}
			set{ _iHours=value;}
		}
		public int Day
		{
			get{return _iDay;}
			set{ _iDay=value;}
		}
		public int Month
		{
			get{return _iMonth;}
			set{ _iMonth=value;}
		}
		public DateTime ExactTime
		{
			get{return _dtExactTime;}
			set{ _dtExactTime=value;}
		}

		public int DayOfMonth
		{
			get{ return _iDayOfMonth;}
			set{_iDayOfMonth=value;}
		}

			
		public string Misc1
		{
			get{return _strMisc1;}
			set{_strMisc1=value;}
		}
		public string Misc2
		{
			get{return _strMisc2;}
			set{_strMisc2=value;}
		}
		public string Misc3
		{
			get{return _strMisc3;}
			set{_strMisc3=value;}
		}
		public string Misc4
		{
			get{return _strMisc4;}
			set{_strMisc4=value;}
		}
		public string Misc5
		{
			get{return _strMisc5;}
			set{_strMisc5=value;}
		}
	}
}
