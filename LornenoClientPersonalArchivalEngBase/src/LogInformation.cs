using System;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// An informational entry of the archival log (a run started or finished); stored as a
	/// LogEntry.
	/// </summary>
	public class LogInformation : LogEntry
	{
	}
}
