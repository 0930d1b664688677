/*
 * Event payload identifying an archival job by its string ID. The ID is stored exactly as given,
 * with no check, and cannot be changed afterwards.
 */
using System;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ArchivalJobEventArgs.
	/// </summary>
	public class ArchivalJobEventArgs : EventArgs
	{
		private string strArchivalJobID;
		public ArchivalJobEventArgs(string archivalJobID)
		{
			strArchivalJobID = archivalJobID;
		}

		public string ArchivalJobID
		{
			get
			{
				return strArchivalJobID;
			}
		}
	}
}
