/*
 * A rank detail mapped to the RANKDETAILS entity and keyed by RankDetailID, with a name, weight,
 * points and description.
 */
using System;
using Lorneno.Common;
namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for LastWriteRank.
	/// </summary>
	[EntityMap("RANKDETAILS")]
	public class LastWriteRank:DataObject, IRankDetail, IDisposable
	{
		/// <summary>
		/// RankDetailsID and RankDetailID are separate values: only the latter is the primary key
		/// and is set by the constructor.
		/// </summary>
		string _sRankDetailsID,_sRankDetailID;
		string _Name,_Description;
		double _Points;
		int _Weight;

		/// <summary>
		/// Name defaults to the runtime type name, so a subclass reports its own name, and each
		/// instance gets a fresh GUID string key.
		/// </summary>
		public LastWriteRank()
		{
			_Name=this.GetType().Name;
			_sRankDetailID=Guid.NewGuid().ToString();	
		}

		[PropertyMap("RANKDETAILSID")]
		public string RankDetailsID
		{
			get{return _sRankDetailsID;}
			set{_sRankDetailsID = value;}
		}

		[PropertyMap("RANKDETAILID")]
		[PrimaryKey]
		public string RankDetailID
		{
			get{return _sRankDetailID;}
			set{_sRankDetailID=value;}
		}

		[PropertyMap("NAME")]
		public string Name
		{
			get{return _Name;}
			set{_Name=value;}
		}

		[PropertyMap("WEIGHT")]
		public int Weight
		{
			get{return _Weight;}
			set{_Weight = value;}
		}

		[PropertyMap("POINTS")]
		public double Points
		{
			get{return _Points;}
			set{_Points=value;}
		}
		[PropertyMap("DESCRIPTION")]
		public string Description
		{
			get{return _Description;}
			set{_Description=value;}

		}
		public void Dispose()
		{
		}
	}
}
