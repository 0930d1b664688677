using System;
using System.IO;
using System.Runtime.InteropServices;

using Lorneno.Common;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for FileHelper.
	/// </summary>
	public class FileHelper
	{
		
		#region Constants...
		private const string ERR_INDEXFILESERIALIZE = "20";
		#endregion

		#region Win32 CopyFile API Functions and Variables...
		private bool _ShouldStopCopying = false;

		private bool ShouldStopCopying
		{
			get{return _ShouldStopCopying;}
			set {_ShouldStopCopying = value;}
		}

		#endregion

		public static event ProgressHandler onChunkCopied;

		[DllImport("kernel32.dll",CharSet=CharSet.Auto)]
		public static extern bool CloseHandle(IntPtr handle);
  

        public void CopyNetworkFile(string sSourceFilePath, string sDestinationFilePath)
        {
            DeleteFile(sDestinationFilePath);
            FileStream fsSource = null;
            FileStream fsTarget = null;
            IntPtr intptr = IntPtr.Zero;
            try
            {
                // Open the source file to read bytes and open/create the targetfile for writing the bytes
                fsSource = new FileStream(sSourceFilePath, FileMode.Open, FileAccess.Read);
                fsTarget = new FileStream(sDestinationFilePath, FileMode.Create, FileAccess.Write);
                intptr = fsTarget.Handle;

                FileInfo fiSourceFile = new FileInfo(sSourceFilePath);
                while (fsSource.Position < fsSource.Length)
                {
                    Byte[] DataBuffer = new Byte[40960];

                    int lnNumofbytes = 0;
                    // Read the byte from source file

                    lnNumofbytes = fsSource.Read(DataBuffer, 0, DataBuffer.Length);

                    //Write sthe byte to the archival file	
                    fsTarget.Write(DataBuffer, 0, lnNumofbytes);

                    if (onChunkCopied != null)
                    {
                        onChunkCopied(this, new CopyProgress(fsSource.Length, fsSource.Position));
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                if (fsSource != null)
                {
                    fsSource.Flush();
                    fsSource.Close();
                    fsSource = null;
                }
                if (fsTarget != null)
                {
                    try
                    {
                        fsTarget.Flush();
                        fsTarget.Close();
                    }
                    catch (IOException e)
                    {
                        if (IsDiskFullException(e))
                        {
                            CloseHandle(intptr);
                            GC.SuppressFinalize(fsTarget);
                            intptr = IntPtr.Zero;
                        }
                        throw;
                    }
                    fsTarget = null;
                }
            }
        }

		public void StopCopying()
		{
			this._ShouldStopCopying = true;
		}

		public static IndexFile DeserializeIndexFile(string sSourcePath)
		{
			try
			{
                return (IndexFile) Lorneno.Common.BinarySerializationHelper.Deserialize(sSourcePath);
			}
			catch(Exception ex)
			{
                ExceptionPublisher.Publish(ex);
                throw new IndexFileReadException("Error occured while deserailizing the indexFile.", ERR_INDEXFILESERIALIZE, ex);
			}
		}

		public static string GetVolumeLetter(string sPath)
		{
			string sTemp = sPath;
			string[] sVolume = sTemp.Split(Path.VolumeSeparatorChar);
			if(sVolume!=null&&sVolume.Length > 0)
				return sVolume[0].ToString()+Path.VolumeSeparatorChar+Path.DirectorySeparatorChar;
			return string.Empty;
		}

		public static void ChangeFileAttributesToWritable(string filePath)
		{
			ArgumentValidation.CheckForNullReference(filePath, "filePath");

			if( File.Exists(filePath) == false)
			{
				return ;
			}

			FileAttributes existingAttr = File.GetAttributes(filePath);

			FileAttributes resultAttr = existingAttr | FileAttributes.ReadOnly;
			if(resultAttr == existingAttr)
			{
				existingAttr = existingAttr ^ FileAttributes.ReadOnly;
				File.SetAttributes(filePath, existingAttr);
			}
		}

	
		public static void DeleteFile(string sFilePath)
		{
			try
			{
				File.Delete(sFilePath);
			}
			catch{}
		}

        public const string DiskFullIoExceptionMessages = "There is not enough space on the disk.\r\n";
        private bool IsDiskFullException(IOException ex)
        {
            if (ex.Message.Equals(DiskFullIoExceptionMessages))
                return true;
            return false;
        }

	}
	
    public class CopyProgress
    {
        private long _lnTotalBytes;
        private long _lnReadBytes;

        public CopyProgress(long lnTotalBytes, long lnReadBytes)
        {

            _lnTotalBytes = lnTotalBytes;
            _lnReadBytes = lnReadBytes;
        }

        public long TotalBytes
        {
            get { return _lnTotalBytes; }
        }
        public long ReadBytes
        {
            get { return _lnReadBytes; }
        }


	}
}
