using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Xunit;
using static Lorneno.Tests.StandInClientFixture;

namespace Lorneno.Tests.Sharing
{
	/// <summary>
	/// The client against the stand-in server, with the member of tests/app.config signed in and a
	/// backup list of its own.
	/// </summary>
	public class SharingFixture : StandInClientFixture
	{
		/// <summary>
		/// The name only labels the temp folder.
		/// </summary>
		public SharingFixture() : base("sharing")
		{
			Member objLogin = new Member();
			objLogin.LoginID = "tester";
			objLogin.Password = "secret";
			// The member is saved before any test runs, since the backup and the services read it
			// from the configuration.
			UseMember(new ServiceManager().LoginSync(objLogin));
		}

		public override void Dispose()
		{
			// The provider is one per process, held in a private static field, and runs a timer.
			// The timer is disposed and the field cleared before the server stops. A later fixture
			// then builds a new provider instead of reusing one that still polls a stopped server.
			FieldInfo objField = typeof(FilePrivacyStatusProvider).GetField("objFilePrivacyStatusProvider", BindingFlags.NonPublic | BindingFlags.Static);
			FilePrivacyStatusProvider objFPSP = (FilePrivacyStatusProvider)objField.GetValue(null);
			if (objFPSP != null)
			{
				((System.Timers.Timer)typeof(FilePrivacyStatusProvider).GetField("_objTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objFPSP)).Dispose();
				objField.SetValue(null, null);
			}
			// This comes last because it stops the server and deletes the folder.
			base.Dispose();
		}

		/// <summary>
		/// A file of the backup list, backed up by one pass of ArbussingManager.
		/// </summary>
		public LornenoFile NewBackedUpFile(string strName)
		{
			// The file goes under Root, which the fixture configures as the watch location.
			string strPath = Path.Combine(Root, strName);
			File.WriteAllText(strPath, "the content of " + strName);
			LornenoListManager.CreateLornenoListManager().AddLornenoFile(strPath);
			ManualResetEvent evtDone = new ManualResetEvent(false);
			// The handler is added before LornenoNow so a fast completion is not missed.
			StaticEventHandler dlgDone = delegate() { evtDone.Set(); };
			ArbussingManager.OnCompleteArbussing += dlgDone;
			ArbussingManager objArbussingMgr = new ArbussingManager();
			try
			{
				objArbussingMgr.LornenoNow(new LornenoFile[] { LornenoListManager.CreateLornenoListManager().GetLornenoFileByPath(strPath) });
				Wait(evtDone);
			}
			finally
			{
				// OnCompleteArbussing is static. Without removal, a later pass would set this
				// finished event and the delegate would keep the event alive.
				ArbussingManager.OnCompleteArbussing -= dlgDone;
				objArbussingMgr.Dispose();
			}
			LornenoFile objAF = LornenoListManager.CreateLornenoListManager().GetLornenoFileByPath(strPath);
			Assert.Equal(LornenoFileState.Arbussed, objAF.FileState);
			return objAF;
		}
	}

	/// <summary>
	/// All tests in the collection share one fixture and run one after another. They have to,
	/// because the configuration, the database and the backup list are one per process.
	/// </summary>
	[CollectionDefinition("Sharing")]
	public class SharingCollection : ICollectionFixture<SharingFixture>
	{
	}

	/// <summary>
	/// Sharing, publishing and the privacy status of backed-up files, and the server's file list,
	/// through CollaborationServiceManager, PublishingServiceManager, FilePrivacyStatusProvider and
	/// ParkingLotManager.
	/// </summary>
	[Collection("Sharing")]
	public class SharingTests
	{
		private SharingFixture _Fixture;

		public SharingTests(SharingFixture objFixture)
		{
			_Fixture = objFixture;
		}

		[Fact]
		public void AShareIsListedWithItsMemberAndContentAndAMemberDeletedIsGone()
		{
			CollaborationServiceManager objCSM = new CollaborationServiceManager();
			LornenoShare objShare = new LornenoShare();
			objShare.Name = "holiday";
			objShare.Type = ShareType.Share;
			LornenoShareMember objModerator = new LornenoShareMember();
			LornenoShareMember objFriend = new LornenoShareMember();
			objFriend.EmailID = "friend@example.org";
			LornenoShareContent objContent = new LornenoShareContent();
			objContent.LornenoShareContentID = "FILE-1";
			objContent.Path = Path.Combine(_Fixture.Root, "photo.jpg");

			Assert.True(objCSM.AddShare(objShare, objModerator, new LornenoShareMember[] { objFriend }, new LornenoShareContent[] { objContent }));
			LornenoShare[] arrShares = objCSM.GetShares(objModerator, ShareType.Share);

			Assert.Single(arrShares);
			Assert.Equal("holiday", arrShares[0].Name);
			LornenoShareMember[] arrMembers = objCSM.GetMembers(arrShares[0]);
			Assert.Single(arrMembers);
			Assert.Equal("friend@example.org", arrMembers[0].EmailID);
			LornenoShareContent[] arrContents = objCSM.GetContents(arrShares[0]);
			Assert.Single(arrContents);
			Assert.Equal(objContent.Path, arrContents[0].Path);

			// Deleting every listed member leaves the share with none.
			Assert.True(objCSM.DeleteMember(arrShares[0], objModerator, arrMembers));
			Assert.Empty(objCSM.GetMembers(arrShares[0]));
		}

		[Fact]
		public void ABackedUpFilePublishedIsReportedPublishedAndUnpublishedPrivate()
		{
			LornenoFile objAF = _Fixture.NewBackedUpFile("report.txt");
			Member objMember = new Member();
			objMember.MemberID = ConfigurationManager.CreateConfiguration().GetMemberShipConfiguration().MemberID;
			PublishingServiceManager objPSM = new PublishingServiceManager();
			Exception exFailure = null;
			// A failure reported through the event is kept so the asserts below can require it to
			// be null.
			objPSM.PublishOperationCompleted += delegate(PublishEventArgs e) { exFailure = e.Exception; };
			FilePrivacyStatusProvider objFPSP = FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
			// An AutoResetEvent is consumed by each Wait, so the second Wait needs a fresh change
			// raised after Unpublish.
			AutoResetEvent evtChanged = new AutoResetEvent(false);
			objFPSP.FilePrivacyStatusChanged += delegate(object sender, EventArgs e) { evtChanged.Set(); };

			objPSM.Publish(objMember, new LornenoFile[] { objAF });
			Assert.Null(exFailure);
			// The provider's own timer brings the status from the server.
			Wait(evtChanged);
			Assert.True(objFPSP.IsPublished(objAF.LornenoFileID));

			objPSM.Unpublish(objMember, new LornenoFile[] { objAF });
			Assert.Null(exFailure);
			Wait(evtChanged);
			Assert.True(objFPSP.IsPrivate(objAF.LornenoFileID));
		}

		[Fact]
		public void AParkingResolverWithoutFiltersFailsToInitialize()
		{
			ConfigurationManager objCM = ConfigurationManager.CreateConfiguration();
			ConfigFilter[] arrFilters = objCM.GetFiltersConfiguration();
			// The filters are shared by the other tests in the collection, so they are put back in
			// finally even when the assert fails.
			objCM.SetFiltersConfiguration(null);
			try
			{
				Assert.Throws<ParkingResolverInitException>(() => new ParkingResolver());
			}
			finally
			{
				objCM.SetFiltersConfiguration(arrFilters);
			}
		}

		[Fact]
		public void AFileDeletedOnTheServerLeavesTheBackupList()
		{
			// Two files are backed up so the kept one shows that only the deleted file leaves the
			// list.
			LornenoFile objKept = _Fixture.NewBackedUpFile("kept.txt");
			LornenoFile objGone = _Fixture.NewBackedUpFile("gone.txt");
			Member objMember = new Member();
			objMember.MemberID = ConfigurationManager.CreateConfiguration().GetMemberShipConfiguration().MemberID;
			ManualResetEvent evtDone = new ManualResetEvent(false);
			EventHandler dlgDeleted = delegate(object sender, EventArgs e) { evtDone.Set(); };
			// OnServerFilesDeleted is static, so the handler is removed in finally.
			ServiceManager.OnServerFilesDeleted += dlgDeleted;
			try
			{
				new ServiceManager().DeleteServerFiles(objMember, new LornenoFile[] { objGone });
				Wait(evtDone);
			}
			finally
			{
				ServiceManager.OnServerFilesDeleted -= dlgDeleted;
			}

			string strStatus = null;
			// The event is manual-reset and still set from the delete, so it must be reset before
			// it is reused.
			evtDone.Reset();
			OnServerImageDSHandler dlgImage = delegate(string status) { strStatus = status; evtDone.Set(); };
			ParkingLotManager.OnServerImageDS += dlgImage;
			ParkingLotManager objPLM = new ParkingLotManager();
			try
			{
				objPLM.GetServerImageDS();
				Wait(evtDone);
			}
			finally
			{
				ParkingLotManager.OnServerImageDS -= dlgImage;
			}

			Assert.Equal("Success", strStatus);
			Assert.Empty(objPLM.GetModifiedFiles());
			LornenoListManager objLLM = LornenoListManager.CreateLornenoListManager();
			Assert.NotNull(objLLM.GetLornenoFile(objKept.LornenoFileID));
			Assert.Null(objLLM.GetLornenoFile(objGone.LornenoFileID));
		}
	}
}
