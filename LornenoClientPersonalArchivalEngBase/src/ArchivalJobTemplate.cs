using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A stored archival job template (table ArchivalJobTemplate).
	/// </summary>
	[EntityMap("ArchivalJobTemplate")]
	public class ArchivalJobTemplate : DataObject
	{
		/// <summary>
		/// Null until assigned; as the primary key it identifies the stored row.
		/// </summary>
		private string _ArchivalJobTemplateID;

		public ArchivalJobTemplate()
		{
		}

		/// <summary>
		/// Maps to column ARCHIVALJOBTEMPLATEID.
		/// </summary>
		[PropertyMap("ARCHIVALJOBTEMPLATEID")]
		[PrimaryKey]
		public string ArchivalJobTemplateID
		{
			get {return _ArchivalJobTemplateID;}
			set {_ArchivalJobTemplateID = value;}
		}
	}
}
