/*
 * Maps a rank to the RANK entity: a float RankValue and a string RankID key. RankComparer orders
 * items by this RankValue.
 */
using System;
using Lorneno.Common;
namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for Rank.
	/// </summary>
	[EntityMap("RANK")]
	public class Rank:DataObject, IDisposable
	{

		/// <summary>
		/// Defaults to 0 until set.
		/// </summary>
		float _RankValue;
		string _RankID;
		public Rank()
		{
		}

		[ PropertyMap("RANKVALUE")]
		public float RankValue
		{
			get{return _RankValue;}
			set{_RankValue=value;}
		}

		[ PrimaryKey]
		[ PropertyMap("RANKID")]
		public string RankID
		{
			get{return _RankID;}
			set{_RankID=value;}
		}
		
		public void Add(int rank)
		{}

		public void Delete(int rank) 
		{}

		public void Update(int rank){}
		
		public void Dispose()
		{}
	}
}
