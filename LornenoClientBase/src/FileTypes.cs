/*
 * A list of FileType entries looked up by position or by extension.
 */
using System;
using System.Collections;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for FileTypes.
	/// </summary>
	[Serializable]
	public class FileTypes:System.Collections.CollectionBase , IEnumerable
	{
		
		public FileType this[int Index]
		{
			get
			{
				return ((FileType)List[Index]);
			}
			set
			{
				List[Index]=value;
			}
		}

		/// <summary>
		/// The getter returns the first entry whose extension matches ignoring case, or null; the
		/// setter replaces every entry whose extension matches exactly, case included, and adds
		/// nothing when none match.
		/// </summary>
		public FileType this[string Extension]
		{
			get
			{
				foreach(FileType f in this)
				{
					if(f.Extension.ToLower()==Extension.ToLower())
					{
						return(f);
					}
				}
				return(null);
				
			}
			set
			{
				for(int i=0;i<=List.Count-1;i++)
				{
					if(((FileType)List[i]).Extension==Extension)
					{
						List[i]=value;	

					}
				}
			}
		}

		/// <summary>
		/// Adds without any duplicate check, so one extension can appear more than once.
		/// </summary>
		public void Add(FileType objFileType)
		{
			List.Add(objFileType);
		}
		public void Remove(FileType objFileType)
		{
			// Locks on the collection, finds the last entry whose extension is exactly equal, and
			// removes that one entry only.
			lock(this)
			{
				bool blnFileTypeExists=false;
				
				int intCollectionPosition=0;
				
				for(int intIterator=0;intIterator<=Count-1;intIterator++) 
				{
					if(((FileType)List[intIterator]).Extension==objFileType.Extension)
					{
						intCollectionPosition=intIterator;
			
						blnFileTypeExists=true;
					}
				}
				if(blnFileTypeExists)
				{
					List.RemoveAt(intCollectionPosition);
				}
			}
		}
		public int GetCount()
		{
			return(List.Count);
		
		}
		public void Append(FileTypes objFileTypesSource)
		{
		}

		/// <summary>
		/// Reads Current from a new enumerator moved to the first entry, or null when empty.
		/// </summary>
		public object Current
		{
			get
			{
				IEnumerator e=InnerList.GetEnumerator();
				return(e.MoveNext()?e.Current:null);
			}
		}
	}
}
