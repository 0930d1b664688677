/*
 * Copies an archival set onto a network share and rebuilds its directory tree under the location
 * given to Initialize. Initialize probes the share by creating and deleting a temporary file, and
 * AddLocation supplies the set. BeginWrite raises OnWritingStared, then walks the set recursively,
 * copying files in 102400-byte chunks. EndWrite clears a flag that is checked between files and
 * between chunks; the walk then stops and the set folder is deleted. Access and IO failures become
 * SecurityException or MediaNotFoundException, but unlike cancellation they leave written data in
 * place.
 */
using System;
using System.Collections;
using System.IO;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.Resources;
using System.Security;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
	/// <summary>
	/// Write on Network Share
	/// </summary>
	public class NetworkShareMediaWriter :  IMediaWriter 
	{
		#region Eventhandlers
		public event System.EventHandler OnWritingStared;
		public event FileWriteErrorHandler OnFileWriteError;
		public event ProgressDelegate OnWritingProgress;
		public event System.EventHandler OnWritingCancelled;
		public event FileWrittenDelegate OnFileWritten;
		public event ProcessStateChangedHandler OnWritingStateChanged;
		#endregion

		#region private Variables
		private string strDestinationLocation;
		/// <summary>
		/// Byte total across every file of the set, used as the numerator of set-wide progress.
		/// </summary>
		private long lnBytesWritten;
		/// <summary>
		/// Set true only in the constructor and cleared by EndWrite.
		/// </summary>
		private bool bShouldContinue;
		private ArchivalSet objArchivalSet;
		private FileStream  strmReader;
		private FileStream  strmWriter;
		private int chunkSize = 102400;

		#endregion
		
		#region Constructor
		public NetworkShareMediaWriter()
		{
			bShouldContinue = true;
		}

		#endregion
		
		private void StartWritingArchivalSet()
		{
			// Computed up front because it is needed only to delete the partial set after a
			// cancel.
			string strDestinationPath = Path.Combine(strDestinationLocation,objArchivalSet.ArchivalSetName);
			// DirectoryNotFoundException and PathTooLongException come before the IOException
			// handler because both derive from it. A too-long path is dropped silently here, and
			// any exception type not listed passes up unchanged.
			try
			{
				WriteArchivalSetInfo(strDestinationLocation,objArchivalSet.ArchivalSetinfo);
			}
			catch(UnauthorizedAccessException ex)
			{
				throw new SecurityException(
					"Could not Find Rights to Write on Destination Location",ex);
			}
			catch(DirectoryNotFoundException ex)
			{
				throw new MediaNotFoundException(
					UserMessages.Network_Disconnected,ex);
			}
			catch(PathTooLongException )
			{
				// Need to handle it to make , dynamic contained archive and actual writing as different flows
			}
			catch(IOException ioex)
			{
				throw new MediaNotFoundException(
					UserMessages.Network_Disconnected,ioex);
			}

			// Cleanup happens only on cancellation. A delete failure is traced, and the cancel
			// event is still raised.
			if(!bShouldContinue)
			{
				try
				{
					Directory.Delete(strDestinationPath,true);
				}
				catch(Exception ex)
				{
					System.Diagnostics.Trace.WriteLine (ex.ToString ());
				}

				if(OnWritingCancelled != null)
				{
					OnWritingCancelled(this,EventArgs.Empty);
				}
			}
		}

		private void WriteArchivalSetInfo(string strDestPath,ArchivalSetInfo objArchivalSetInfo)
		{
			string strArchivalDirectoryPath = Path.Combine(
				strDestPath,objArchivalSetInfo.ArchivalDirectoryName());

			Directory.CreateDirectory(strArchivalDirectoryPath);

			foreach(string strFileName in objArchivalSetInfo.GetArchivalFiles())
			{
				// A cancel between files returns here without raising an event;
				// StartWritingArchivalSet raises OnWritingCancelled afterwards.
				if(bShouldContinue == false)
				{
					return;
				}
				// The parent path is checked before each file, so a dropped share ends the walk
				// with MediaNotFoundException.
				if(Directory.Exists(strDestPath))
				{
					WriteArchivalFile(strFileName,strArchivalDirectoryPath);
				}
				else
				{
					throw new MediaNotFoundException(
						UserMessages.Network_Disconnected);
				}

			}

			// Now started writing children archival set info
			IEnumerator enumArchivalDirectories = objArchivalSetInfo.GetArchivalDirectories();

			if(bShouldContinue == false) return;

			while(enumArchivalDirectories.MoveNext())
			{
				try
				{
					WriteArchivalSetInfo( strArchivalDirectoryPath
						, objArchivalSetInfo[(string)enumArchivalDirectories.Current]);
				}
				catch(PathTooLongException ex)
				{
					// Need to handle it to make , dynamic contained archive and actual writing as different flows
					System.Diagnostics.Trace.WriteLine (ex.Message);
					// Reports the subfolder whose path was too long and continues with the next
					// one.
					if(OnFileWriteError != null)
					{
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
			if(File.Exists(strFileName))
			{

				string strDestinationFile = Path.Combine(strDestDirectory
					, Path.GetFileName(strFileName));

				// Allocate memory for read write operation
				byte[] buffer = new byte[chunkSize];


				try
				{
					this.strmReader = new FileStream(strFileName,FileMode.Open,FileAccess.Read);
					// The first chunk is read before the destination is opened, so an unreadable
					// source never leaves an empty copy.
					int BytesRead = strmReader.Read(buffer,0, chunkSize);

					this.strmWriter = new FileStream(strDestinationFile ,FileMode.Create ,FileAccess.Write);

				
					// write file
					while(BytesRead > 0 && bShouldContinue == true)
					{	
						
						lnBytesWritten += BytesRead;
						this.strmWriter.Write(buffer,0, BytesRead);
						


						// Set-wide percent, raised after every chunk. With Size 1,024,000 and two
						// 102,400-byte chunks written, progress is 20.
						float progress = (lnBytesWritten*100)/(float)objArchivalSet.Size;

						if(OnWritingProgress != null)
						{
							OnWritingProgress(this,new ProcessProgressEventArgs(
								progress));
						}

						if(bShouldContinue == true)
							BytesRead = strmReader.Read(buffer,0, chunkSize);
						else
						{
							// A cancel partway through a file raises OnWritingCancelled and
							// returns from inside the try. The finally block then closes both
							// streams, and OnFileWritten is not raised.
							if(OnWritingCancelled != null)
							{
								OnWritingCancelled(this,new WritingStoppedEventArgs());
							}
							return;
						}
					}

					strmReader.Close();
					strmReader = null;
					strmWriter.Close();
					strmWriter = null;

					if(OnFileWritten != null)
					{
						// Reports the set folder under the share root as the destination, not the
						// copied file's path.
						string strDestFile = Path.Combine(strDestinationLocation
							,objArchivalSet.ArchivalSetName);

						OnFileWritten(this,new FileWrittenEventArgs(strFileName,strDestFile));
					}
				}
				catch(IOException ex)
				{
					System.Diagnostics.Trace.WriteLine (ex.Message);
					// We can not determine which device is full
					if ( ex.Message == "There is not enough space on the disk.\r\n")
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
					// Closes any stream that an exception or the early cancel return left open.
					if(strmReader != null)
						strmReader.Close();
					if(strmWriter != null)
						strmWriter.Close();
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
	
		public void Dispose()
		{

		}

		#region IMediaWriter Members

		public void AddLocation(ArchivalSet archivalSet)
		{
			objArchivalSet = archivalSet;
		}

		public void BeginWrite(object State)
		{

			// No existence check is made before starting; the per-file check in
			// WriteArchivalSetInfo catches a missing share.
			if(OnWritingStared != null)
			{
				OnWritingStared(this,new EventArgs());
			}

			StartWritingArchivalSet();
		}

		public void EndWrite()
		{
			bShouldContinue = false;
		}

		public bool Initialize(string strDestLocation, string strFileSystem)
		{


			strDestinationLocation = strDestLocation;
			// Check if the share is available 
			string strTempFileName = Path.Combine(strDestLocation,Guid.NewGuid().ToString());

			// Any exception from creating or deleting the probe file propagates, so false is never
			// returned; true means the share accepted a write.
			System.IO.File.CreateText(strTempFileName).Close();
			System.IO.File.Delete(strTempFileName);
			
			return true;
		}


		#endregion
	}
}
