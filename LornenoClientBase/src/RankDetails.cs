/*
 * A Hashtable subclass declared as IRankDetails and IDisposable.
 */
using System;
namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for RankDetails.
	/// </summary>
	public class RankDetails:System.Collections.Hashtable,Lorneno.Client.Base.IRankDetails,IDisposable
	{
		/// <summary>
		/// Passes serialized data to the Hashtable base; deserializing a Hashtable-derived type
		/// needs this constructor signature.
		/// </summary>
		public RankDetails(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context):base(info,context)
		{
		}
		/// <summary>
		/// Creates an empty table with Hashtable defaults.
		/// </summary>
		public RankDetails()
		{
		}
		void IRankDetails.Add(IRankDetail objRankDetail)
		{
		}
		void IRankDetails.Remove(IRankDetail objRankDetail)
		{
		}
		public IRankDetail Get(IRankDetail objRankDetail)  
		{
			
			return(null);
		}
		public IRankDetails Get()  
		{
			
			return(null);
		}

		
		public void Update(IRankDetail objRankDetail)
		{
			
		}
		public void Dispose()
		{
		}
	}
}
