/*
 * A named filter mapped to the FILTERS entity with FILTERID as key, matching ExclusionFilter
 * member for member.
 */
using System;
using Lorneno.Common;
namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for Filter.
	/// </summary>
	[Serializable]
	[EntityMap("FILTERS")]
	public class Filter:DataObject
	{
		string _FilterName,_sArchivalJobID,_FilterID;
		string _Description;
	
		public Filter()
		{
   		}
		public Filter(string strFilter)
		{
			_FilterName=strFilter;
		}
		/// <summary>
		/// Reading the field directly means a null Filter reference throws NullReferenceException
		/// here.
		/// </summary>
		public static implicit operator string(Filter f)
		{
			return f._FilterName;
		}
		/// <summary>
		/// Uses the constructor, so "Doc" stays "Doc"; only the FilterName setter lowercases.
		/// </summary>
		public static implicit operator Filter(string str)
		{
			Filter f=new Filter(str);
			return f;
		}
		
			
		[PropertyMap("FILTERID")]
		[PrimaryKey]
		public  string FilterID
		{
			get{return _FilterID;}
			set{_FilterID=value;}

		}

		[PropertyMap("FILTERNAME")]
		public string FilterName
		{
			get{return(_FilterName);}
			// Lowercases each assignment; a null value throws.
			set{_FilterName = value.ToLower();}
		}
		[PropertyMap("DESCRIPTION")]
		public string Description
		{
			get{return _Description;}
			set{_Description=value;}

		}

		/// <summary>
		/// Ties the filter to an archival job by its id, stored as text.
		/// </summary>
		[PropertyMap("ARCHIVALJOBID")]
		public string ArchivalJobID
		{
			get{return _sArchivalJobID;}
			set{_sArchivalJobID=value;}
		}

		public override string ToString()
		{
			return _FilterName;

		}
		private void Format()
		{
			if(_FilterName.StartsWith("."))
			{
				_FilterName=_FilterName.ToLower();
			}
		}


	}
}
