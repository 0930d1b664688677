using System;
using System.Collections;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// The source locations of archival jobs.
	/// </summary>
	public class SourceLocations : CollectionBase
	{
		public SourceLocation this[int index]
		{
			get {return (SourceLocation)List[index];}
		}

		public int Add(SourceLocation objSourceLocation)
		{
			return List.Add(objSourceLocation);
		}

		/// <summary>
		/// Removes the location itself or, as locations are often read afresh from the database,
		/// the one with the same SourceLocationID.
		/// </summary>
		public void Remove(SourceLocation objSourceLocation)
		{
			for(int i = 0; i < List.Count; i++)
			{
				SourceLocation objCurrent = (SourceLocation)List[i];
				if(objCurrent == objSourceLocation || (objSourceLocation.SourceLocationID != null && objCurrent.SourceLocationID == objSourceLocation.SourceLocationID))
				{
					List.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// A SourceLocation[] (callers cast the result back from Location[]).
		/// </summary>
		public SourceLocation[] ToArray()
		{
			return (SourceLocation[])InnerList.ToArray(typeof(SourceLocation));
		}
	}
}
