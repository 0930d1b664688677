using System;
using System.IO;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Xunit;

namespace Lorneno.Tests.ArchivalBase
{
	public class ArchivalBaseTests
	{
		// A list entry for a file on disk, filled as ArchivalListManager fills it: local times cut to the second.
		private static ArchivalFile ListedFile(string strPath, ArchivalFileState enState)
		{
			FileInfo objFI = new FileInfo(strPath);
			ArchivalFile objAF = new ArchivalFile();
			objAF.ArchivalFileID = Guid.NewGuid().ToString();
			objAF.ClientLocation = strPath;
			objAF.FileSize = objFI.Length;
			objAF.Modified = Seconds(objFI.LastWriteTime);
			objAF.Accessed = Seconds(objFI.LastAccessTime);
			objAF.Created = Seconds(objFI.CreationTime);
			objAF.FileState = enState;
			return objAF;
		}

		/// <summary>
		/// This drops the part below a second, so 10:15:40.732 becomes 10:15:40; the result's Kind
		/// is Unspecified.
		/// </summary>
		private static DateTime Seconds(DateTime dt)
		{
			return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
		}

		private static ArchivalFile NewFile(string strID, long lSize)
		{
			ArchivalFile objAF = new ArchivalFile();
			objAF.ArchivalFileID = strID;
			// A location of "/data/<id>" gives the ClientLocation indexer a key to find the file
			// by.
			objAF.ClientLocation = "/data/" + strID;
			objAF.FileSize = lSize;
			return objAF;
		}

		[Fact]
		public void InvalidateMarksAnArchivedFileThatChangedModified()
		{
			string strPath = Path.GetTempFileName();
			File.WriteAllText(strPath, "first");
			// The write time is set ten minutes back, so the append moves Modified by more than
			// the one second it is cut to.
			File.SetLastWriteTime(strPath, DateTime.Now.AddMinutes(-10));
			ArchivalFile objAF = ListedFile(strPath, ArchivalFileState.Archived);

			// untouched: nothing to report, still archived
			Assert.False(objAF.Invalidate());
			Assert.Equal(ArchivalFileState.Archived, objAF.FileState);

			File.AppendAllText(strPath, " and more");
			Assert.True(objAF.Invalidate());
			Assert.Equal(ArchivalFileState.Modified, objAF.FileState);
			// Invalidate takes the file's new size and write time as well as marking it.
			Assert.Equal(new FileInfo(strPath).Length, objAF.FileSize);
			Assert.Equal(Seconds(new FileInfo(strPath).LastWriteTime), objAF.Modified);
			File.Delete(strPath);
		}

		[Fact]
		public void InvalidateMarksAFileThatIsGoneMissingInAction()
		{
			string strPath = Path.GetTempFileName();
			// An unarchived file that disappears is still marked missing.
			ArchivalFile objAF = ListedFile(strPath, ArchivalFileState.UnArchived);
			File.Delete(strPath);

			Assert.True(objAF.Invalidate());
			Assert.Equal(ArchivalFileState.MissingInAction, objAF.FileState);
		}

		[Fact]
		public void ArchivalFilesKeepTotalDataOverAddRemoveAndClear()
		{
			ArchivalFiles objAFs = new ArchivalFiles();
			objAFs.AddIndexer("ClientLocation");
			objAFs.Add(NewFile("a", 100));
			objAFs.Add(NewFile("b", 40));
			objAFs.Add(NewFile("c", 7));
			// 100 + 40 + 7 = 147.
			Assert.Equal(147, objAFs.TotalData);

			objAFs.Remove(objAFs["a"]);
			objAFs.Remove("b");
			// Removing by object and by ID both subtract the size: 147 - 100 - 40 = 7.
			Assert.Equal(7, objAFs.TotalData);
			Assert.Same(objAFs["c"], objAFs["ClientLocation", "/data/c"]);

			// the archival manager clears the set's files between sets and reads TotalData again
			objAFs.Clear();
			Assert.Equal(0, objAFs.TotalData);
			objAFs.Add(NewFile("d", 5));
			Assert.Equal(5, objAFs.TotalData);
		}
	}
}
