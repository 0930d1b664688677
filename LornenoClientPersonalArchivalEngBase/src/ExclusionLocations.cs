using System;
using System.Collections;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// The exclusion locations of archival jobs.
	/// </summary>
	public class ExclusionLocations : CollectionBase
	{
		public int Add(ExclusionLocation objExclusionLocation)
		{
			return List.Add(objExclusionLocation);
		}
	}
}
