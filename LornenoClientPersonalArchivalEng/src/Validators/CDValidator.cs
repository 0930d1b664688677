using System;
using PrimoSoftware.HpCde;
using Lorneno.Client.PersonalArchivalEngine.Base;
using System.Collections;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.Validators
{
	/// <summary>
	/// This class will encapsulate the mechanism to validate a CD
	/// </summary>
	public class CDValidator : IMediaValidator
	{
		#region Private Variables
		private PrimoSoftware.HpCde.Engine engine;
		private char _driveLetter;
		private DeviceCollection deviceEnumerator = null;
		private int nDevice=0;

		private ArrayList deviceNames=null;
		private ArrayList deviceIndices=null;
		private string strDestPath;
		#endregion
		
		public CDValidator()
		{
			strDestPath = string.Empty;
			deviceNames=new ArrayList();
			deviceIndices=new ArrayList();
			engine = HpCde.CreateEngine();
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
				throw new MediaValidatorException("No CDWriting devices available.");
			}

			// collect every available CD writing device
			// and keep its index
					
			for(int i=0;i<deviceEnumerator.Count;i++)
			{
				Device device = deviceEnumerator[i];
				// Keeps only writers that cannot write DVDs, so a DVD writer is never listed as a
				// CD device.
				if(device.WritePossible && !device.DVDWritePossible )
				{
					string strText=string.Format("({0}:) {1}", device.DriveLetter, device.Description);
					deviceNames.Add(strText);
					// Stores the index into the engine's collection, so deviceIndices and nDevice
					// point into deviceEnumerator.
					deviceIndices.Add(i);
				}
				try
				{
					device.Dispose();
				}
				catch{} // nothing to do, since this is a release object call


			}
				
		}

		public bool IsMediaPresent(string sDestionationPath)
		{
			int i=0;
			if(deviceIndices.Count == 0)
			{
				throw new MediaValidatorException("Currently No CDWriting device exists");
			}

			// Only the first character is used as the drive letter; an empty path throws
			// IndexOutOfRangeException.
			_driveLetter=sDestionationPath[0];

			for(; i<deviceIndices.Count;i++)
			{
			
				Device device=(Device)deviceEnumerator[(int)deviceIndices[i]];	

				try
				{
					if(device.DriveLetter == _driveLetter)
					{
						// verify the media is i the tray
						_driveLetter = device.DriveLetter;
						// nDevice indexes deviceIndices, not the device collection directly.
						nDevice = i;
					                    
						// Returns false when no listed writer has a matching drive letter.
						return device.MediaIsBlank || device.MediaCapacity > 0;
					}
				}
				finally
				{
							
					try
					{
						device.Dispose();
					}
					catch{} // nothing to be done, since this is teh last statement in teh
					// finally clause
				}
			
			}

			return false;
		}

		public long GetAvailableSpace()
		{
			// strDestPath is empty until Initialize is called; this guard enforces that order.
			if(strDestPath.Length == 0)
			{
				throw new MediaValidatorException(
					"Must Call Initialize before Calling GetAvailable Space");

			}
            
			Device device=(Device)deviceEnumerator[(int)deviceIndices[nDevice]];
			bool bIsMediaEraseBlank,bIsMediaEditable;
			long lnCurrentStace,lnPossibleSpace;
			try
			{
				bIsMediaEraseBlank = device.MediaIsBlank;
				bIsMediaEditable = device.MediaIsReWritable;
				// Capacity is in 2048-byte sectors less a 20 MB reserve, for example 10000 sectors
				// gives 20480000 - 20971520, which is negative.
				lnCurrentStace = ((long)device.MediaFreeSpace * 2048L) - 20971520;
				lnPossibleSpace = ((long)device.MediaCapacity * 2048L) - 20971520;
				// A write-once disc with no usable space is ejected so the user can insert a new
				// one.
				if(lnCurrentStace <= 0 && !bIsMediaEditable)
				{
					device.Eject(true);
				}
			}
			finally
			{
				try
				{
					device.Dispose();
				}
				catch{} // nothing to dispose since in finally block
			}	

			// A rewritable disc that is not blank throws MediaEraseException carrying its size
			// after erasing, so the caller can offer to erase.
			if(bIsMediaEditable)
			{
				// If no data is available
				if(bIsMediaEraseBlank)
				{
					return lnCurrentStace;
				}
				throw new MediaEraseException(lnPossibleSpace,lnCurrentStace);
			}
			else
			{
				if(lnCurrentStace > 0)
				{
					return lnCurrentStace;
				}
				throw new MediaNotFoundException("Insert a new media into CDROM device");
			}
		}

		#region IMediaValidator Members
		/// <summary>
		/// Selects the CD writing device whose drive letter matches the destination path
		/// </summary>
		/// <param name="destPath"></param>
		/// <returns></returns>
		/// <exception cref="Lorneno.Client.PersonalArchivalEngine.Base.MediaValidatorException">
		/// Thrown when no CD writing device exists
		/// </exception>
		public bool Initialize(string destPath)
		{
			int i = 0;
			if(deviceIndices.Count == 0)
			{
				throw new MediaValidatorException("Currently No CDWriting device exists");
			}

			strDestPath = destPath;
			// Stores the path so GetAvailableSpace and GetMediaType can tell that Initialize was
			// called, even when no drive matches.
			_driveLetter= destPath[0];
                    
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
					catch{} // nothing to be done, since this is last statement in fianlly new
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
				// Builds a root path such as "E:\" from the drive letter.
				media[i].MediaPath = device.DriveLetter.ToString() + ":" + @"\";
				media[i].ArchivalMediaType = Lorneno.Client.PersonalArchivalEngine.Base.MediaType.CDROM;
				try
				{
					device.Dispose();
				}
				catch{} // nothing to do, since this is a release object call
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

			
			// Always CDROM, since this validator lists only writers without DVD support.
			MediaType mediaType = Lorneno.Client.PersonalArchivalEngine.Base.MediaType.CDROM;

			return mediaType;
		}


		#endregion
		#region IDisposable Members

		public void Dispose()
		{
			// Releases the device collection before shutting down the engine that created it.
			if(deviceEnumerator != null)
			{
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
