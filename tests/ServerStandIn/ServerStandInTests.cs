using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Lorneno.Client.Base;
using Lorneno.Common;
using Lorneno.Server;
using LornenoServer;
using Xunit;
using ContentFile = Lorneno.Server.ContentManagementService.LornenoFile;
using ContentMember = Lorneno.Server.ContentManagementService.Member;
using Device = Lorneno.Server.ContentManagementService.Device;
using Member = Lorneno.Server.MemberManagementService.Member;

namespace Lorneno.Tests.ServerStandIn
{
	/// <summary>
	/// The stand-in server, started in-process on a free port with the member of tests/app.config,
	/// answering the client's service agents.
	/// </summary>
	public class ServerStandInTests : IDisposable
	{
		private const string MemberID = "MEMBER-TEST";
		/// <summary>
		/// A new folder per instance; xUnit makes a new instance for each test, so every test gets
		/// its own server and data.
		/// </summary>
		private string _strFolder = Path.Combine(Path.GetTempPath(), "lorneno-server-" + Guid.NewGuid().ToString("N"));
		private StandInServer _objServer;
		private string _strUrl;

		public ServerStandInTests()
		{
			// Port 0 lets the system pick a free loopback port. The listener is stopped before the
			// server starts so the server can bind that port itself.
			TcpListener objPort = new TcpListener(IPAddress.Loopback, 0);
			objPort.Start();
			ServerSettings objSettings = ServerSettings.Load();
			objSettings.Port = ((IPEndPoint)objPort.LocalEndpoint).Port;
			objSettings.DataFolder = _strFolder;
			objPort.Stop();
			_objServer = new StandInServer(objSettings);
			_objServer.Start();
			_strUrl = "http://127.0.0.1:" + objSettings.Port + "/";
		}

		public void Dispose()
		{
			_objServer.Dispose();
			// This comes after the server's Dispose so the server is no longer using the folder
			// when it is deleted with everything in it.
			Directory.Delete(_strFolder, true);
		}

		private MemberManagementServiceAgent CreateMemberAgent()
		{
			return new MemberManagementServiceAgent(_strUrl + "MemberManagement.asmx", MemberID, new ConfigProxyInformation());
		}

		private ContentManagementServiceAgent CreateContentAgent()
		{
			return new ContentManagementServiceAgent(_strUrl + "CntntMgmtSvc.asmx", MemberID, new ConfigProxyInformation());
		}

		private static ContentFile NewFile(string strID, long lnRenderedSize)
		{
			ContentFile objAF = new ContentFile();
			objAF.LornenoFileID = strID;
			objAF.Name = strID + ".txt";
			objAF.RenderedSize = lnRenderedSize;
			return objAF;
		}

		/// <summary>
		/// A fixed seed gives the same bytes on every run, so a failing comparison can be repeated.
		/// </summary>
		private static byte[] Bytes(int iSize, int iSeed)
		{
			byte[] arrData = new byte[iSize];
			new Random(iSeed).NextBytes(arrData);
			return arrData;
		}

		[Fact]
		public void SignInWithTheRightPasswordReturnsTheMemberAndWithAWrongOneFails()
		{
			Member objLogin = new Member();
			objLogin.LoginID = "tester";
			objLogin.Password = "secret";

			Member objMember = CreateMemberAgent().Authenticate(objLogin);

			Assert.Equal(MemberID, objMember.MemberID);
			Assert.True(objMember.IsActive);

			objLogin.Password = "wrong";
			Assert.Throws<LornenoServerException>(() => CreateMemberAgent().Authenticate(objLogin));
		}

		[Fact]
		public void MembershipFiguresComeBackAfterAnUpload()
		{
			CreateContentAgent().ContentLorneno(NewFile("F1", 3000), null, Bytes(3000, 1));

			Member objMember = new Member();
			objMember.MemberID = MemberID;
			Lorneno.Server.MemberManagementService.MemberShip objMemberShip = CreateMemberAgent().GetMembership(objMember);

			// Balance is SpaceAllocated minus SpaceOccupied: 100000 - 3000 = 97000.
			Assert.Equal(100000, objMemberShip.SpaceAllocated);
			Assert.Equal(3000, objMemberShip.SpaceOccupied);
			Assert.Equal(97000, objMemberShip.Balance);
			Assert.Equal(new DateTime(2030, 12, 31), objMemberShip.ExpirationDate);
		}

		[Fact]
		public void ADeviceAddedIsListed()
		{
			ContentMember objMember = new ContentMember();
			objMember.MemberID = MemberID;
			Device objDevice = new Device();
			objDevice.DeviceID = "D1";
			objDevice.Name = "laptop";

			CreateContentAgent().AddDevice(objMember, objDevice);
			Device[] arrDevices = CreateContentAgent().GetDevices(objMember);

			Assert.Single(arrDevices);
			Assert.Equal("D1", arrDevices[0].DeviceID);
			Assert.Equal("laptop", arrDevices[0].Name);
		}

		[Fact]
		public void AnUploadInSeveralChunksComesBackWholeThroughGetContent()
		{
			byte[] arrData = Bytes(2500, 2);
			ContentManagementServiceAgent objAgent = CreateContentAgent();

			// The whole length of 2500 is declared up front, and the data goes up in three chunks:
			// bytes 0-999, 1000-1999, then 2000-2499 with the finish.
			ContentFile objAF = objAgent.StartContentArbussing(NewFile("F2", arrData.Length), Sub(arrData, 0, 1000));
			Assert.Equal(arrData.Length, objAF.RenderedSize);
			objAF = objAgent.LornenoContent(objAF, Sub(arrData, 1000, 1000));
			objAF = objAgent.FinishContentArbussing(objAF, null, Sub(arrData, 2000, 500));
			Assert.Equal(Lorneno.Server.ContentManagementService.LornenoFileState.Arbussed, objAF.FileState);

			MemoryStream ms = new MemoryStream();
			// Each read starts at the bytes gathered so far, so the offsets are 0, 700, 1400 and
			// 2100, and the last read returns the remaining 400.
			while (ms.Length < objAF.RenderedSize)
			{
				byte[] arrChunk = CreateContentAgent().GetContent(objAF, ms.Length, 700).Data;
				ms.Write(arrChunk, 0, arrChunk.Length);
			}
			Assert.Equal(arrData, ms.ToArray());
		}

		[Fact]
		public void AnUploadPastTheMembersSpaceIsRefusedWithCNTNTSVC1()
		{
			// 100001 is one byte over the 100000 allocated in the membership test, so the size
			// alone triggers the refusal.
			LornenoServerException ex = Assert.Throws<LornenoServerException>(() => CreateContentAgent().StartContentArbussing(NewFile("F3", 100001), Bytes(10, 3)));

			Assert.Equal("CNTNTSVC1", ex.ErrorCode);
		}

		[Fact]
		public void GetContentOfAFileNotOnTheServerFailsWithCNTNTSVC4()
		{
			// F4 is never uploaded, and this test has a server folder of its own.
			LornenoServerException ex = Assert.Throws<LornenoServerException>(() => CreateContentAgent().GetContent(NewFile("F4", 10), 0, 10));

			Assert.Equal("CNTNTSVC4", ex.ErrorCode);
		}

		/// <summary>
		/// Array.Copy throws if the slice runs past the end of the data.
		/// </summary>
		private static byte[] Sub(byte[] arrData, int iOffset, int iLength)
		{
			byte[] arrPart = new byte[iLength];
			Array.Copy(arrData, iOffset, arrPart, 0, iLength);
			return arrPart;
		}
	}
}
