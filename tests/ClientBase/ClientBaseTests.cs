/*
 * Tests two client-base collections in memory, without disk or database: LornenoFilesEx, whose
 * byte totals per file state must follow every Add, replacement through the indexer and Remove,
 * and WatchInfo, whose filter list ignores case and whose excluded locations answer whether a path
 * lies beneath one of them.
 */
using System;
using System.IO;
using Lorneno.Client.Base;
using Xunit;

namespace Lorneno.Tests.ClientBase
{
	public class ClientBaseTests
	{
		/// <summary>
		/// The client path is derived from the ID, so each file's location is predictable in
		/// assertions.
		/// </summary>
		private static LornenoFile NewFile(string strID, long lSize, LornenoFileState enState)
		{
			LornenoFile objFile = new LornenoFile();
			objFile.LornenoFileID = strID;
			objFile.ClientLocation = "/data/" + strID;
			objFile.Size = lSize;
			objFile.FileState = enState;
			return objFile;
		}

		[Fact]
		public void LornenoFilesExKeepsByteTotalsPerState()
		{
			LornenoFilesEx objFiles = new LornenoFilesEx();
			objFiles.AddIndexer("ClientLocation");
			long lReported = -1;
			// The handler keeps only the total; starting at -1 shows whether the event fired at
			// all.
			objFiles.OnSizeChange += delegate(object sender, long lTotal, long lArbussed, long lUnarbussed, long lModified) { lReported = lTotal; };

			objFiles.Add(NewFile("a", 100, LornenoFileState.UnArbussed));
			objFiles.Add(NewFile("b", 40, LornenoFileState.Arbussed));
			objFiles.Add(NewFile("c", 7, LornenoFileState.Modified));
			// 100 + 40 + 7 = 147, with each file's size also counted in the bucket for its state.
			Assert.Equal(147, objFiles.TotalData);
			Assert.Equal(100, objFiles.UnArbussedData);
			Assert.Equal(40, objFiles.ArbussedData);
			Assert.Equal(7, objFiles.ModifiedData);
			Assert.Equal(147, lReported);

			// backed up: the file moves from the unbacked-up bucket to the backed-up one
			objFiles["a"] = NewFile("a", 120, LornenoFileState.Arbussed);
			Assert.Equal(0, objFiles.UnArbussedData);
			Assert.Equal(160, objFiles.ArbussedData);
			Assert.Equal("/data/a", objFiles["a"].ClientLocation);

			// Removing "b" (40) leaves Arbussed at 160 − 40 = 120 and the total at 120 + 40 + 7 −
			// 40 = 127.
			objFiles.Remove(objFiles["b"]);
			Assert.Equal(2, objFiles.Count);
			Assert.Equal(120, objFiles.ArbussedData);
			Assert.Equal(127, objFiles.TotalData);
			Assert.Equal(127, lReported);

			// a changed file backed up: it moves from the modified bucket to the backed-up one
			objFiles["c"] = NewFile("c", 9, LornenoFileState.Arbussed);
			Assert.Equal(0, objFiles.ModifiedData);
			Assert.Equal(129, objFiles.ArbussedData);

			// a backed-up file gone from disk is counted nowhere, so its removal changes no total
			objFiles["c"] = NewFile("c", 9, LornenoFileState.IsDirty);
			objFiles.Remove(objFiles["c"]);
			Assert.Equal(0, objFiles.UnArbussedData);
			// The total falls to 120, that is 129 without c's 9 bytes.
			Assert.Equal(120, objFiles.TotalData);

			// a file without an ID is refused, and the caller hears of it
			Assert.Throws<ArgumentNullException>(() => objFiles.Add(NewFile(null, 5, LornenoFileState.UnArbussed)));
			// Only "a" remains; the refused file was not added.
			Assert.Single(objFiles);
		}

		[Fact]
		public void WatchInfoKeepsFiltersAndExcludedLocations()
		{
			string strRoot = Path.Combine(Path.GetTempPath(), "watchinfo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(strRoot, "skip"));
			WatchInfo objInfo = new WatchInfo(new WatchLocation(strRoot));
			int iAdded = 0;
			objInfo.AddFilterEvent += delegate(object sender, Filter f) { iAdded++; };

			// "DOC" and "doc" count as one filter, yet the event fires for both calls, so iAdded
			// reaches 2.
			objInfo.AddFilter(new Filter("DOC"));
			objInfo.AddFilter(new Filter("doc"));
			Assert.Single(objInfo.Filters);
			Assert.Equal(2, iAdded);
			Assert.True(objInfo.ContainFilter(new Filter("doc")));
			// Deleting by "Doc" removes the "doc" filter, so filters are compared without regard
			// to case.
			objInfo.DeleteFilter(new Filter("Doc"));
			Assert.False(objInfo.ContainFilter(new Filter("doc")));

			WatchLocation objSkip = new WatchLocation(Path.Combine(strRoot, "skip"));
			objInfo.AddExcludedWatchLocation(objSkip);
			// A path inside the excluded folder has it as a parent; a file directly in the root
			// does not.
			Assert.True(objInfo.ExcludedWatchLocations.IsParentPresent(Path.Combine(strRoot, "skip", "a.txt")));
			Assert.False(objInfo.ExcludedWatchLocations.IsParentPresent(Path.Combine(strRoot, "a.txt")));
			objInfo.RemoveExcludedWatchLocation(objSkip);
			Assert.Empty(objInfo.ExcludedWatchLocations);
			Directory.Delete(strRoot, true);
		}
	}
}
