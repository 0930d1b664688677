using System;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Represents a WatchLocation Event.
	/// </summary>
	public class WatchLocationEventArgs 
	{
		#region Fields
		
		WatchLocations _WatchLocations;
		enWatchType _WatchType;
		enWatchLocationEventType _WatchLocationEventType;
		bool _IsPermanentDeletion;

		#endregion
		
		#region Constructors

		/// <summary>
		/// Constructs a WatchLocationEventArgs object.
		/// </summary>
		/// <param name="oWatchLocation">The WatchLocation for this method.</param>
		/// <param name="WatchType">Type of the WatchLocation.</param>
		/// <param name="WatchLocationEventType">Type of this Event.</param>
		public WatchLocationEventArgs(WatchLocation oWatchLocation, enWatchType WatchType, enWatchLocationEventType WatchLocationEventType)
		{
			// A single location is wrapped in a new one-item collection, so handlers can always
			// read WatchLocations whether one or many locations were affected.
			WatchLocations wlcs=new WatchLocations();
			wlcs.Add(oWatchLocation);
			_WatchLocations = wlcs;
			_WatchType = WatchType;
			_WatchLocationEventType = WatchLocationEventType;
			// Events built without the flag are never permanent deletions.
			_IsPermanentDeletion = false;
		}

		/// <summary>
		/// Constructs a WatchLocationEventArgs objects.
		/// </summary>
		/// <param name="oWatchLocations">WatchLocation Collection</param>
		/// <param name="WatchType">Type of the WatchLocation.</param>
		/// <param name="WatchLocationEventType">Type of this Event.</param>
		public WatchLocationEventArgs(WatchLocations oWatchLocations, enWatchType WatchType, enWatchLocationEventType WatchLocationEventType)
		{
			// The collection passed in is kept by reference, not copied, so later changes to it by
			// the caller show through this event.
			_WatchLocations = oWatchLocations;
			_WatchType = WatchType;
			_WatchLocationEventType = WatchLocationEventType;
			_IsPermanentDeletion = false;
		}

		/// <summary>
		/// Constructs a WatchLocationEventArgs object.
		/// </summary>
		/// <param name="oWatchLocation">The WatchLocation for this method.</param>
		/// <param name="WatchType">Type of the WatchLocation.</param>
		/// <param name="WatchLocationEventType">Type of this Event.</param>
		/// <param name="IsPermanentDeletion"><see langword="true"/>if the deleted or excluded WatchLocation is to permanently deleted from the WatchLocations, <see langword="false"/> if the deleted WatchLocation is to be kept shallow.</param>
		public WatchLocationEventArgs(WatchLocation oWatchLocation, enWatchType WatchType, enWatchLocationEventType WatchLocationEventType, bool IsPermanentDeletion)
		{
			// Same as the single-location constructor, but the caller decides whether a deleted or
			// excluded location is dropped completely or kept shallow.
			WatchLocations wlcs=new WatchLocations();
			wlcs.Add(oWatchLocation);
			_WatchLocations = wlcs;
			_WatchType = WatchType;
			_WatchLocationEventType = WatchLocationEventType;
			_IsPermanentDeletion = IsPermanentDeletion;
		}

		/// <summary>
		/// Constructs a WatchLocationEventArgs object.
		/// </summary>
		/// <param name="oWatchLocations">WatchLocation Collection</param>
		/// <param name="WatchType">Type of the WatchLocation.</param>
		/// <param name="WatchLocationEventType">Type of this Event.</param>
		/// <param name="IsPermanentDeletion"><see langword="true"/>if the deleted or excluded WatchLocation is to permanently deleted from the WatchLocations, <see langword="false"/> if the deleted WatchLocation is to be kept shallow.</param>
		public WatchLocationEventArgs(WatchLocations oWatchLocations, enWatchType WatchType, enWatchLocationEventType WatchLocationEventType, bool IsPermanentDeletion)
		{
			// The caller's collection is stored as it is; an empty or null collection is not
			// rejected here.
			_WatchLocations = oWatchLocations;
			_WatchType = WatchType;
			_WatchLocationEventType = WatchLocationEventType;
			_IsPermanentDeletion = IsPermanentDeletion;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="WatchLocations"/> for this event.
		/// </summary>
		public WatchLocations WatchLocations
		{
			get
			{
				return _WatchLocations;
			}
		}

		/// <summary>
		/// Gets the type of this <see cref="WatchLocation"/>. 
		/// </summary>
		public enWatchType WatchType
		{
			get
			{
				return _WatchType;
			}
		}

		/// <summary>
		/// Gets the type of this event.
		/// </summary>
		public enWatchLocationEventType WatchLocationEventType
		{
			get
			{
				return _WatchLocationEventType;
			}
		}

		/// <summary>
		/// Returns <see langword="true"/>if the deleted or excluded WatchLocation is to permanently deleted from the WatchLocations, <see langword="false"/> if the deleted WatchLocation is to be kept shallow.
		/// </summary>
		public bool IsPermanentDeletion
		{
			get
			{
				return _IsPermanentDeletion;
			}
		}
		#endregion

	}
}
