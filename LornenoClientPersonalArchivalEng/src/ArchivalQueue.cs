using System.Collections;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ArchivalQueue.
	/// </summary>
	public class ArchivalQueue : Queue	
	{		
		/// <summary>
		/// Holds items in first-in, first-out order using the non-generic Queue, so entries are
		/// stored as object and need casting when dequeued.
		/// </summary>
		public ArchivalQueue()
		{
		
		}
	}
}
