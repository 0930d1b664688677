/*
 * A list of Filter objects keyed by name ignoring case: Add skips names already present, Delete
 * and both Contains overloads compare lowercased names, and ToArray and Format turn the set into
 * strings. The string-array constructor and Clone go through Add; Insert and the indexer setter do
 * not.
 */
using System;
using System.Collections;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for Filters.
	/// </summary>
	[Serializable]
	public class Filters:CollectionBase,ICloneable
	{

	
		public Filters()
		{

		}
		public Filters(string[] Filters)
		{
			foreach(string strFilter in Filters)
			{
				this.Add(new Filter(strFilter));
			}
		}

		public Filter this[int index]
		{
			get
			{
				return((Filter)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// Returns the new index, or 0 and leaves the list unchanged when a same-named filter
		/// exists.
		/// </summary>
		public int Add(Filter objFilter)
		{
			if (!this.Contains(objFilter))
				return(List.Add(objFilter));
			else
				return(0);
							
		}
		public int IndexOf(Filter objFilter)
		{
			return(List.IndexOf(objFilter));
		}
		public void Insert(int index,Filter objFilter)
		{
			List.Insert(index,objFilter);
		}
		public void Delete(Filter objFilter)
		{
			// The empty-named placeholder signals no match; if several entries match, the last one
			// found is the one removed.
			Filter objFilterDelete=new Filter(string.Empty);
			for(int i=0;i<List.Count;i++)
			{
				Filter objFilterCurrent=(Filter)List[i];
				if(objFilterCurrent.FilterName.ToLower()==objFilter.FilterName.ToLower())
				{
					objFilterDelete=objFilterCurrent;
				}
			}

			if(objFilterDelete.FilterName!=string.Empty)
			{
				List.Remove(objFilterDelete);
			}
	
		}
		public bool Contains(Filter objFilter)
		{
			for(int i=0;i<List.Count;i++)
			{
				Filter objFilterCurrent=(Filter)List[i];
				if(objFilterCurrent.FilterName.ToLower()==objFilter.FilterName.ToLower())
				{
					return(true);
				}
			}
			return(false);
		}
		/// <summary>
		/// Checks whether the filter name exists or not. Should not be used to edit filter.
		/// </summary>
		/// <param name="strFilterName"></param>
		/// <returns></returns>
		public bool Contains(string strFilterName)
		{
			// Dots are stripped from both ends before the case-insensitive compare, so ".TXT"
			// matches a stored "txt".
			strFilterName=strFilterName.Trim(new char[]{'.'});
			for(int i=0;i<List.Count;i++)
			{
				Filter objFilter=(Filter)List[i];
				if(objFilter.FilterName.ToLower()==strFilterName.ToLower())
				{
					return(true);
				}
			}
			return(false);
		}

		public void DeleteAll()
		{
			this.List.Clear();
		}
		public int GetCount()
		{
			
			return(List.Count);

		}
		public string[] ToArray()
		{
			object[] arrObject=this.InnerList.ToArray();
			string[] strFilters=new string[arrObject.Length];
			for(int i=0;i<arrObject.Length;i++)
			{
				string strFilter=((Filter)arrObject[i]).FilterName;
				strFilters[i]=strFilter;
			}
			return(strFilters);
		}
		/// <summary>
		/// Copies references in list order into a fresh array sized to the count.
		/// </summary>
		public void CopyTo(out Filter[] arrFilters)
		{
			arrFilters=new Filter[this.InnerList.Count];
			for(int i=0;i<this.InnerList.Count;i++)
			{
				arrFilters[i]=(Filter)this.InnerList[i];
			}
		}

	
		public string Format(string Separator) 
		{
			string strFormat=string.Join(Separator,this.ToArray());
			return(strFormat);
		}
/// <summary>
/// Builds each name with Attachment on the chosen side; e.g. Attachment ".bak", Prepend false,
/// names a and b and Separator "," give "a.bak,b.bak". Results equal ignoring case collapse to one.
/// </summary>
public string Format(string Attachment,string Separator,bool Prepend)
{
	Filters arrFilters=new Filters();
	if(Prepend)
	{
		foreach(Filter f in this)
		{
			arrFilters.Add((Filter)(Attachment+(string)f));
		}
	}
	else
	{
		foreach(Filter f in this)
		{
			arrFilters.Add((Filter)((string)f+Attachment));
		}
	}
	string strFormat=string.Join(Separator,arrFilters.ToArray());
	return(strFormat);
}


		public object Clone() 
		{
			// The new collection shares the same Filter instances with this one.
			Filters objFilters=new Filters();
			foreach(Filter objFilter in this.List)
			{
				objFilters.Add(objFilter);
			}
			return(objFilters);
		}
	}
}
