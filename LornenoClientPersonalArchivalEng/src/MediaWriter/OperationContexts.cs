using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Lorneno.Client.PersonalArchivalEngine.Base;
using PrimoSoftware.HpCde;

using Lorneno.Common;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
	/// <summary>
	/// Settings for one CD operation. The fields are public and never validated here.
	/// </summary>
	internal class CDOperationContext
	{
		public bool					bErasing;
		public bool					bQuick;
		public bool					bSimulate;
		public bool					bEject;
		public bool					bRaw;
		public bool					bCloseDisk;
		public bool					bCacheSmallFiles;
		/// <summary>
		/// A stop flag that the operation reads while it runs.
		/// </summary>
		public bool					bStopRequest;
		public int					nMode;
		public Operations				operation;
		public int					nSpeed;
		public int					nSmallFileSize;
		public int					nSmallFilesCacheLimit;
		public string				strImageFile;
		public string				strVolumeName;
		public string				strRootDir;
		public bool					bLoadLastTrack;
		public ISORestrictions		iso;
		public JolietRestrictions	joliet;
		public PrimoSoftware.HpCde.ImageType			imageType;
		public bool					bCdRomXa;
		public bool					bBootable;
		public PrimoSoftware.HpCde.BootEmulation		nBootEmulation;
		public short				nBootLoadSegment;
		public short				nBootSectorCount;
		public string				sBootImageFile;
		public bool					bAddVersionToIsoNames;
		public bool					bSortByFileName;

		/// <summary>
		/// Strings are left null. iso and joliet are always created, so they are never null after
		/// construction.
		/// </summary>
		public CDOperationContext()
		{
			nMode = 0;
			bLoadLastTrack = false;
			bCacheSmallFiles = false;
			nSmallFilesCacheLimit = 0;
			nSmallFileSize = 0;
			this.operation = Operations.Invalid;
			this.iso = new ISORestrictions();
			this.joliet = new JolietRestrictions();
			nBootLoadSegment = 0;
			// The one non-zero default: a boot image spans one sector unless set otherwise.
			nBootSectorCount = 1;
			bAddVersionToIsoNames = false;
			bSortByFileName = false;
		}
	}

	/// <summary>
	/// Settings for one DVD operation. Fields not set below keep their type defaults.
	/// </summary>
	internal class DVDOperationContext
	{
		public Operations				operation;
		public bool					bQuickErase;
		public bool					bQuickFormat;
		public bool					bSimulate;
		public bool					bEject;
		public int					nMode;
		public bool					bCloseDisk;
		public int					nSpeed;
		public bool					bCacheSmallFiles;
		public int					nSmallFileSize;
		public int					nSmallFilesCacheLimit;
		public PrimoSoftware.HpCde.ImageType			imageType;
		public string				strImageFile;
		public string				strVolumeName;
		public string				strRootDir;
		public bool					bLoadLastTrack;
		public bool					bStopRequest;

		public bool					bEraseMedia;

		public DVDOperationContext()
		{
			nMode = 0;
			bLoadLastTrack = false;
			bCacheSmallFiles = false;
			nSmallFilesCacheLimit = 0;
			nSmallFileSize = 0;
			this.operation = Operations.Invalid;
		}
	}

	/// <summary>
	/// Every option is off or zero by default.
	/// </summary>
	internal class ISORestrictions
	{
		public int nLimits;
		public bool bTreeDepth;
		public bool bTraslateNames;

		public ISORestrictions()
		{
            bTraslateNames = false;
			bTreeDepth = false;
			nLimits = 0;
		}
	}

	internal class JolietRestrictions
	{
		public int nLimits;
		
		public JolietRestrictions()
		{
			nLimits = 0;
		}
	}

	/// <summary>
	/// status starts null and nActualWriteSpeed starts at 0.
	/// </summary>
	internal class ShowProgressArgs :EventArgs
	{
		public bool bStopRequest;
		public bool bDone;
		public string status;
		public int progressPos;
		public int bufferPos;
		public int nActualWriteSpeed;
		public ShowProgressArgs()
		{
			bStopRequest = false;
			bDone = false;
			progressPos = 0;
			bufferPos=0;
		}
	}

	public class Kernel32
	{
		/// <summary>
		/// Same value as FormatMessageFlags.FORMAT_MESSAGE_FROM_SYSTEM; it is declared as an int
		/// for passing as lFlags.
		/// </summary>
		public const int FORMAT_MESSAGE_FROM_SYSTEM = 0x1000;
		public enum FormatMessageFlags
		{
			FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100 ,
			FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200,
			FORMAT_MESSAGE_FROM_STRING = 0x00000400,
			FORMAT_MESSAGE_FROM_HMODULE = 0x00000800,
			FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000,
			FORMAT_MESSAGE_ARGUMENT_ARRAY = 0x00002000
		}
		/// <summary>
		/// Returns the length of the short path. When the buffer is too small, it returns the size
		/// it needs and leaves the buffer unfilled.
		/// </summary>
		[DllImport("kernel32.dll",CharSet=CharSet.Auto)]
		public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path,[MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,int shortPathLength);
		/// <summary>
		/// No CharSet is given, so the StringBuilder is marshalled as ANSI.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern int FormatMessage(int lFlags, IntPtr lSource, int lMessageId, int lLanguageId, StringBuilder sBuffer, int lSize, IntPtr lArguments);

	}
}
