/*
 * A list of ExclusionFilter objects that rejects names already present regardless of case, and
 * turns the set into name arrays or joined strings. Add feeds both the string-array constructor
 * and Clone, so they inherit its duplicate check, while Insert and the indexer setter bypass it.
 * Contains and Delete use different name comparisons, noted on each.
 */
using System;
using System.Collections;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for ExclusionFilters.
	/// </summary>
	[Serializable]
	public class ExclusionFilters:CollectionBase,ICloneable
	{

	
		public ExclusionFilters()
		{

		}
		/// <summary>
		/// Each string goes through Add, so {"txt","TXT"} yields one entry.
		/// </summary>
		public ExclusionFilters(string[] ExclusionFilters)
		{
			foreach(string strExclusionFilter in ExclusionFilters)
			{
				this.Add(new ExclusionFilter(strExclusionFilter));
			}
		}

		public ExclusionFilter this[int index]
		{
			get
			{
				return((ExclusionFilter)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(ExclusionFilter objExclusionFilter)
		{
			// Returns the new index, or 0 without adding when Contains finds the same name
			// ignoring case.
			if (!this.Contains(objExclusionFilter))
				return(List.Add(objExclusionFilter));
			else
				return(0);
							
		}
		public int IndexOf(ExclusionFilter objExclusionFilter)
		{
			return(List.IndexOf(objExclusionFilter));
		}
		public void Insert(int index,ExclusionFilter objExclusionFilter)
		{
			List.Insert(index,objExclusionFilter);
		}
		public void Delete(ExclusionFilter objExclusionFilter)
		{
			// The empty-named placeholder marks no match; only an entry found by the loop,
			// compared case-sensitively, gets removed, and with several matches the last one wins.
			ExclusionFilter objExclusionFilterDelete=new ExclusionFilter(string.Empty);
			for(int i=0;i<List.Count;i++)
			{
				ExclusionFilter objExclusionFilterCurrent=(ExclusionFilter)List[i];
				if(objExclusionFilterCurrent.FilterName==objExclusionFilter.FilterName)
				{
					objExclusionFilterDelete=objExclusionFilterCurrent;

				}
			}

			if(objExclusionFilterDelete.FilterName!=string.Empty)
			{
				List.Remove(objExclusionFilterDelete);
			}
	
		}
		public bool Contains(ExclusionFilter objExclusionFilter)
		{
			for(int i=0;i<List.Count;i++)
			{
				ExclusionFilter objExclusionFilterCurrent=(ExclusionFilter)List[i];
				if(objExclusionFilterCurrent.FilterName.ToLower()==objExclusionFilter.FilterName.ToLower())
				{
					return(true);
				}
			}
			return(false);
		}
		/// <summary>
		/// Checks whether the filter name exists or not. Should not be used to edit filter.
		/// </summary>
		/// <param name="strExclusionFilterName"></param>
		/// <returns></returns>
		public bool Contains(string strExclusionFilterName)
		{
			// Strips leading and trailing dots, so "..txt." becomes "txt", then compares
			// case-sensitively against the stored names.
			strExclusionFilterName=strExclusionFilterName.Trim(new char[]{'.'});
			for(int i=0;i<List.Count;i++)
			{
				ExclusionFilter objExclusionFilter=(ExclusionFilter)List[i];
				if(objExclusionFilter.FilterName==strExclusionFilterName)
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
			string[] strExclusionFilters=new string[arrObject.Length];
			for(int i=0;i<arrObject.Length;i++)
			{
				string strExclusionFilter=((ExclusionFilter)arrObject[i]).FilterName;
				strExclusionFilters[i]=strExclusionFilter;
			}
			return(strExclusionFilters);
		}
		/// <summary>
		/// Fills a new array with the same filter instances, in list order.
		/// </summary>
		public void CopyTo(out ExclusionFilter[] arrExFilters)
		{
			arrExFilters=new ExclusionFilter[this.InnerList.Count];
			for(int i=0;i<this.InnerList.Count;i++)
			{
				arrExFilters[i]=(ExclusionFilter)this.InnerList[i];
			}
		}

	
		public string Format(string Separator) 
		{
			string strFormat=string.Join(Separator,this.ToArray());
			return(strFormat);
		}
/// <summary>
/// Joins with Attachment before or after each name; e.g. names txt and doc, Attachment "*.",
/// Prepend true and Separator ";" give "*.txt;*.doc". Built names pass through Add, so ones equal
/// ignoring case appear once.
/// </summary>
public string Format(string Attachment,string Separator,bool Prepend)
{
	ExclusionFilters arrExFilters=new ExclusionFilters();
	if(Prepend)
	{
		foreach(ExclusionFilter f in this)
		{
			arrExFilters.Add((ExclusionFilter)(Attachment+(string)f));
		}
	}
	else
	{
		foreach(ExclusionFilter f in this)
		{
			arrExFilters.Add((ExclusionFilter)((string)f+Attachment));
		}
	}
	string strFormat=string.Join(Separator,arrExFilters.ToArray());
	return(strFormat);
}


		public object Clone() 
		{
			// Shallow: the copy holds the same filter objects, so changing one affects both
			// collections.
			ExclusionFilters objFilters=new ExclusionFilters();
			foreach(ExclusionFilter objFilter in this.List)
			{
				objFilters.Add(objFilter);
			}
			return(objFilters);
		}
	}
}
