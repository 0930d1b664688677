using System;
using System.Collections;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for CourierReceiverCollection.
	/// </summary>
	[Serializable()]
	public class CourierReceiverCollection : ArrayList
	{
		public CourierReceiverCollection()
		{
		}
	}
}
