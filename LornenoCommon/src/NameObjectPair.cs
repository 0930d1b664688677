using System;
using System.Collections.Specialized;
using System.Runtime.Serialization;

namespace Lorneno.Common
{
	/// <summary>
	/// An ordered, case-insensitive bag of names and values. A name that is not present reads as null,
	/// and setting a name that is not present adds it.
	/// </summary>
	[Serializable]
	public class NameObjectPair : NameObjectCollectionBase
	{
		public NameObjectPair()
		{
		}

		protected NameObjectPair(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public object this[string Name]
		{
			get { return BaseGet(Name); }
			set { BaseSet(Name, value); }
		}

		public void Add(string Name, object Value)
		{
			BaseAdd(Name, Value);
		}

		public void Remove(string Name)
		{
			BaseRemove(Name);
		}
	}
}
