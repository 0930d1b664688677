using System;
using System.IO;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
	/// <summary>
	/// Summary description for MediaReader.
	/// </summary>
	public class MediaReader
	{
		public delegate void ReadErrorDelegate(object sender,ReadErrorEventArgs evtArg);
		public delegate bool ReadNextDelegate(out byte[] chunk);
		
		public  event ReadErrorDelegate ReadError;
		private int _chunkSize;
		private int _chunkNumber;
		private long _fileSize;
		private FileStream _fileStream;
		private byte[] buffer;
		private IAsyncResult _pendingRead;
		
		public MediaReader(int chunkSize)
		{
			this._chunkSize = chunkSize;
		}

		public byte[] Read(string strFileName)
		{
			byte[] chunkBuffer = new byte[_chunkSize];
			try
			{
				this._fileStream = new FileStream(strFileName,FileMode.Open,FileAccess.Read);
			}
			catch(Exception ex)
			{
				if(ReadError != null)
				{
					ReadError(this,new ReadErrorEventArgs(ex.Message) );
				}
				return null;
			}
			_fileSize = this._fileStream.Length;
			this._chunkNumber = 0;
			_fileStream.Read(chunkBuffer,0,_chunkSize);
			BufferNextChunk();
			return chunkBuffer;
		}
		
		public bool ReadNext( out byte[] chunk)
		{
			chunk = null;
			long fileOffSet = (long) this._chunkNumber * (long) this._chunkSize;
			if(_fileStream != null)
			{

				if(fileOffSet >= this._fileSize)
				{
					_fileStream.Close();
					_fileStream = null;
					return false;
				}
				if(this._pendingRead != null)
				{
					this._pendingRead.AsyncWaitHandle.WaitOne();
					this._pendingRead = null;
				}
				chunk = this.buffer;
				BufferNextChunk();
				return true;
			}

			return false;
		}

		private void BufferNextChunk()
		{
			this._chunkNumber ++;
			long fileOffSet = (long) this._chunkNumber * (long) this._chunkSize;
			if(fileOffSet < this._fileSize )
			{
				buffer = new byte[this._chunkSize];
				AsyncCallback asyncRead = new AsyncCallback(this.ReadCallBack);
				this._pendingRead = this._fileStream.BeginRead(buffer,0,this._chunkSize,asyncRead,null);
			}
		}

		private void  ReadCallBack(IAsyncResult asyncResult)
		{
			this._fileStream.EndRead(asyncResult);	
		}



	}
}
