using System;
using System.IO;
using System.Collections;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// A Collection class which implements the IColection interface.
	/// </summary>
	[Serializable()]
	public class WatchLocations : CollectionBase,ICloneable
	{

		#region Constructor

		/// <summary>
		/// Constructs a WatchLocations object.
		/// </summary>
		public WatchLocations(){}

		#endregion

		#region Methods
		/// <summary>
		/// Returns True if the parent of the specified Path is already added to the Collection. 
		/// </summary>
		public bool IsParentPresent(string strPath)
		{
			// This is a plain text prefix test, so "C:\Data" also counts as a parent of
			// "C:\Database"; the comparison is case-sensitive.
			foreach(WatchLocation wl in List)
			{
				if(strPath.StartsWith(wl.Path)) 
					return true;					
			}
			return false;
		}

		/// <summary>
		/// Returns True if the child of the specified Path is already in Collection.
		/// </summary>
		public bool IsChildPresent(string strPath)
		{
			foreach(WatchLocation wl in List)
			{
				// The reverse of IsParentPresent: true when any stored path begins with strPath,
				// including an exact match.
				if(((string)(Location)wl).StartsWith(strPath))
					return true;
			}
			return false;
		}

		#endregion
		
		#region Indexer

		/// <summary>
		/// Indexer for the Collection
		/// </summary>
		public WatchLocation this[int index]
		{
			get
			{
				return (WatchLocation)List[index];
			}
			set
			{
				List[index]=value;
			}
		}

		#endregion
		
		#region Methods

		/// <summary>
		/// Adds a WatchLocation object to the Collection
		/// </summary>
		public int Add(WatchLocation objWatchLocation)
		{
			// Duplicates are judged by equal Path text. A duplicate is not added and 0 is
			// returned, which cannot be told apart from a real add at index 0.
			if(!Contains(objWatchLocation))
			{
				return List.Add(objWatchLocation);
			}
			return 0;
		}

		/// <summary>
		/// Returns the index of the specified WatchLocation obejct.
		/// </summary>
		public int IndexOf(WatchLocation objWatchLocation)
		{
			return List.IndexOf(objWatchLocation);
		}
			
		/// <summary>
		/// Inserts a WatchLocation object at the specified location.
		/// </summary>
		public void Insert(int index, WatchLocation objWatchLocation)
		{
			List.Insert(index, objWatchLocation);
		}

		/// <summary>
		/// Deletes a WatchLocation object from the Collection.
		/// </summary>
		public void Delete(WatchLocation objWatchLocation)
		{
			string strIDToDelete=string.Empty;
			// The path is compared here rather than the object, so a different instance with the
			// same path still removes the stored one.
			WatchLocation objWLtoDelete=new WatchLocation(string.Empty);

			for(int i=0;i<List.Count;i++)
			{
				WatchLocation oWatchLocation=(WatchLocation)List[i];
				if(oWatchLocation.Path==objWatchLocation.Path)
				{
					objWLtoDelete=oWatchLocation;
					strIDToDelete=oWatchLocation.Path;
				}
			}
			
			// An empty strIDToDelete means no match was found, so nothing is removed.
			if(strIDToDelete!=string.Empty)
			{
				List.Remove(objWLtoDelete);
			}
		}
			
		/// <summary>
		/// Returns true if the given Watch Location is already present in the collection.
		/// </summary>
		public bool Contains(WatchLocation wl)
		{			
			for(int i=0;i < List.Count;i++)
			{	
				WatchLocation objWatchLocation=(WatchLocation)List[i];
				if(objWatchLocation.Path==wl.Path)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the number of elements present in the Collection.
		/// </summary>
		public int GetCount()
		{			
			return List.Count;
		}

		/// <summary>
		/// Copies the Collection to the specified array, starting at the index specified.
		/// </summary>
		/// <param name="arrLocation">Array to copy to.</param>
		/// <param name="index">Index at which to start copying from.</param>
		public void CopyTo(Location[] arrLocation, int index)
		{
			InnerList.CopyTo(arrLocation,index);
		}
		
		/// <summary>
		/// Returns a string array of Paths.
		/// </summary>
		public string[] ToArray()
		{
			string[] arrWatchLocationsPath=new String[this.InnerList.Count];
			int i=0;
			
			// Paths come out in the order the locations are stored.
			foreach(WatchLocation wl in InnerList)
			{
				arrWatchLocationsPath[i]=wl.Path;
				i++;
			}
			return arrWatchLocationsPath;
		}

		/// <summary>
		/// Gets all child WatchLocations.
		/// </summary>
		/// <param name="strPath">Which child WatchLocations to return.</param>
		/// <returns>Child WatchLocations of the specified Path.</returns>
		public WatchLocations GetChildLocations(string strPath)
		{
			WatchLocations objWatchlocations=new WatchLocations();
			foreach(WatchLocation wl in List)
			{
				// Only the argument is lowercased, so stored paths that contain capitals will not
				// match.
				if(wl.Path.StartsWith(strPath.ToLower()))
				{					
					objWatchlocations.Add(wl);
				}
			}
			return objWatchlocations;
		}

		/// <summary>
		/// Gets a value indicating whether the direct parent of the specified WatchLocaiton is present in the collection.
		/// </summary>
		public bool IsImmediateParentPresent(WatchLocation wl)
		{
			foreach(WatchLocation objWatchLocation in List)
			{
				// Only the direct parent counts; a grandparent in the collection returns false.
				if(objWatchLocation.Path==Path.GetDirectoryName(wl.Path))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns a clone of this collection.
		/// </summary>
		/// <returns>a clone of this collection.</returns>
		public object Clone()
		{
			WatchLocations objWatchLocations=new WatchLocations();
			foreach(WatchLocation wl in List)
			{
				// Each location is rebuilt from its path, so the clone shares no WatchLocation
				// instances with this collection.
				WatchLocation objNewWatchLocation=new WatchLocation(wl.Path);
				objWatchLocations.Add(objNewWatchLocation);
			}
			return objWatchLocations;
		}

		#endregion
	}
}
