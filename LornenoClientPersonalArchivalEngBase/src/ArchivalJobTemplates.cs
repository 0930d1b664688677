using System;
using System.Collections;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A list of archival job templates.
	/// </summary>
	public class ArchivalJobTemplates : CollectionBase
	{
		public int Add(ArchivalJobTemplate objArchivalJobTemplate)
		{
			return List.Add(objArchivalJobTemplate);
		}
	}
}
