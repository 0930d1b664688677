using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{

	#region Old Source
	/// <summary>
	/// Summary description for _DeviceVolumeMonitor.
	/// </summary>
	internal class _DeviceVolumeMonitor : NativeWindow
	{

		/// <summary>
		/// Windows message sent when a device or volume is added or removed.
		/// </summary>
		private const int WM_DEVICECHANGE = 0x0219; //537
		private MediaWatcher fMonitor;

		
		/// <summary>
		/// Its layout must match the Win32 DEV_BROADCAST_HDR structure field for field, because it
		/// is filled by Marshal.PtrToStructure.
		/// </summary>
		public struct BroadcastHeader
		{
			public int Size;
			public DeviceType Type;
			private int Reserved;
		}
		
		/// <summary>
		/// Its layout must match DEV_BROADCAST_VOLUME; the first three fields repeat the header, so
		/// the same pointer can be read as either structure.
		/// </summary>
		public struct Volume
		{
			public int Size;
			public DeviceType Type;
			private int Reserved;
			/// <summary>
			/// Bit mask of drive letters: bit 0 is A, bit 2 is C, so a value of 4 means C.
			/// </summary>
			public int Mask;
			public int Flags;
		}

		public enum DeviceEvent
		{
			Arrival        = 0x8000, //32768
			QueryRemove    = 0x8001, //32769
			QueryRemoveFailed= 0x8002,  //32770 
			RemovePending   = 0x8003, //32771
			RemoveComplete  = 0x8004, //32772
			Specific        = 0x8005, //32773
			Custom          = 0x8006, //32774
		}


		public enum DeviceType
		{
			OEM		  = 0x00000000,
			DeviceNode = 0x00000001, 
			Volume	   = 0x00000002, 
			Port	   = 0x00000003, 
			Net		   = 0x00000004, 
		}

		public enum VolumeFlags
		{
			/// <summary>
			/// Media is set when the event concerns media in a drive, such as a disc being
			/// inserted, rather than the drive itself.
			/// </summary>
			Media	= 0x01,
			Net		= 0x02,
		}


        public _DeviceVolumeMonitor(MediaWatcher aMonitor)
		{
			fMonitor = aMonitor;
		}

		/// <summary>
		/// The base handler runs first, so normal window processing continues even when the monitor
		/// is disabled.
		/// </summary>
		protected override void WndProc(ref Message aMessage)
		{
			base.WndProc (ref aMessage);
			if (aMessage.Msg == WM_DEVICECHANGE && fMonitor.Enabled)
			{
				DeviceEvent MetricName = (DeviceEvent) aMessage.WParam.ToInt32();

				//LParam = IntPtr to DEV_BROADCAST_HDR of type DEVICE_BROADCAST
				//If Type is VOLUME, then structure  will be DEV_BROADCAST_VOLUME
				if ((MetricName == DeviceEvent.Arrival) || (MetricName == DeviceEvent.RemoveComplete))
				{
					BroadcastHeader LBroadcastHeader = (BroadcastHeader) 
						Marshal.PtrToStructure(aMessage.LParam, typeof(BroadcastHeader));
					// Volume fields are read only when the header type is Volume.
					if (LBroadcastHeader.Type == DeviceType.Volume)
					{
						Volume LVolume = (Volume) 
							Marshal.PtrToStructure(aMessage.LParam, typeof(Volume));
						//Mask is in fact the Drive Unit number
						fMonitor.TriggerEvents(MetricName == DeviceEvent.Arrival, LVolume.Mask);
					}
				}
			}
		}

	}
	#endregion
}
