/*
 * Pairs an EntityChanges value with the object it applies to, both exposed as public fields.
 */
using System;
namespace Lorneno.Client.Base
{
	[Serializable]
	public class EntityChange
	{
		public EntityChanges _enChanges;
		public object _obj;
		public EntityChange(EntityChanges enChanges,object obj)
		{
			_enChanges=enChanges;
			_obj=obj;

		}
	}
}
