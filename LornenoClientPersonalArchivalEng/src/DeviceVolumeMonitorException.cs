using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for DeviceVolumeMonitorException.
	/// </summary>
	public class DeviceVolumeMonitorException : ApplicationException
	{
		/// <summary>
		/// Only a message is kept; there is no inner-exception overload.
		/// </summary>
		public DeviceVolumeMonitorException(string aMessage): base(aMessage)
		{}
	}
}
