/*
 * Copies an archival set's files into a local folder and rebuilds the set's directory tree under
 * the destination given to Initialize. Callers set the destination with Initialize and the set
 * with AddLocation, then call BeginWrite. BeginWrite checks the folder, raises OnWritingStared and
 * walks the set recursively, copying each file in 4096-byte chunks. EndWrite clears a flag that
 * every loop checks, so a call during the copy stops it at the next check; the partly written set
 * folder is then deleted and OnWritingCancelled is raised. Media and access failures go through
 * the same cleanup and become MediaNotFoundException or SecurityException.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.Resources;
using System.Security;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
	/// <summary>
	/// This will encapsulate the mechanism to write on HardDisk
	/// </summary>
	public class HardDiskMediaWriter :  IMediaWriter
	{
		#region EventHanlers
		public event System.EventHandler OnWritingStared;
		public event FileWriteErrorHandler OnFileWriteError;
		public event ProgressDelegate OnWritingProgress;
		public event System.EventHandler OnWritingCancelled;
		public event FileWrittenDelegate OnFileWritten;
		public event ProcessStateChangedHandler OnWritingStateChanged;

		#endregion

		#region Private Variables
		private ArchivalSet _objArchivalSet;
		private string _sDestPath;
		/// <summary>
		/// Set true only in the constructor and cleared by EndWrite. It is never reset, so once
		/// this instance is cancelled, any later BeginWrite on it also stops at the first check.
		/// </summary>
		private bool bIsContinue;
		private FileStream strmReader;
		private FileStream strmWriter;
		/// <summary>
		/// Running byte count across all files of the set, used for set-wide progress against the
		/// set's Size. It is not reset between calls.
		/// </summary>
		private long lnBytesWritten;
		/// <summary>
		/// Highest whole percent already reported. It starts at -1, so the first chunk raises
		/// OnWritingProgress even at 0% (for example, progress 0.4 gives (int)0 &gt; -1).
		/// </summary>
		private int iLastProgress;
		private int chunkSize = 4096;

		#endregion 

		#region Constructor
		public HardDiskMediaWriter()
		{
			bIsContinue = true;
			iLastProgress = -1;
		}

		#endregion

		#region IMediaWriter Members
		public void AddLocation(ArchivalSet archivalSet)
		{
			_objArchivalSet = archivalSet;
		}

		public void BeginWrite(object State)
		{
			// The path stored by Initialize is checked again here, because Initialize may have
			// returned false or the disk may have been removed since then.
			if(!Directory.Exists(_sDestPath))
			{
				throw new MediaNotFoundException(
					UserMessages.HardDisk_Disconnected);
			}

			if(OnWritingStared != null)
			{
				OnWritingStared(this,new EventArgs());
			}

			StartWritingArchivalSet();
		}

		public void EndWrite()
		{
			bIsContinue = false;
		}


		///<summary>
		///This will evauluate one by one each of the archival set
		///and call WriteArchivalSetInfo
		///</summary>
		private void StartWritingArchivalSet()
		{
			

			// Catch order matters: DirectoryNotFoundException and PathTooLongException derive from
			// IOException, so they must come before the general IOException handler. Every branch
			// except PathTooLongException removes the set folder before throwing.
			try
			{
				WriteArchivalSetInfo(_sDestPath,_objArchivalSet.ArchivalSetinfo);
			}
			catch(UnauthorizedAccessException ex)
			{
				DeleteDestinationData();
				throw new SecurityException(
					"Could not Find Rights to Write on Destination Location",ex);
			}
			catch(DirectoryNotFoundException ex)
			{
				DeleteDestinationData();
				
				throw new MediaNotFoundException(
					UserMessages.HardDisk_Disconnected,ex);
			}
			catch(PathTooLongException )
			{
				// Need to handle it here, otherwise dynamic containing archive set and actually writing as different flows
			}
			catch(IOException ex)
			{
				DeleteDestinationData();

				throw new MediaNotFoundException(
					UserMessages.HardDisk_Disconnected,ex);
			}
			catch
			{
				DeleteDestinationData();
				throw;
			}

			// Reached after a walk that finished or was cancelled. A cancelled walk leaves partial
			// data, which is removed before OnWritingCancelled is raised.
			if(!bIsContinue)
			{
				DeleteDestinationData();
				if(OnWritingCancelled != null)
				{
					OnWritingCancelled(this,EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Deletes the set's folder under the destination root and everything inside it. Failures
		/// are only traced, so the caller's own exception or cancel event still goes out.
		/// </summary>
		private void DeleteDestinationData()
		{
			string strDestinationPath = Path.Combine(_sDestPath,_objArchivalSet.ArchivalSetName);

			try
			{
				Directory.Delete(strDestinationPath,true);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine (ex.ToString ());
			}
		}


		/// <summary>
		/// This will create the sub directory for the archival directory
		/// and write down each file one by one
		/// </summary>
		/// <param name="strDestPath"></param>
		/// <param name="objArchivalSetInfo"></param>
		private void WriteArchivalSetInfo(string strDestPath
			,ArchivalSetInfo objArchivalSetInfo)
		{
			// Each level creates its own folder under its parent's path, so the recursion rebuilds
			// the set's tree. CreateDirectory does nothing if the folder already exists.
			string strArchivalDirectoryPath = Path.Combine(
				strDestPath,objArchivalSetInfo.ArchivalDirectoryName());

			Directory.CreateDirectory(strArchivalDirectoryPath);

			foreach(string strFileName in objArchivalSetInfo.GetArchivalFiles())
			{
				// If archival session is cancelled 
				if(bIsContinue == false)
				{
					if(OnWritingCancelled != null)
					{
						// Raised here with WritingStoppedEventArgs before returning up the
						// recursion. StartWritingArchivalSet then raises the event again with
						// empty args after deleting the folder.
						OnWritingCancelled(this,new WritingStoppedEventArgs());
					}
					return;
				}

				// The root destination is checked before each file, so a disk removed partway
				// through the set ends the walk with MediaNotFoundException instead of a stream
				// error.
				if(Directory.Exists(strDestPath))
				{
					WriteArchivalFile(strFileName,strArchivalDirectoryPath);
				}
				else
				{
					throw new MediaNotFoundException(
						UserMessages.HardDisk_Disconnected);
				}

			}

			// Now started writing children archival set info
			IEnumerator enumArchivalDirectories = objArchivalSetInfo.GetArchivalDirectories();

			// Checked again after the files, so a cancel during the last file skips all
			// subfolders.
			if(bIsContinue == false) return;

			while(enumArchivalDirectories.MoveNext())
			{
				try
				{
					WriteArchivalSetInfo( strArchivalDirectoryPath
						, objArchivalSetInfo[(string)enumArchivalDirectories.Current]);
				}
				catch(PathTooLongException ex)
				{
					// Need to handle it here, otherwise dynamic containing archive set and actually writing as different flows
					if(OnFileWriteError != null)
					{
						// A too-long path in one subfolder is reported for that folder only, and
						// the loop goes on with the next one.
						OnFileWriteError(this 
							,new ArchivalFileWriteErrorEventArg(Path.Combine(strArchivalDirectoryPath
							,(string)enumArchivalDirectories.Current),ex));
					}
				}
			}


		}

		private void WriteArchivalFile(string strFileName,string strDestDirectory)
		{

			// Write a file to media

			bool bFileWritten = false;

			// A missing source file is reported through OnFileWriteError rather than thrown, so
			// the rest of the set is still written.
			if(File.Exists(strFileName))
			{

				string strDestinationFile = Path.Combine(strDestDirectory
					, Path.GetFileName(strFileName));
				

				byte[] buffer = new byte[chunkSize];
				

			
				try
				{
					this.strmReader = new FileStream(strFileName,FileMode.Open,FileAccess.Read);
					// The first chunk is read before the destination is opened, so an unreadable
					// source fails before any destination file is created or truncated.
					int BytesRead = strmReader.Read(buffer,0, chunkSize);

					this.strmWriter = new FileStream(strDestinationFile ,FileMode.Create ,FileAccess.Write);

				
					// write file
					while(BytesRead > 0 && bIsContinue == true)
					{	
						
						lnBytesWritten += BytesRead;
						this.strmWriter.Write(buffer,0, BytesRead);


						// Percent of the whole set, not of this file. With Size 1,000,000 and
						// 12,288 bytes written so far, progress is 1.2288, and the event fires
						// because whole percent 1 exceeds the last reported 0.
						float progress = (lnBytesWritten*100)/(float)_objArchivalSet.Size;

						if(iLastProgress < (int)progress && OnWritingProgress != null)
						{
							OnWritingProgress(this,new ProcessProgressEventArgs(
								progress));
							iLastProgress = (int) progress;
						}

						// read the next chunk
						if ( bIsContinue == true)
							BytesRead = strmReader.Read(buffer,0, chunkSize);
					}


					strmReader.Close();
					// The fields are nulled after closing so the finally block does not close them
					// again.
					strmReader = null;
					strmWriter.Close();
					strmWriter = null;
					bFileWritten = true;
				}
				catch( IOException ex)
				{
					System.Diagnostics.Trace.WriteLine (ex.Message);
					// We can not determine which device is full
					if ( Marshal.GetLastWin32Error () == 0x70 //ERROR_DISK_FULL
						||  ex.Message == "There is not enough space on the disk.\r\n")
						throw new DiskFullException(ex.Message);
					if(OnFileWriteError != null)
					{
						OnFileWriteError(this 
							,new ArchivalFileWriteErrorEventArg(strFileName,ex));
					}
				}
				catch(Exception ex)
				{
					System.Diagnostics.Trace.WriteLine (ex.Message);
					if(OnFileWriteError != null)
					{
						OnFileWriteError(this 
							,new ArchivalFileWriteErrorEventArg(strFileName,ex));
					}

				}
				finally
				{
					// Closes any stream left open when an exception skipped the normal close.
					if(strmReader != null)
						strmReader.Close();
					if(strmWriter != null)
						strmWriter.Close();
				}

				if(bFileWritten  == true && OnFileWritten != null)
				{
					// The event carries the set folder under the destination root, not the path of
					// the copied file.
					string strDestFile = Path.Combine(_sDestPath,_objArchivalSet.ArchivalSetName);
					OnFileWritten(this,new FileWrittenEventArgs(strFileName,strDestFile));
				}
			
			}
			else
			{
				// If source file does n't exists then inform the user
				if(OnFileWriteError != null)
				{
					OnFileWriteError(this 
						,new ArchivalFileWriteErrorEventArg(
							strFileName, new IOException("Source File does not Exists" )));
				}
			}

		}

		public bool Initialize(string strDestLocation, string strFileSystem)
		{
			// Stored before the existence test, so BeginWrite uses this path even when false is
			// returned.
			_sDestPath = strDestLocation;

			// If Hard Disk is disconnected 
			if(!Directory.Exists(_sDestPath))
			{
				return false;
			}

			return true;
			
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}

	/// <summary>
	/// Carries the archiving state of a process.
	/// </summary>
	public class ProcessStateEventArgs:EventArgs
	{
		ArchivingState objArchivingState;

		public ProcessStateEventArgs(ArchivingState archivingState):base()
		{
			objArchivingState = archivingState;
		}

		public ArchivingState ProcessState
		{
			get
			{
				return objArchivingState;
			}
		}
	}
}
