using System;
using System.IO;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A file in the archival list of a job (table ArchivalFile). It is also binary-serialized
	/// inside the index file written with each archival set. The dates are stored as given:
	/// Created, Modified and Accessed in local time cut to the second, the set write times in UTC.
	/// </summary>
	[Serializable]
	[EntityMap("ArchivalFile")]
	public class ArchivalFile : ArchivalFileData, ICloneable
	{
		private string _ArchivalFileID;

		public ArchivalFile()
		{
		}

		[PropertyMap("ARCHIVALFILEID")]
		[PrimaryKey]
		public string ArchivalFileID
		{
			get {return _ArchivalFileID;}
			set {_ArchivalFileID = value;}
		}

		/// <summary>
		/// Returns a new instance filled by copying the data-object contents across through GetData
		/// and SetData.
		/// </summary>
		public object Clone()
		{
			ArchivalFile objAF = new ArchivalFile();
			objAF.SetData(GetData());
			return objAF;
		}

		/// <summary>
		/// Compares the file on disk with the stored size and modification time and moves FileState
		/// accordingly: MissingInAction when the file is gone, Modified when an archived file changed,
		/// UnArchived when a missing file is back. Size, Modified and Accessed are refreshed in the
		/// list's convention (local time cut to the second). Returns true when anything changed.
		/// The creation time is not compared: under Mono it follows the last change.
		/// </summary>
		public bool Invalidate()
		{
			FileInfo objFI = new FileInfo(_ClientLocation);
			bool bChanged = false;

			if(objFI.Exists)
			{
				if(_FileState == ArchivalFileState.MissingInAction)
				{
					_FileState = ArchivalFileState.UnArchived;
					bChanged = true;
				}

				DateTime dtModified = GetDateTimeUptoSeconds(objFI.LastWriteTime);
				if(_Modified != dtModified || _FileSize != objFI.Length)
				{
					// An archived file that changed goes into the next incremental set; a file not
					// archived yet keeps its state.
					if(_FileState == ArchivalFileState.Archived)
						_FileState = ArchivalFileState.Modified;

					_FileSize = objFI.Length;
					_Modified = dtModified;
					_Accessed = GetDateTimeUptoSeconds(objFI.LastAccessTime);
					bChanged = true;
				}
			}
			else
			{
				_FileState = ArchivalFileState.MissingInAction;
				bChanged = true;
			}
			return bChanged;
		}

		private static DateTime GetDateTimeUptoSeconds(DateTime dtTime)
		{
			return new DateTime(dtTime.Year, dtTime.Month, dtTime.Day, dtTime.Hour, dtTime.Minute, dtTime.Second);
		}
	}
}
