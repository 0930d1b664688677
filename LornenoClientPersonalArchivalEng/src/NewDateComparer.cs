using System;
using System.Collections;
using System.Reflection;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Compares objects by a DateTime property read by name, oldest first, or newest first when the
	/// order is "Descending".
	/// </summary>
	public class NewDateComparer : IComparer
	{
		private string _PropertyName;
		private bool _IsDescending;

		public NewDateComparer(string strPropertyName, string strSortOrder)
		{
			_PropertyName = strPropertyName;
			_IsDescending = string.Compare(strSortOrder, "Descending", true) == 0;
		}

		public int Compare(object x, object y)
		{
			DateTime dtX = GetDate(x);
			DateTime dtY = GetDate(y);
			return _IsDescending ? DateTime.Compare(dtY, dtX) : DateTime.Compare(dtX, dtY);
		}

		private DateTime GetDate(object objValue)
		{
			PropertyInfo objProperty = objValue.GetType().GetProperty(_PropertyName);
			return (DateTime)objProperty.GetValue(objValue, null);
		}
	}
}
