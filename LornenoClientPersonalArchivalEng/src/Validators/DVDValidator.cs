/*
 * Finds writer drives that can write DVDs through the HpCde engine and checks the disc in the
 * drive chosen by a destination path. The constructor initializes the engine, enumerates devices
 * and records the collection index of each DVD-capable one. Initialize matches the path's first
 * character to a drive letter and stores that drive's position in the list, which
 * GetAvailableSpace and GetMediaType then use, so Initialize must be called first. Each method
 * that reads a Device fetches it from the collection by index and disposes it afterwards. Dispose
 * releases the collection and shuts the engine down.
 */
using System;
using PrimoSoftware.HpCde;
using Lorneno.Client.PersonalArchivalEngine.Base;
using System.Collections;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.Validators
{
	/// <summary>
	/// This class will encapsulate the mechanism to validate a DVD
	/// </summary>
	public class DVDValidator : IMediaValidator
	{
		#region Private Variables
		private Engine engine;
		private char _driveLetter;
		private DeviceCollection deviceEnumerator = null;
		/// <summary>
		/// Position within deviceIndices, not an index into the collection. It starts at 0 and is
		/// set by Initialize or IsMediaPresent.
		/// </summary>
		private int nDevice=0;
		private ArrayList deviceNames=null;
		/// <summary>
		/// Maps list positions to indices in deviceEnumerator for the drives whose DVDWritePossible
		/// is true.
		/// </summary>
		private ArrayList deviceIndices=null;
		private string strDestPath;
		#endregion
		public DVDValidator()
		{
			strDestPath = string.Empty;
			deviceNames=new ArrayList();
			deviceIndices=new ArrayList();
			engine=HpCde.CreateEngine();
			engine.SetLicenseInfo("ExampleOwner", "ExampleOwner", "XXXXX-XXXXX-XXXXX-XXXXX");	
			if(engine == null)
			{
				System.Console.WriteLine("Engine is null");
			}
			// if the engine fails to intialize with class 1 then try to
			// Initialize with class 2.
			if(!engine.Initialize(false) && !engine.Initialize(true))
			{
				throw new MediaValidatorException("Unable to initialize CD writing engine.");
			}
						
			deviceEnumerator = engine.GetDevices();
			// if no CD writing devices available are found
			if(deviceEnumerator.Count == 0)
			{
				throw new MediaValidatorException("No devices available.");
			}

			// collect every available DVD writing device
			// and keep its index
					
			for(int i=0;i<deviceEnumerator.Count;i++)
			{
				Device device = deviceEnumerator[i];
				// Only DVD writers are kept; a drive that writes CDs alone is left out.
				if(device.DVDWritePossible)
				{
					string strText=string.Format("({0}:) {1}", device.DriveLetter, device.Description);
					deviceNames.Add(strText);
					deviceIndices.Add(i);
				}
				// Each Device is disposed after its properties are read; later methods fetch it
				// again by index.
				try
				{
					device.Dispose();
				}
				catch
				{
					// Nothing to do , in disposal code
				}
			}		
		}

		public bool IsMediaPresent(string sDestionationPath)
		{
			int i=0;
			// Only the first character of the path is compared, as a char, with the device's drive
			// letter. No empty-list check is made here, so with no DVD writers the method returns
			// false.
			_driveLetter=sDestionationPath[0];

			for(;i<deviceIndices.Count;i++)
			{
			
				Device device = deviceEnumerator[(int)deviceIndices[i]];	

				try
				{
					if(device.DriveLetter == _driveLetter)
					{
						// verify the media is i the tray
						_driveLetter = device.DriveLetter;
						nDevice = i;
						
						// Media counts as present if it is blank or reports a nonzero capacity.
						return device.MediaIsBlank || device.MediaCapacity > 0;
					}
				}
				finally
				{
							
					try
					{
						device.Dispose();
					}
					catch
					{
						// Nothing to do , in disposal code
					}
				}
			
			}
			return false;
		}


		public long GetAvailableSpace()
		{
			// Initialize sets strDestPath before searching for the drive, so this check passes
			// even when no letter matched, and nDevice then keeps its earlier value.
			if(strDestPath.Length == 0)
			{
				throw new MediaValidatorException(
					"Must Call Initialize before Calling GetAvailable Space");

			}

			Device device = (Device)deviceEnumerator[(int)deviceIndices[nDevice]];
			bool bIsMediaEraseBlank = device.MediaIsBlank ;	
			bool bIsMediaEditable = device.MediaIsReWritable;
			bool bStatus ;
			long lnCurrentSpace;
			long lnPossibleSpace;
			// DVD media has 78,643,200 bytes subtracted from its figures, other media 20,971,520.
			// For example, 100,000 free blocks on a DVD give 204,800,000 minus 78,643,200 =
			// 126,156,800 bytes.
			if(device.MediaIsDVD)
			{
				lnCurrentSpace = ((long)device.MediaFreeSpace * 2048L) -78643200;
				lnPossibleSpace = ((long)device.MediaCapacity * 2048L) - 78643200;
			}
			else
			{
				lnCurrentSpace = ((long)device.MediaFreeSpace * 2048L) - 20971520;
				lnPossibleSpace = ((long)device.MediaCapacity * 2048L) - 20971520;
			}
			bStatus = (lnCurrentSpace> 0) ? true:false ;

			// A disc with no space that cannot be rewritten is ejected before
			// MediaNotFoundException is thrown below.
			if(!bStatus && !bIsMediaEditable)
			{
				device.Eject(true);
			}
			try
			{
				device.Dispose();
			}
			catch
			{
				// Nothing to do , in disposal code
			}

			// Rewritable media is accepted only when blank. Otherwise MediaEraseException carries
			// both the space after erasing and the space available now.
			if(bIsMediaEditable)
			{
				// If no data is available
				if(bIsMediaEraseBlank)
				{
					return lnCurrentSpace;
				}
				throw new MediaEraseException(lnPossibleSpace,lnCurrentSpace);
			}
			else
			{
				if(bStatus)
				{
					return lnCurrentSpace;
				}
				throw new MediaNotFoundException("Insert a new media into DVDROM device");
			}
		}
		#region IMediaValidator Members
		public bool Initialize(string destPath)
		{
			int i = 0;

			// Fails at once when the constructor found no DVD writer.
			if(deviceIndices.Count <= 0)
			{
				throw new MediaValidatorException("Unable to open any CD writer device.");
			}

			strDestPath = destPath;
                    
			_driveLetter = destPath[0];
                    
			for(; i < deviceIndices.Count; i++)
			{
			
				Device device = deviceEnumerator[(int)deviceIndices[i]];	
			
				try
				{
					if(device.DriveLetter == _driveLetter)
					{
						// verify the media is i the tray
						_driveLetter = device.DriveLetter;
						nDevice = i;
                        
						return true;
					}
				}
				finally
				{
							
					try
					{
						device.Dispose();
					}
					catch
					{
						// Nothing to do , in disposal code
					}
				}			
			}
			return false;
		}

		public Lorneno.Client.PersonalArchivalEngine.Base.ArchivalMedia[] GetWritableMedia()
		{
			ArchivalMedia[] media = new ArchivalMedia[deviceIndices.Count];
			for(int i = 0; i < deviceIndices.Count; i++)
			{
				Device device = deviceEnumerator[(int)deviceIndices[i]];

				media[i] = new ArchivalMedia();
				// Paths take the form drive letter, colon, backslash, such as E:\.
				media[i].MediaPath = device.DriveLetter.ToString() + ":" + @"\";
				media[i].ArchivalMediaType = Lorneno.Client.PersonalArchivalEngine.Base.MediaType.DVD;
				try
				{
					device.Dispose();
				}
				catch
				{
				}
			}

			return media;
		}

		public MediaType GetMediaType()
		{
			if(strDestPath.Length == 0)
			{
				throw new MediaValidatorException(
					"Must Call Initialize before Caliing GetMediaType");

			}

			MediaType mediaType;
			Device device = (Device)deviceEnumerator[(int)deviceIndices[nDevice]];
			
			// The type follows the inserted disc, so a CD in a DVD writer reports CDROM.
			if(device.MediaIsDVD)
			{
				mediaType = Lorneno.Client.PersonalArchivalEngine.Base.MediaType.DVD;
			}					
			else
			{
				mediaType = Lorneno.Client.PersonalArchivalEngine.Base.MediaType.CDROM;
			}
			try
			{
				device.Dispose();
			}
			catch
			{
			}
			
			return mediaType;
		}
		#endregion
		#region IDisposable Members

		public void Dispose()
		{
			if(deviceEnumerator != null)
			{
				// The collection is released before the engine is shut down. Both fields are
				// nulled, so a second Dispose does nothing.
				deviceEnumerator.Dispose();
				deviceEnumerator = null;
			}
			if(engine != null)
			{
				engine.Shutdown();
				engine.Dispose();
				engine = null;
			}
		}

		#endregion

	}
}
