/*
 * A named exclusion filter mapped to the EXCLUDEDFILTERS entity with EXCLUSIONFILTERID as key,
 * convertible to and from its name string.
 */
using System;
using Lorneno.Common;
namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for ExclusionFilter.
	/// </summary>
	[Serializable]
	[EntityMap("EXCLUDEDFILTERS")]
	public class ExclusionFilter:DataObject
	{
		string _FilterName,_sArchivalJobID,_FilterID;
		string _Description;
	
		public ExclusionFilter()
		{
   		}
		public ExclusionFilter(string strFilter)
		{
			_FilterName=strFilter;
		}
		/// <summary>
		/// Returns the raw name field, so converting a null filter reference throws
		/// NullReferenceException.
		/// </summary>
		public static implicit operator string(ExclusionFilter f)
		{
			return f._FilterName;
		}
		/// <summary>
		/// Builds through the one-argument constructor, so the text keeps its case, unlike
		/// assignment to FilterName.
		/// </summary>
		public static implicit operator ExclusionFilter(string str)
		{
			ExclusionFilter f=new ExclusionFilter(str);
			return f;
		}
		
			
		[PropertyMap("EXCLUSIONFILTERID")]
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
			// Lowercases on assignment, e.g. "TXT" becomes "txt"; a null value throws.
			set{_FilterName = value.ToLower();}
		}
		[PropertyMap("DESCRIPTION")]
		public string Description
		{
			get{return _Description;}
			set{_Description=value;}

		}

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
