using System;
using System.IO;
using System.ComponentModel;
using System.Security.AccessControl;
using System.Security.Principal;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Tells whether an identity holds the read and/or write rights on a file or folder. On Windows
	/// the path's access rules for the identity's user and groups answer; elsewhere the file system
	/// applies its own rules, so the path is read (and, for write, a probe file is made in a folder).
	/// </summary>
	public class AccessRightsHelper
	{
		/// <summary>
		/// With bThrowOnFailure a missing right throws Win32Exception (access denied) instead of
		/// returning false. A path that does not exist throws.
		/// </summary>
		public static bool HasRights(string strPath, WindowsIdentity objIdentity, Win32Interop.RIGHTS eRights, bool bThrowOnFailure)
		{
			bool bHasRights;
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				bHasRights = HasAccessRules(strPath, objIdentity, eRights);
			else
				bHasRights = CanAccess(strPath, eRights);
			if (!bHasRights && bThrowOnFailure)
				throw new Win32Exception(5);
			return bHasRights;
		}

		private static bool HasAccessRules(string strPath, WindowsIdentity objIdentity, Win32Interop.RIGHTS eRights)
		{
			FileSystemSecurity objSecurity;
			if (Directory.Exists(strPath))
				objSecurity = Directory.GetAccessControl(strPath);
			else
				objSecurity = File.GetAccessControl(strPath);
			FileSystemRights eWanted = 0, eAllowed = 0, eDenied = 0;
			if ((eRights & Win32Interop.RIGHTS.GENERIC_READ) != 0)
				eWanted |= FileSystemRights.Read;
			if ((eRights & Win32Interop.RIGHTS.GENERIC_WRITE) != 0)
				eWanted |= FileSystemRights.Write;
			foreach (FileSystemAccessRule objRule in objSecurity.GetAccessRules(true, true, typeof(SecurityIdentifier)))
			{
				if (!objRule.IdentityReference.Equals(objIdentity.User) && !objIdentity.Groups.Contains(objRule.IdentityReference))
					continue;
				if (objRule.AccessControlType == AccessControlType.Deny)
					eDenied |= objRule.FileSystemRights;
				else
					eAllowed |= objRule.FileSystemRights;
			}
			return (eAllowed & ~eDenied & eWanted) == eWanted;
		}

		private static bool CanAccess(string strPath, Win32Interop.RIGHTS eRights)
		{
			bool bIsFolder = Directory.Exists(strPath);
			try
			{
				if ((eRights & Win32Interop.RIGHTS.GENERIC_READ) != 0)
				{
					if (bIsFolder)
						Directory.GetFileSystemEntries(strPath);
					else
						File.OpenRead(strPath).Close();
				}
				if ((eRights & Win32Interop.RIGHTS.GENERIC_WRITE) != 0)
				{
					if (bIsFolder)
					{
						string strProbe = Path.Combine(strPath, Guid.NewGuid().ToString());
						File.Create(strProbe).Close();
						File.Delete(strProbe);
					}
					else
					{
						new FileStream(strPath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite).Close();
					}
				}
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			return true;
		}
	}
}
