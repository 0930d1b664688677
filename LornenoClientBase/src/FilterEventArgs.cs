/*
 * Reports a Filter and the kind of change made to it; both are set once in the constructor and are
 * read-only.
 */
using System;
namespace Lorneno.Client.Base
{
	public class FilterEventArgs : EventArgs
	{
		private Filter _Filter;
		FilterChangeType _ChangeType;
		public FilterEventArgs(Filter Filter,FilterChangeType ChangeType)
		{
			_Filter=Filter;			
			_ChangeType=ChangeType;

		}
		public Filter Filter
		{
			get{return _Filter;}
		}

		public FilterChangeType ChangeType
		{
			get{return _ChangeType;}
		}
	}
}
