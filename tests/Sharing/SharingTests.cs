using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using LornenoServer;
using Xunit;

namespace Lorneno.Tests.Sharing
{
	/// <summary>
	/// The client against the stand-in server started in-process on a free port: a first-run
	/// configuration pointing at it, the member of tests/app.config signed in, and a backup list of
	/// its own.
	/// </summary>
	public class SharingFixture : IDisposable
	{
		public string Root;
		private StandInServer _objServer;

		public SharingFixture()
		{
			Root = Path.Combine(Path.GetTempPath(), "lorneno-sharing-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Root);
			Helper.SetApplicationDataDirectory(Path.Combine(Root, "AppData"));
			DBManager.ResetDbManager();
			ResetSingleInstances();
			ConfigurationManager.CreateDefaultConfiguration(Helper.GetConfigXMLPath());

			TcpListener objPort = new TcpListener(IPAddress.Loopback, 0);
			objPort.Start();
			ServerSettings objSettings = ServerSettings.Load();
			objSettings.Port = ((IPEndPoint)objPort.LocalEndpoint).Port;
			objSettings.DataFolder = Path.Combine(Root, "server");
			objPort.Stop();
			_objServer = new StandInServer(objSettings);
			_objServer.Start();

			ConfigurationManager objCM = ConfigurationManager.CreateConfiguration();
			ConfigWebConnection[] arrConnections = objCM.GetWebConnectionConfiguration();
			foreach (ConfigWebConnection objConnection in arrConnections)
			{
				UriBuilder objUri = new UriBuilder(objConnection.ServiceAddress);
				objUri.Port = objSettings.Port;
				objConnection.ServiceAddress = objUri.Uri.ToString();
			}
			objCM.SetWebConnectionConfiguration(arrConnections);
			ConfigWatchLocation objWatchLocation = new ConfigWatchLocation();
			objWatchLocation.Path = new Location(Root).Path;
			objWatchLocation.IncludeSubDirectories = true;
			objCM.SetWatchLocationsConfiguration(new ConfigWatchLocation[] { objWatchLocation });

			Member objLogin = new Member();
			objLogin.LoginID = "tester";
			objLogin.Password = "secret";
			Member objMember = new ServiceManager().LoginSync(objLogin);
			ConfigMemberShip objCMS = objCM.GetMemberShipConfiguration();
			objCMS.MemberID = objMember.MemberID;
			objCMS.LoginID = objMember.LoginID;
			objCM.SetMemberShipConfiguration(objCMS);
			// The membership figures (the space left) are saved to the configuration.
			ManualResetEvent evtDone = new ManualResetEvent(false);
			ServiceManager.MemberShipStatusHandler dlgDone = delegate(MemberShipStatus enStatus) { evtDone.Set(); };
			ServiceManager.OnGetMemberShipStatus += dlgDone;
			new ServiceManager().GetMemberShip(objMember);
			SharingTests.Wait(evtDone);
			ServiceManager.OnGetMemberShipStatus -= dlgDone;
		}

		public void Dispose()
		{
			FieldInfo objField = typeof(FilePrivacyStatusProvider).GetField("objFilePrivacyStatusProvider", BindingFlags.NonPublic | BindingFlags.Static);
			FilePrivacyStatusProvider objFPSP = (FilePrivacyStatusProvider)objField.GetValue(null);
			if (objFPSP != null)
			{
				((System.Timers.Timer)typeof(FilePrivacyStatusProvider).GetField("_objTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objFPSP)).Dispose();
				objField.SetValue(null, null);
			}
			_objServer.Dispose();
			ResetSingleInstances();
			Directory.Delete(Root, true);
		}

		/// <summary>
		/// The configuration and the backup list are single instances, bound to the folder of their first use.
		/// </summary>
		private static void ResetSingleInstances()
		{
			typeof(ConfigurationManager).GetField("_objConfigMgr", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			typeof(LornenoListManager).GetField("_objALM", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		/// <summary>
		/// A file of the backup list, backed up by one pass of ArbussingManager.
		/// </summary>
		public LornenoFile NewBackedUpFile(string strName)
		{
			string strPath = Path.Combine(Root, strName);
			File.WriteAllText(strPath, "the content of " + strName);
			LornenoListManager.CreateLornenoListManager().AddLornenoFile(strPath);
			ManualResetEvent evtDone = new ManualResetEvent(false);
			StaticEventHandler dlgDone = delegate() { evtDone.Set(); };
			ArbussingManager.OnCompleteArbussing += dlgDone;
			ArbussingManager objArbussingMgr = new ArbussingManager();
			try
			{
				objArbussingMgr.LornenoNow(new LornenoFile[] { LornenoListManager.CreateLornenoListManager().GetLornenoFileByPath(strPath) });
				SharingTests.Wait(evtDone);
			}
			finally
			{
				ArbussingManager.OnCompleteArbussing -= dlgDone;
				objArbussingMgr.Dispose();
			}
			LornenoFile objAF = LornenoListManager.CreateLornenoListManager().GetLornenoFileByPath(strPath);
			Assert.Equal(LornenoFileState.Arbussed, objAF.FileState);
			return objAF;
		}
	}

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

		internal static void Wait(WaitHandle evtDone)
		{
			Assert.True(evtDone.WaitOne(30000), "timed out");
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
			objPSM.PublishOperationCompleted += delegate(PublishEventArgs e) { exFailure = e.Exception; };
			FilePrivacyStatusProvider objFPSP = FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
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
			LornenoFile objKept = _Fixture.NewBackedUpFile("kept.txt");
			LornenoFile objGone = _Fixture.NewBackedUpFile("gone.txt");
			Member objMember = new Member();
			objMember.MemberID = ConfigurationManager.CreateConfiguration().GetMemberShipConfiguration().MemberID;
			ManualResetEvent evtDone = new ManualResetEvent(false);
			EventHandler dlgDeleted = delegate(object sender, EventArgs e) { evtDone.Set(); };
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
