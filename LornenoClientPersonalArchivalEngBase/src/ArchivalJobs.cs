using System;
using System.Collections;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A list of archival jobs.
	/// </summary>
	public class ArchivalJobs : CollectionBase
	{
	}
}
