using System;

namespace Lorneno.Common
{
	/// <summary>
	/// Marks a mapped property as (part of) the primary key of its table.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PrimaryKeyAttribute : Attribute
	{
	}
}
