using System;
using System.IO;
using System.Collections;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// One watch rule: a location, the excluded locations, name filters, and flag sets for notify
	/// filters, change kinds and attributes; every change raises a matching event for observers.
	/// </summary>
	public class WatchInfo : ICloneable
	{
		public event FilterEventHandler AddFilterEvent;
		public event FilterEventHandler DeleteFilterEvent;
		public event AttributeEventHandler AddAttributeEvent;
		public event AttributeEventHandler DeleteAttributeEvent; 
		public event ExclusionEventHandler AddExclusionEvent;
		public event ExclusionEventHandler DeleteExclusionEvent; 
		public event NotificationEventHandler AddNotificationEvent;
		public event NotificationEventHandler DeleteNotificationEvent;
		public event WatcherChangeTypeEventHandler AddWatcherChangeTypeEvent;
		public event WatcherChangeTypeEventHandler DeleteWatcherChangeTypeEvent;
		private WatchLocation _WatchLocation;
		private WatchLocations _ExcludedWatchLocations;
		/// <summary>
		/// Filter names are stored lowercased as both key and value.
		/// </summary>
		private Hashtable _Filters;
		private NotifyFilters _NotifyFilters;
		private WatcherChangeTypes _ChangeType;
		private FileAttributes _FileAttributes;
		/// <summary>
		/// Only stored and copied in and out here; nothing in this class reads it.
		/// </summary>
		private bool _IsRecreated;
		/// <summary>
		/// Initialize all Base class Behaviour
		/// </summary>
		private void Initialize() 
		{
			_Filters = new Hashtable();			
			_ExcludedWatchLocations = new WatchLocations();
		}
		/// <summary>
		/// Initialize this object instance with a given WatchLocation Object 
		/// </summary>
		public WatchInfo(WatchLocation oWL) 
		{
			Initialize();
			_WatchLocation = oWL;
		}
		/// <summary>
		/// returs a watch location where the file system watch rule is applyed
		/// </summary>
		public WatchLocation WatchLocation 
		{
			get 
			{
				return this._WatchLocation;
			}
			set 
			{
				_WatchLocation = value;
			}
		}		
		/// <summary>
		/// returns all excluded watch locations where the file system watch rule is applyed
		/// </summary>
		public WatchLocations ExcludedWatchLocations 
		{
			get 
			{
				return _ExcludedWatchLocations;
			}
		}
		/// <summary>
		/// returns all filters for the file system watch rule is applyed
		/// </summary>
		public Hashtable Filters 
		{
			get 
			{
				return _Filters;
			}
		}
		/// <summary>
		/// returns a NotifyFilter values corresponding to a file system watch rule is applyed
		/// </summary>
		public NotifyFilters NotifyFilters 
		{
			get 
			{
				return this._NotifyFilters;
			}
		}
		/// <summary>
		/// returns of  type WatcherChangeType for the file system watch rule is applyed
		/// </summary>
		public WatcherChangeTypes ChangeTypes 
		{
			get 
			{
				return this._ChangeType;
			}
		}
		/// <summary>
		///  return System.IO.FileAttributes for the file system watch rule is applyed					
		/// </summary>
		public FileAttributes FileAttributes 
		{
			get 
			{
				return _FileAttributes;
			}
		}
		public bool IsReCreated 
		{
			get 
			{
				return _IsRecreated;
			}
			set 
			{
				_IsRecreated = value;
			}
		}
		/// <summary>
		/// adds a new filter to watch info object and fireEvent to observers
		/// </summary>
		public void AddFilter(Filter oFilter) 
		{			
			// Lowercasing makes a filter added twice with different case count as one, and the add
			// event still fires each time.
			_Filters[oFilter.FilterName.ToLower()] = oFilter.FilterName.ToLower(); 
			if(AddFilterEvent!=null)
			{
				AddFilterEvent(this,oFilter);
			}
		}
		/// <summary>
		/// adds a collection of new filters to watch info object and fireEvents
		/// to observers (for each filter)
		/// </summary>
		public void AddFilter(Filters oFilters) 
		{			
			foreach(Filter oFilter in oFilters)
			{				
				this.AddFilter(oFilter);
			}
		}
		/// <summary>
		/// delete a filter to watch info object and fireEvent to observers
		/// </summary>
		public void DeleteFilter(Filter oFilter) 
		{			
			_Filters.Remove(oFilter.FilterName.ToLower());
			if(DeleteFilterEvent!=null)
			{
				DeleteFilterEvent(this,oFilter);
			}
		}
		/// <summary>
		/// delete a collection of filters to watch info object and fireEvents
		/// to observers (for each filter)
		/// </summary>
		public void DeleteFilter(Filters oFilters) 
		{			
			foreach(Filter oFilter in oFilters)
			{				
				this.DeleteFilter(oFilter);
			}
		}

		/// <summary>
		/// adds a new excluded watch location to watch info object and fireEvent to observers 		
		/// </summary>
		public void AddExcludedWatchLocation(WatchLocation oWL) 
		{			
			_ExcludedWatchLocations.Add(oWL);
			if(AddExclusionEvent!=null)
			{
				AddExclusionEvent(this,oWL);
			}
		}
		/// <summary>
		/// adds a collection of new excluded watch locations to watch info object and fireEvents
		/// to observers (for each watch location)
		/// </summary>
		public void AddExcludedWatchLocation(WatchLocations oWLs) 
		{			
			foreach(WatchLocation oWL in oWLs)
			{				
				this.AddExcludedWatchLocation(oWL);
			}
		}
		public void RemoveExcludedWatchLocation(WatchLocation oWL) 
		{			
			_ExcludedWatchLocations.Delete(oWL);
			if(DeleteExclusionEvent!=null)
			{
				DeleteExclusionEvent(this,oWL);
			}
		}
		/// <summary>
		/// delete a collection of excluded watch location to watch info object and fireEvents
		/// to observers (for each watch location)
		/// </summary>
		public void RemoveExcludedWatchLocation(WatchLocations oWLs) 
		{			
			foreach(WatchLocation oWL in oWLs)
			{				
				this.RemoveExcludedWatchLocation(oWL);
			}
		}		
		/// <summary>
		/// adds a new File attribute to watch info object and fireEvent to observers
		/// </summary>
		public void AddAttribute(FileAttributes oFA) 
		{			
			// Flags are combined bitwise, so adding one already set changes nothing but still
			// raises the event.
			_FileAttributes |= oFA;
			if(AddAttributeEvent!=null)
			{
				AddAttributeEvent(this,oFA);
			}
		}
		/// <summary>
		/// delete a File attribute from watch info object and fireEvent to observers
		/// </summary>
		public void DeleteAttribute(FileAttributes oFA) 
		{			
			// Clears only the given bits; removing a flag that is not set leaves the value alone.
			_FileAttributes &= ~oFA;
			if(DeleteAttributeEvent!=null)
			{
				DeleteAttributeEvent(this,oFA);
			}
		}
		/// <summary>
		/// adds a new NotifyFilter to watch info object and fireEvent to observers
		/// </summary>
		public void AddNotifyFilter(NotifyFilters oNF) 
		{			
			_NotifyFilters |= oNF;
			if(AddNotificationEvent!=null)
			{
				AddNotificationEvent(this,oNF);
			}
		}
		/// <summary>
		/// delete a NotifyFilter from watch info object and fireEvent to observers
		/// </summary>
		public void DeleteNotifyFilter(NotifyFilters oNF) 
		{			
			// Clears only the given bits; removing a flag that is not set leaves the value alone.
			_NotifyFilters &= ~oNF;
			if(DeleteNotificationEvent!=null)
			{
				DeleteNotificationEvent(this,oNF);
			}
		}
		/// <summary>
		///adds a new WatcherChangeType type to watch info object and fireEvent to observers 
		/// </summary>
		public void AddChangeType(WatcherChangeTypes oWC) 
		{			
			_ChangeType |= oWC;
			if(AddWatcherChangeTypeEvent!=null)
			{
				AddWatcherChangeTypeEvent(this,oWC);
			}
		}
		/// <summary>
		///deletes a WatcherChangeType type from watch info object and fireEvent to observers 
		/// </summary>
		public void DeleteChangeType(WatcherChangeTypes oWC) 
		{			
			// Clears only the given bits; removing a flag that is not set leaves the value alone.
			_ChangeType &= ~oWC;
			if(DeleteWatcherChangeTypeEvent!=null)
			{
				DeleteWatcherChangeTypeEvent(this,oWC);
			}
		}
		/// <summary>
		/// Looks up the name lowercased, matching how AddFilter stores it.
		/// </summary>
		public bool ContainFilter(Filter f) 
		{
			return this._Filters.ContainsKey(f.FilterName.ToLower());
		}
		#region ICloneable Members
		/// <summary>
		/// return a copy of watch info
		/// </summary>
		public object Clone() 
		{
			// The copy gets no event subscribers, so changes to it are not reported to observers
			// of this rule.
			WatchInfo oWatchInfo = new WatchInfo(new WatchLocation(this.WatchLocation.Path));
            oWatchInfo._ChangeType = _ChangeType;
            // The exclusion list and filter table are copied, so changes to the copy's collections
            // do not reach this rule.
            oWatchInfo._ExcludedWatchLocations = (WatchLocations)_ExcludedWatchLocations.Clone();
			oWatchInfo._FileAttributes = _FileAttributes;
			oWatchInfo._Filters = (Hashtable)_Filters.Clone();
			// IsReCreated is not copied and stays false on the copy.
			oWatchInfo._NotifyFilters = this.NotifyFilters;
			oWatchInfo._WatchLocation = new WatchLocation(this.WatchLocation.Path);
			// Only the path and subdirectory setting of the location are copied.
			oWatchInfo._WatchLocation.IncludeSubDirectories = this.WatchLocation.IncludeSubDirectories;
			return oWatchInfo;
		}
		#endregion
	}
}
