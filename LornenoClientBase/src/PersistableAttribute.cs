using System;
namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for Persistable.
	/// </summary>
	public class PersistableAttribute:Attribute
	{
		/// <summary>
		/// A marker attribute with no data; its presence alone flags a property for storage.
		/// </summary>
		public PersistableAttribute()
		{
		}
	}
}
