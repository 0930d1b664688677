/*
 * Static helpers that look up named strings in the assembly's embedded resource table and report a
 * drive's free bytes, returning -1 if the query throws.
 */
using System;

namespace Lorneno.Client.BusinessObjects
{
	public class ReferencePoolHelper
	{
		#region Methods
		private static System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("Lorneno.Client.BusinessObjects.Resource",System.Reflection.Assembly.GetExecutingAssembly());
		public static String GetString(String strName)
		{
			return resourceManager.GetString(strName);
		}
  
		#endregion
		public static double GetFreeDiskSpace(string sDriveLeter)
		{
			long lFreeBytesAvailable = 0;
			// A trailing separator is dropped, so "C:\" becomes "C:"; this check runs outside the
			// try and expects a non-empty string.
			if (sDriveLeter[sDriveLeter.Length-1] == System.IO.Path.DirectorySeparatorChar)
				sDriveLeter = sDriveLeter.Remove(sDriveLeter.Length-1, 1);

			try
			{
				long lTotalBytes = 0;
				long lTotalFreeBytes = 0;
				Lorneno.Common.DriveManagement.GetDiskFreeSpaceEx(sDriveLeter, out lFreeBytesAvailable, out lTotalBytes, out lTotalFreeBytes);
			}
			catch(Exception exception)
			{
				Lorneno.Common.ExceptionPublisher.Publish(exception);
				// -1 tells callers the query failed.
				return -1;
			}
			return lFreeBytesAvailable;
		}
	}
}
