namespace Lorneno.Client.BusinessObjects
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Reflection; 
	using System.Runtime.InteropServices;
	
	using Lorneno.Common;
	using Lorneno.Utility.Encryption;
	using Lorneno.Client.Base;

	/// <summary>
	/// Persists a keyed list of business objects to a file and records changes in separate change files.
	/// </summary>
	public class FileManager
	{
  
        [DllImport("kernel32.dll", SetLastError = true)]  
        private static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,  
                                                IntPtr lpSecurityAttributes,  
                                                uint dwCreationDisposition, uint dwFlagsAndAttributes,  
                                                IntPtr hTemplateFile);
        [DllImport("kernel32.dll", SetLastError = true)]  
        private static extern int CloseHandle(IntPtr hObject);  
        [DllImport("kernel32.dll", SetLastError = true)]  
        private static extern int FlushFileBuffers(IntPtr hObject);  
        
        private const uint FILE_SHARE_READ = 0x00000001;  
        private const uint FILE_SHARE_WRITE = 0x00000002;  
        private const uint FILE_SHARE_DELETE = 0x00000004;  
        private const uint OPEN_EXISTING = 3;
        private const uint GENERIC_READ = (0x80000000);  
        private const uint GENERIC_WRITE = (0x40000000); 
        private const uint FILE_FLAG_NO_BUFFERING = 0x20000000;  
        private const uint FILE_READ_ATTRIBUTES = (0x0080);  
        private const uint FILE_WRITE_ATTRIBUTES = 0x0100;  
        private const uint ERROR_INSUFFICIENT_BUFFER = 122;  
        private const uint FILE_FLAG_SEQUENTIAL_SCAN = 0x08000000;

    
		private const char _cSep = '_';

		/// <summary>
		/// An event to notify of the end of a scavenge process.
		/// </summary>
		public event EventHandler OnScavange;
		
		private string _FileName;
		private Type _EntityType;
		private string _KeyName;

		/// <summary>
		/// The property to return the name of the file.
		/// </summary>
		public string FileName
		{
			get { return _FileName; }
		}
		
		/// <summary>
		/// Constructor with arguments, FileName, the type of the Entity and the KeyName.
		/// </summary>
		/// <param name="FileName">The file name along with the absolute path.</param>
		/// <param name="EntityType">The type of the entity.</param>
		/// <param name="KeyName">The name of the key column as specified in the table</param>
		public FileManager(string FileName, Type EntityType, string KeyName)
		{
			_FileName = FileName;
			_EntityType = EntityType;
			_KeyName = KeyName;
		}
		
		/// <summary>
		/// Restores the list with the last saved backup
		/// </summary>
		/// <returns>The list of business objects</returns>
		public Hashtable LoadBackupList()
		{
			BinaryFormatter formatter = new BinaryFormatter();
			Hashtable htTemp = null;
			string sFileName = Helper.GetBackupFilePath();
			
			if(File.Exists(sFileName))
			{
				try
				{	
					htTemp = (Hashtable)Deserialize(sFileName);
				}
				catch (System.FormatException ex)
				{
					throw new BackupListLoadException("Error loading  lorneno list" , ex);
				}
				catch (System.Runtime.Serialization.SerializationException ex)
				{
					throw new BackupListLoadException("Error loading  lorneno list", ex);
				}
				catch (System.Security.SecurityException ex)
				{
					throw new BackupListLoadException("Error loading  lorneno list", ex);
				}
				File.Copy(sFileName, _FileName, true );
			}
			else 
			{
				htTemp = new Hashtable();
			}

			return htTemp;
		}
		
		/// <summary>
		/// Loads the last persisted data
		/// </summary>
		/// <returns> A collection of business objects</returns>
		public Hashtable Load()
		{	
			Scavenge(null);
			Hashtable htTemp = new Hashtable();

			if((_FileName == null || _FileName.Length == 0) )
			{
				throw new LornenoListLoadException("Error loading  lorneno list");	
			}
			
			try
			{	
				htTemp = (Hashtable)Deserialize(_FileName);
			}
			catch (System.OutOfMemoryException ex)
			{
				throw new LornenoListLoadException("Error loading  lorneno list" , ex);
			}
			catch (System.IO.IOException ex)
			{
				throw new LornenoListLoadException("Error loading  lorneno list" , ex);
			}
			catch (System.Runtime.Serialization.SerializationException ex)
			{
				throw new LornenoListLoadException("Error loading  lorneno list", ex);
			}
			catch (System.Security.SecurityException ex)
			{
				throw new LornenoListLoadException("Error loading  lorneno list", ex);
			}

			return htTemp;
		}
		
		/// <summary>
		/// Takes the changes that have been stored in the state file, updates the data and
		/// saves it, thus taking out the records from the backlog.
		/// </summary>
		public void Scavenge()
		{
			Scavenge(null);
		}
		
		/// <summary>
		/// Saves the collection to the file.
		/// </summary>
		/// <param name="htTemp">A temporary collection of business objects.</param>
		public void Save(Hashtable htTemp)
		{
			try
			{
				Serialize(htTemp, _FileName);
			}
			catch (System.FormatException ex)
			{
				throw new LornenoListSaveException("Error saving  lorneno list", ex);
			}
			catch (System.Runtime.Serialization.SerializationException ex)
			{
				throw new LornenoListSaveException("Error saving  lorneno list", ex);
			}
			catch (System.Security.SecurityException ex)
			{
				throw new LornenoListSaveException("Error saving  lorneno list", ex);
			}
		}

		/// <summary>
		/// Checks whether the back up file exists
		/// </summary>
		/// <returns>True or false depending on whether the file exists or not
		/// </returns>
		public bool IsBackListExists()
		{			
			string sFileName = Helper.GetBackupFilePath();

			if(File.Exists(sFileName))
			{
				return true;
			}

			return false;
		}

		#region scavenge
		private void Scavenge(object obj)
		{
			ArrayList arrTemp = new ArrayList();
			string sDirectory = Path.GetDirectoryName(_FileName);
			string sName = Path.GetFileName(_FileName);
			string sInsert = "_".ToLower();
			string sBulkInsert = ".Bulk".ToLower();
			string sHeadBulkInsert = Path.GetFileName(_FileName).ToLower();
			DirectoryInfo di = new DirectoryInfo(sDirectory);
			
			FileInfo[] fis = di.GetFiles(sName + "*");
			Array.Sort(fis, new DateComparer(DateComparer.SortOrder.Ascending) );
			
			//we're going through the files.
			for(int i=0;i < fis.Length;i ++)
			{					
				FileInfo fi = fis[i];
				if(fi.Name.ToLower().StartsWith(sHeadBulkInsert + sInsert))
				{
					EntityChange enc = DeserializeEntity(fi.FullName);
					if(enc!=null)
					{
						arrTemp.Add(enc);
					}
					else
					{
						fis[i] = null;
					}
				}
				else if(fi.Name.ToLower().StartsWith(sHeadBulkInsert + sBulkInsert))
				{
					EntityChange[] arrEncs = DeserializeBulkEntity(fi.FullName);
					if(arrEncs != null)
					{
						for(int j=0;j<arrEncs.Length;j++)
						{
							arrTemp.Add(arrEncs[j]);
						}
					}
					else
					{
						fis[i] = null;
					}
				}
			}
			
			//if there is anything to scavenge, do it.
			if(fis.Length > 0)
			{
				Hashtable htTemp = new Hashtable();
				
				try
				{	
					htTemp = (Hashtable)Deserialize(_FileName);
				}
				catch (System.OutOfMemoryException ex)
				{
					throw new LornenoListLoadException("Error loading  lorneno list" , ex);
				}
				catch (System.IO.IOException ex)
				{
					throw new LornenoListLoadException("Error loading  lorneno list" , ex);
				}
				catch (System.Runtime.Serialization.SerializationException ex)
				{
					throw new LornenoListLoadException("Error loading  lorneno list", ex);
				}
				catch (System.Security.SecurityException ex)
				{
					throw new LornenoListLoadException("Error loading  lorneno list", ex);
				}
				for(int i=0;i < arrTemp.Count; i++)
				{
					EntityChange ec = (EntityChange) arrTemp[i];
					if(ec._enChanges == EntityChanges.Delete)
					{
						object o = GetValue(ec._obj, _KeyName);
						if(htTemp.ContainsKey(o))
						{
							htTemp.Remove(o);
						}
					}
					if(ec._enChanges == EntityChanges.Insert)
					{
						htTemp[GetValue(ec._obj, _KeyName)] = ec._obj;
					}
					if(ec._enChanges == EntityChanges.Update)
					{
						object o = GetValue(ec._obj, _KeyName);

						if(htTemp.ContainsKey(o) )
						{
							htTemp[o] = ec._obj;
						}
					}
				}
				//save the updated objects to the disk (replace lorneno file)
				try
				{
					Serialize(htTemp, _FileName);
				}
				catch (System.FormatException ex)
				{
					throw new LornenoListSaveException("Error saving  lorneno list", ex);
				}
				catch (System.Runtime.Serialization.SerializationException ex)
				{
					throw new LornenoListSaveException("Error saving  lorneno list", ex);
				}
				catch (System.Security.SecurityException ex)
				{
					throw new LornenoListSaveException("Error saving  lorneno list", ex);
				}
				
				string sBackupFileName;
				try
				{
					sBackupFileName = Helper.GetBackupFilePath();
					File.Copy(_FileName, sBackupFileName, true );	
				}
				catch(Exception ex)
				{
					throw new BackupListSaveException("Error saving backup lorneno list", ex);
				}
				
				//delete the lorneno files that have been scavenged
				for(int i=0;i<fis.Length;i++)
				{
					if(fis[i] == null)
					{
						continue;
					}
					bool b = fis[i].Name.ToLower().StartsWith(sHeadBulkInsert + sInsert);
					bool b2 = fis[i].Name.ToLower().StartsWith(sHeadBulkInsert + sBulkInsert);
				
					if(b || b2)
					{
						try
						{
							fis[i].Delete();
						}
						catch(Exception ex)
						{
							ExceptionPublisher.Publish(ex);
						}
					}
				}
				
				if(OnScavange != null)
				{
					OnScavange(this, null);
				}
			}
		}
		#endregion

		private static object Deserialize(String filePath)
		{				
			using(StreamReader sr = new StreamReader(filePath))
			{
				byte [] buffer = System.Convert.FromBase64String(sr.ReadToEnd());
					
				using(MemoryStream ms = new MemoryStream(buffer))
				{
					BinaryFormatter bf =new BinaryFormatter();
					return bf.Deserialize(ms);
				}
			}
		}

		private static void Serialize(Object data, String filePath)
		{
			using(StreamWriter sw = new StreamWriter(filePath, false))
			{
				using(MemoryStream ms = new MemoryStream())
				{
					BinaryFormatter bf1 = new BinaryFormatter();
					bf1.Serialize(ms,data);
					string tempData = System.Convert.ToBase64String( ms.GetBuffer() );
					sw.Write(tempData);
				}
			}
		}

		private EntityChange DeserializeEntity(string sFileName)
		{
			BinaryFormatter bf = new BinaryFormatter();
			using(FileStream fs = new FileStream(sFileName, FileMode.OpenOrCreate, FileAccess.Read))
			{
				try
				{
					EntityChange en = (EntityChange)bf.Deserialize(fs);
					
					return en;
				}
				catch(Exception ex)
				{
					ExceptionPublisher.Publish(ex);
				}
				finally
				{	
					//close the stream.
					fs.Flush();
					fs.Close();
				}
			}
			
			return null;
		}
		
		private static EntityChange[] DeserializeBulkEntity(string sFileName)
		{
			BinaryFormatter bf = new BinaryFormatter();
			EntityChange[] encs = null;
			using(FileStream fs = new FileStream(sFileName, FileMode.OpenOrCreate, FileAccess.Read))
			{
				try
				{
					encs = (EntityChange[])bf.Deserialize(fs);
					return encs;
				}
				catch(System.Runtime.Serialization.SerializationException exSE)
				{
					ExceptionPublisher.Publish(exSE);
					//close the stream.
					fs.Flush();
					fs.Close();
				}
				catch(Exception ex)
				{
					ExceptionPublisher.Publish(ex);
					//close the stream.
					fs.Flush();
					fs.Close();
				}
			}
			
			return null;
		}

		private static object GetValue(object o, string KeyName)
		{
			return o.GetType().GetProperty(KeyName).GetValue(o, null);
		}
		
		/// <summary>
		/// Sends the insert details to the state file.
		/// </summary>
		/// <param name="o">The destination business object</param>
		public void Insert(object o)
		{
			try
			{
				CheckValidity(o);
			}
			catch (System.InvalidOperationException ex)
			{
				throw new InsertionOperationException("Cannot insert null object to list", ex);
			}
			catch (TypeMismatchException ex)
			{
				throw new InsertionOperationException("Type Mismatch", ex);
			}
			
			EntityChange enc = new EntityChange(Lorneno.Client.Base.EntityChanges.Insert, o);
			
			MakeTmpFile(enc);
			enc = null;
		}

		/// <summary>
		/// Sends the update details to the state file.
		/// </summary>
		/// <param name="o">The source business object</param>
		public void Update(object o)
		{
			try
			{
				CheckValidity(o);
			}
			catch (System.InvalidOperationException ex)
			{
				throw new UpdationOperationException("Cannot insert null object to list", ex);
			}
			catch (TypeMismatchException ex)
			{
				throw new UpdationOperationException("Type Mismatch", ex);
			}
			
			EntityChange enc = new EntityChange(Lorneno.Client.Base.EntityChanges.Update, o);
			MakeTmpFile(enc);
			enc = null;
		}

		/// <summary>
		/// Sends the delete details to the state file.
		/// </summary>
		/// <param name="o">The source business object</param>
		public void Delete(object o)
		{
			try
			{
				CheckValidity(o);
			}
			catch (System.InvalidOperationException ex)
			{
				throw new DeletionOperationException("Cannot insert null object to list", ex);
			}
			catch (TypeMismatchException ex)
			{
				throw new DeletionOperationException("Type Mismatch", ex);
			}
			
			EntityChange enc = new EntityChange(Lorneno.Client.Base.EntityChanges.Delete, o);
			
			MakeTmpFile(enc);
			enc = null;
		}

		/// <summary>
		/// Sends the insert details to the state file.
		/// </summary>
		/// <param name="arr">The destination array of business object</param>
		public void BulkInsert(object [] arr)
		{
			EntityChange[] encs = new EntityChange[arr.Length];
			for(int i=0; i<encs.Length;i++)
			{
				CheckValidity(arr[i]);
				EntityChange en = new EntityChange(Lorneno.Client.Base.EntityChanges.Insert, arr[i]);
				encs[i] = en;
			}
			MakeBulkTmpFile(encs);
		}
		
		/// <summary>
		/// Sends the update details to the state file.
		/// </summary>
		/// <param name="arr">The source array of business object</param>
		public void BulkUpdate(object [] arr)
		{
			EntityChange[] encs = new EntityChange[arr.Length];
			for(int i=0; i<encs.Length;i++)
			{
				CheckValidity(arr[i]);
				EntityChange en = new EntityChange(Lorneno.Client.Base.EntityChanges.Update, arr[i]);
				encs[i] = en;
			}
			MakeBulkTmpFile(encs);
		}
		/// <summary>
		/// Sends the delete details to the state file.
		/// </summary>
		/// <param name="arr">The source array of business object</param>
		public void BulkDelete(object [] arr)
		{
			EntityChange[] encs = new EntityChange[arr.Length];
			for(int i=0; i<encs.Length;i++)
			{
				CheckValidity(arr[i]);
				EntityChange en = new EntityChange(Lorneno.Client.Base.EntityChanges.Delete, arr[i]);
				encs[i] = en;
			}
			MakeBulkTmpFile(encs);
		}

		public void CheckValidity(object o)
		{
			if(o == null)
			{
				throw new System.InvalidOperationException("Object cannot be null");
			}
			if(o.GetType() != _EntityType)
			{
				throw new  TypeMismatchException("Object type mismatch. The entity type has to be the same as defined in the constructor");
			}
		}

		private void MakeTmpFile(EntityChange enc)
		{
			WriteTmpFile(enc);
		}
		/// <summary>
		/// Writes the given changes to a new bulk change file.
		/// </summary>
		/// <param name="arrEnc">The changes to write.</param>
		public void MakeBulkTmpFile(EntityChange[] arrEnc)
		{
			WriteBulkTmpFile(arrEnc);
		}
		
		private void WriteTmpFile(object data)
		{
			try
			{
				BinaryFormatter bf = new BinaryFormatter();
				string fileName = GetTmpName();

				// kernel32 is there on Windows only; elsewhere a FileStream flushed through to the
				// disk writes the change file the same way.
				if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				{
					using(FileStream fsTmp = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, 2048))
					{
						bf.Serialize(fsTmp, data);
						fsTmp.Flush(true);
					}
					return;
				}
			
				//open with the very basic CreateFile from kernel32.dll, otherwise we can't play with the bits
				IntPtr ipFileHandle = CreateFile(fileName, GENERIC_READ | GENERIC_WRITE, 0,  
					IntPtr.Zero, 4, 0, IntPtr.Zero);
				
				//create the FileStream manually
				using(FileStream fs = new FileStream(ipFileHandle, FileAccess.ReadWrite, true, 2048, false))
				{
					bf.Serialize(fs,data);
					FlushFileBuffers(ipFileHandle);
				}
			}
			catch(System.OutOfMemoryException ex)
			{
				throw new ObjectSaveException("Unable to save lorneno file as system doesn't is out of memory.", ex);
			}
			catch(System.Runtime.Serialization.SerializationException ex)
			{
				throw new ObjectSaveException("Unable to save lorneno file because of invalid information in lorneno file", ex);
			}
			catch(System.Security.SecurityException ex)
			{
				throw new ObjectSaveException("Unable to save lorneno file due to permissions in a given directory.", ex);
			}
		}

		private void WriteBulkTmpFile(object data)
		{
			try
			{
				BinaryFormatter bf = new BinaryFormatter();

				using(FileStream fs = new FileStream(GetBulkTmpName(), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
				{
					bf.Serialize(fs,data);
				}
			}
			catch(System.OutOfMemoryException ex)
			{
				throw new ObjectsSaveException("Unable to save lorneno file as system doesn't is out of memory.", ex);
			}
			catch(System.Runtime.Serialization.SerializationException ex)
			{
				throw new ObjectsSaveException("Unable to save lorneno file because of invalid information in lorneno file", ex);
			}
			catch(System.Security.SecurityException ex)
			{
				throw new ObjectsSaveException("Unable to save lorneno file due to permissions in a given directory.", ex);
			}
		}
		private string GetTmpName()
		{
			return _FileName + "_" + System.Guid.NewGuid().ToString();
		}
		
		private string GetBulkTmpName()
		{
			return _FileName + ".Bulk" +  System.Guid.NewGuid().ToString();
		}
	}
}
