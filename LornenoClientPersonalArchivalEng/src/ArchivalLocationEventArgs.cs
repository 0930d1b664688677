/*
 * Event payload carrying an archival location as a plain string. The constructor stores it without
 * validation, and it is read-only afterwards.
 */
using System;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ArchivalLocationEventArgs.
	/// </summary>
	public class ArchivalLocationEventArgs : EventArgs
	{
		private string strArchivalLocation;
		public ArchivalLocationEventArgs(string archivalLocation)
		{
			strArchivalLocation = archivalLocation;
		}

		public string ArchivalLocation
		{
			get
			{
				return strArchivalLocation;
			}
		}
	}
}
