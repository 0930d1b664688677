using System;

namespace Lorneno.Common
{
	/// <summary>
	/// Maps a property to the column of the table that holds its runtime data.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyMapAttribute : Attribute
	{
		/// <summary>
		/// The column name given to the constructor.
		/// </summary>
		public string MappedName
		{
			get { return _MappedName; }
		}
		private string _MappedName = string.Empty;
		public PropertyMapAttribute(string MappedName)
		{
			_MappedName = MappedName;
		}
	}
}
