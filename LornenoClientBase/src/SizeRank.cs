/*
 * Holds one rank detail record with points, a weight and a description, mapped to the RANKDETAILS
 * entity that TypeRank and UsageRank also map to. RankDetailID is the primary key, while
 * RankDetailsID stays null until a caller sets it.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
	[EntityMap("RANKDETAILS")]
	public class SizeRank : DataObject, IRankDetail, IDisposable
	{

		private string _sRankDetailsID;
		private string _sRankDetailID;						
		private string _Name;
		private string _Description;		
		private double _Points;
		private int _Weight;
		public SizeRank() 
		{
			// GetType() keeps the default Name equal to the short class name, the same string
			// ReferencePoolItem.Clone uses as its lookup key; a subclass would get its own name
			// instead.
			_Name = this.GetType().Name;
			_sRankDetailID = Guid.NewGuid().ToString();		
		}

		#region IRankDetail Members

		[PropertyMap("RANKDETAILSID")]
		public string RankDetailsID
		{
			get
			{
				return _sRankDetailsID;
			}
			set
			{
				_sRankDetailsID = value;
			}
		}
		[PrimaryKey]
		[PropertyMap("RANKDETAILID")]
		public string RankDetailID
		{
			get
			{
				return _sRankDetailID;
			}
			set
			{
				_sRankDetailID = value;
			}
		}
		[PropertyMap("NAME")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}
		[PropertyMap("WEIGHT")]
		public int Weight
		{
			get
			{
				return this._Weight;
			}
			set
			{
				this._Weight = value;
			}
		}
		[PropertyMap("POINTS")]
		public double Points
		{
			get
			{
				return this._Points;
			}
			set
			{
				this._Points = value;
			}
		}
		[PropertyMap("DESCRIPTION")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				this._Description = value;
			}
		}

		#endregion
		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

	}
}
