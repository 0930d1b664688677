using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;
using System.IO;

namespace Lorneno.Common
{
    /// <summary>
    /// Wraps kernel32 drive queries to list the local drives the client accepts and to report each
    /// drive's type and volume name. Floppy drives are always treated as unsupported.
    /// </summary>
    public class DriveManagement
    {
        /// <summary>
        /// These values match the codes that GetDriveTypeW returns, so each constant is compared
        /// directly against its result.
        /// </summary>
        private const int Unknown = 0;
        private const int NoRootDrive = 1;
        private const int Removable = 2;
        private const int LocalDisk = 3;
        private const int Network = 4;
        private const int CD = 5;
        private const int RAMDrive = 6;

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int GetDriveTypeW(string nDrive);

        /// <summary>
        /// kernel32 exists only on Windows. Elsewhere System.IO.DriveInfo answers for the drive (or
        /// mount point) that holds the path, and an empty root stands for "/".
        /// </summary>
        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        private static DriveInfo GetDriveInfo(string strPath)
        {
            return new DriveInfo(strPath.Length == 0 ? Path.DirectorySeparatorChar.ToString() : strPath);
        }

        private static int GetDriveTypeCode(string nDrive)
        {
            if (IsWindows)
                return GetDriveTypeW(nDrive);
            switch (GetDriveInfo(nDrive).DriveType)
            {
                case System.IO.DriveType.Removable: return Removable;
                case System.IO.DriveType.Fixed: return LocalDisk;
                case System.IO.DriveType.Network: return Network;
                case System.IO.DriveType.CDRom: return CD;
                case System.IO.DriveType.Ram: return RAMDrive;
                case System.IO.DriveType.NoRootDirectory: return NoRootDrive;
            }
            return Unknown;
        }

        [DllImport("kernel32.dll")]
        private static extern Int64 GetVolumeInformation(string PathName, StringBuilder VolumeNameBuffer,
            UInt32 VolumeNameSize, ref UInt32 VolumeSerialNumber, ref UInt32 MaximumComponentLength,
            ref UInt32 pFileSystemFlags,StringBuilder FileSystemNameBuffer, UInt32 FileSystemNameSize);

        /// <summary>
        /// Maps GetDiskFreeSpaceExW under another name. Its three sizes are 64-bit integers, which
        /// GetDiskFreeSpace hands on as double.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetDiskFreeSpaceExW", CharSet = CharSet.Unicode)]        
        private static extern bool GetDiskFreeSpaceW(String drive,out Int64 freeBytes, out Int64 totalBytes, out Int64 totalFreeBytes);
        
        [DllImport("Kernel32.dll", EntryPoint = "GetDiskFreeSpaceEx")]
        private static extern bool GetDiskFreeSpaceExW(
            string strPath, out Int64 lpFreeBytesAvailable, out Int64 lpTotalNumberOfBytes, out Int64 lpTotalNumberOfFreeBytes);

        public static bool GetDiskFreeSpace(String drive,out double freeBytes, out double totalBytes, out double totalFreeBytes)
        {
            if (IsWindows)
            {
                Int64 lFreeBytes, lTotalBytes, lTotalFreeBytes;
                bool bResult = GetDiskFreeSpaceW(drive, out lFreeBytes, out lTotalBytes, out lTotalFreeBytes);
                freeBytes = lFreeBytes;
                totalBytes = lTotalBytes;
                totalFreeBytes = lTotalFreeBytes;
                return bResult;
            }
            DriveInfo objDrive = GetDriveInfo(drive);
            freeBytes = objDrive.AvailableFreeSpace;
            totalBytes = objDrive.TotalSize;
            totalFreeBytes = objDrive.TotalFreeSpace;
            return true;
        }

        public static bool GetDiskFreeSpaceEx(
            string strPath, out Int64 lpFreeBytesAvailable, out Int64 lpTotalNumberOfBytes, out Int64 lpTotalNumberOfFreeBytes)
        {
            if (IsWindows)
                return GetDiskFreeSpaceExW(strPath, out lpFreeBytesAvailable, out lpTotalNumberOfBytes, out lpTotalNumberOfFreeBytes);
            DriveInfo objDrive = GetDriveInfo(strPath);
            lpFreeBytesAvailable = objDrive.AvailableFreeSpace;
            lpTotalNumberOfBytes = objDrive.TotalSize;
            lpTotalNumberOfFreeBytes = objDrive.TotalFreeSpace;
            return true;
        }

        /// <summary>
        /// Gets all the valid logical drives ( excluding some not supported and floppy drives
        /// </summary>
        /// <returns>Retruns valid logical drivers</returns>
        public static System.Collections.ArrayList GetValidLogicalDrives()
        {
            System.Collections.ArrayList result = new ArrayList();

            // The floppy list is built once here and reused for every drive in the loop.
            System.Collections.ArrayList arrNotSupported = DriveManagement.GetNotSupportedDrives();
            bool boolIsValid;
            string strDrv = null;
            foreach (string drive in Environment.GetLogicalDrives())
            {
                boolIsValid = true;

                //Validate drive	
                strDrv = drive;

                //clear the last '\\' character if present.
                if (strDrv.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    strDrv = strDrv.TrimEnd(System.IO.Path.DirectorySeparatorChar);

                foreach (string strTmpDrv in arrNotSupported)
                {
                    // The comparison ignores case, so "a:" matches "A:".
                    if (strDrv.ToLower() == strTmpDrv.ToLower())
                    {
                        boolIsValid = false;
                        break;
                    }
                }

                // The type query gets the untrimmed root. Only fixed local disks that are not
                // floppies are kept, and the original "C:\" form is added.
                if (boolIsValid && DriveManagement.IsValidDriveType(drive))
                {
                    result.Add(drive);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns whether drive is considered valid - 
        /// Fixed drive...
        /// </summary>
        /// <param name="lDriveLetter">Drive def, like 'c:'</param>
        /// <returns></returns>
        public static bool IsValidDriveType(string lDriveLetter)
        {
            //Get drive type..
            int nType = GetDriveTypeCode(lDriveLetter);

            if (LocalDisk == nType)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets Drive Letter based on specificed drive type
        /// </summary>
        /// <param name="oDriveType">type of drive</param>
        /// <returns>Drive letter of type</returns>
        public static string GetDriveLetter(DriveType oDriveType)
        {
            //Get all drives
            string[] drives = Environment.GetLogicalDrives();

            foreach (string drive in drives)
            {
                // Returns the first drive that reports as a CD drive. The passed type is not
                // checked. The result is empty when no CD drive exists.
                if (DriveManagement.IsValidCDDrive(drive))
                {
                    return drive;
                }
            }
            return string.Empty;			
        }

        /// <summary>
        /// Get the list of all drives with specifed type
        /// </summary>
        /// <param name="oDriveType">Drive type to be included in the list</param>
        /// <returns>Arraylist of Drive letters with specified type.</returns>
        public static System.Collections.ArrayList GetAllDrives(DriveType oDriveType)
        {
            System.Collections.ArrayList result = new ArrayList();

            string[] drives = Environment.GetLogicalDrives();

            // Same floppy filter as GetValidLogicalDrives. The remaining drives are kept only when
            // their mapped type equals the requested one.
            System.Collections.ArrayList arrNotSupported = DriveManagement.GetNotSupportedDrives();
            bool boolIsValid;
            string strDrv = null;
            foreach (string drive in drives)
            {
                boolIsValid = true;

                //Validate drive	
                strDrv = drive;

                //clear the last '\\' character if present.
                if (strDrv.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    strDrv = strDrv.TrimEnd(System.IO.Path.DirectorySeparatorChar);

                foreach (string strTmpDrv in arrNotSupported)
                {
                    if (strDrv.ToLower() == strTmpDrv.ToLower())
                    {
                        boolIsValid = false;
                        break;
                    }
                }

                if (boolIsValid == true)
                {
                    DriveType type = DriveManagement.GetDriveType(drive);
                    if (type == oDriveType)
                    {
                        result.Add(drive);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets drive type of specifed drive
        /// </summary>
        /// <param name="lDriveLetter">Drive letter like c, d...</param>
        /// <returns>The type of drive</returns>

        public static DriveType GetDriveType(string lDriveLetter)
        {
            // The floppy list is rebuilt on every call, so each call enumerates volume devices
            // again.
            System.Collections.ArrayList arrNotSupported = DriveManagement.GetNotSupportedDrives();

            if (lDriveLetter.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                lDriveLetter = lDriveLetter.TrimEnd(System.IO.Path.DirectorySeparatorChar);

            bool boolIsValid = true;
            foreach (string strTmpDrv in arrNotSupported)
            {
                if (lDriveLetter.ToLower() == strTmpDrv.ToLower())
                {
                    boolIsValid = false;
                    break;
                }
            }

            // Any drive on the floppy list reports as FloppyDisk before kernel32 is asked about
            // it.
            if (boolIsValid == false)
            {
                return DriveType.FloppyDisk;
            }
            else
            {
                // Codes 0 (unknown), 1 (no root) and 6 (RAM drive) all fall through to
                // DriveType.Unknown.
                // The type query gets the root with its trailing separator back, as
                // GetDriveTypeW needs it.
                int nType = GetDriveTypeCode(lDriveLetter + System.IO.Path.DirectorySeparatorChar);
                if (Network == nType)
                {
                    return DriveType.Network;
                }
                else if (CD == nType)
                {
                    return DriveType.CD;
                }
                else if (LocalDisk == nType)
                {
                    return DriveType.LocalDisk;
                }
                else if (Removable == nType)
                {
                    return DriveType.Removable;
                }
                return DriveType.Unknown;
            }
        }

        /// <summary>
        /// Returns whether CD is considered valid 
        /// </summary>
        /// <param name="lDriveLetter">Drive def, like 'c:'</param>
        /// <returns></returns>
        public static bool IsValidCDDrive(string lDriveLetter)
        {
            //Get drive type..
            int nType = GetDriveTypeCode(lDriveLetter);
            if (CD == nType)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Verify whether the given drive reports a file system name.
        /// </summary>
        /// <param name="strDriveLetter">drive letter whose file system need to be verified</param>
        /// <returns></returns>
        public static bool HasValidFileSystem(string strDriveLetter)
        {
            if (!IsWindows)
                return GetDriveInfo(strDriveLetter).DriveFormat.Length != 0;
            UInt32 VolSNum = 0, QLen = 0;
            System.Text.StringBuilder sbVolName = new StringBuilder(256);
            UInt32 flags = new UInt32();
            System.Text.StringBuilder sbFileSys = new StringBuilder(256);

            // The caller passes only the letter, such as "C". It is turned into the root "C:\"
            // that GetVolumeInformation expects.
            strDriveLetter = strDriveLetter + ":\\";
            // The return value is ignored. A failed call leaves the buffer empty, which gives the
            // same false result as a volume with no file system name.
            GetVolumeInformation(strDriveLetter, sbVolName,
                (uint)sbVolName.Capacity, ref VolSNum, ref QLen, ref flags,
                sbFileSys, (uint)sbFileSys.Capacity);

            if (sbFileSys.Length == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }        
        /// <summary>
        /// The drive must already be a root path such as "C:\". Returns an empty string when the
        /// volume query fails, and returns the volume label when the call succeeds.
        /// </summary>
        public static string GetDriveName(string drive)
        {
            if (!IsWindows)
                return GetDriveInfo(drive).VolumeLabel;
            //Get volume information..
            System.Text.StringBuilder sbVolName = new StringBuilder(256);
            UInt32 VolSNum = 0, QLen = 0;
            UInt32 flags = new UInt32();
            System.Text.StringBuilder sbFileSys = new StringBuilder(256);
            Int64 lRet = 0;
            lRet = GetVolumeInformation(drive, sbVolName,
                256, ref VolSNum, ref QLen, ref flags,
                sbFileSys, 256);
            if (lRet != 0)
            {
                return sbVolName.ToString();
            }
            return "";

        }

        /// <summary>
        /// Returns list containing entries of unsupported drives.
        /// </summary>
        /// <remarks>
        /// Floppy drives are added to the list.
        /// </remarks>
        public static System.Collections.ArrayList GetNotSupportedDrives()
        {
            // Only volumes flagged as floppy go into the list, stored as their logical drive
            // strings. Those are compared with trimmed roots such as "A:".
            Lorneno.Common.DeviceMgmt.VolumeDeviceClass vdc = new Lorneno.Common.DeviceMgmt.VolumeDeviceClass();
            System.Collections.ArrayList arrNotSuppprted = new ArrayList();

            foreach (Lorneno.Common.DeviceMgmt.Volume myVolume in vdc.Devices)
            {
                if (myVolume.IsFloppy == true)
                {
                    arrNotSuppprted.Add(myVolume.LogicalDrive);
                }
            }
            return arrNotSuppprted;
        }
    }
}
