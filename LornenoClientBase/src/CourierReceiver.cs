/*
 * Holds one e-mail address, set by the constructor or the EMailID property; the empty constructor
 * leaves it null and nothing checks its format.
 */
using System;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for CourierReceiver.
	/// </summary>
	[Serializable()]
	public class CourierReceiver
	{
		private string _EMailID;

		public string EMailID
		{
			get
			{
				return _EMailID;
			}
			set
			{
				_EMailID = value;
			}
		}
		public CourierReceiver()
		{
		}

		public CourierReceiver(string eMailID)
		{
			_EMailID = eMailID;
		}


	}
}
