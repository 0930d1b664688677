/*
 * Backs up files to a server through ArbussingManager and restores them through RetrievalManager
 * and Program.Restore, using the client setup that StandInClientFixture provides. The fixture
 * enlarges the reference pool and signs in once. All classes in the "Backup" collection share it
 * and do not run in parallel with each other. Each helper hooks a static event, starts the
 * asynchronous operation, blocks in Wait until the event fires, and unhooks afterwards, mostly in
 * a finally block, so handlers do not pile up across tests.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Lorneno.Client;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Xunit;
using static Lorneno.Tests.StandInClientFixture;

namespace Lorneno.Tests.Backup
{
	/// <summary>
	/// The client against the stand-in server, with the member of tests/app.config signed in.
	/// </summary>
	public class BackupFixture : StandInClientFixture
	{
		public BackupFixture() : base("backup")
		{
			ConfigurationManager objCM = ConfigurationManager.CreateConfiguration();
			// The reference pool may hold as much as the backup list (the default is 20 percent of it).
			ConfigRefPool objRefPool = objCM.GetReferencePoolConfiguration();
			objRefPool.Size = 100;
			// Written back before sign-in, so every backup in the collection runs with the larger
			// pool.
			objCM.SetReferencePoolConfiguration(objRefPool);
			// The signed-in member becomes the fixture's member for all the tests.
			UseMember(BackupTests.SignIn("tester", "secret"));
		}
	}

	/// <summary>
	/// The collection gives every class marked "Backup" one BackupFixture instance and keeps those
	/// classes from running in parallel.
	/// </summary>
	[CollectionDefinition("Backup")]
	public class BackupCollection : ICollectionFixture<BackupFixture>
	{
	}

	/// <summary>
	/// Backing up files whole and as differences, restoring them, the member's space and sign-in,
	/// through ArbussingManager, RetrievalManager and ServiceManager.
	/// </summary>
	[Collection("Backup")]
	public class BackupTests
	{
		private BackupFixture _Fixture;

		public BackupTests(BackupFixture objFixture)
		{
			_Fixture = objFixture;
		}

		/// <summary>
		/// Signs in as `run` does; the member of OnLoginSuccess.
		/// </summary>
		internal static Member SignIn(string strLoginID, string strPassword)
		{
			Member objSignedIn = null;
			ManualResetEvent evtDone = new ManualResetEvent(false);
			ServiceManager.MemberHandler dlgSuccess = delegate(Member objMember) { objSignedIn = objMember; evtDone.Set(); };
			// Hooked before Login is called, so a success raised before Login returns is not
			// missed.
			ServiceManager.OnLoginSuccess += dlgSuccess;
			Member objLogin = new Member();
			objLogin.LoginID = strLoginID;
			objLogin.Password = strPassword;
			new ServiceManager().Login(objLogin);
			// Blocks until OnLoginSuccess has set the member.
			Wait(evtDone);
			ServiceManager.OnLoginSuccess -= dlgSuccess;
			return objSignedIn;
		}

		/// <summary>
		/// A text file of iLines numbered lines, in the backup list.
		/// </summary>
		private LornenoFile NewListedFile(string strName, int iLines)
		{
			string strPath = Path.Combine(_Fixture.Root, strName);
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < iLines; i++)
				sb.AppendLine("line " + i + " of " + strName);
			File.WriteAllText(strPath, sb.ToString());
			LornenoListManager.CreateLornenoListManager().AddLornenoFile(strPath);
			// The file is read back by path to get the list's own record, which carries the ID
			// that the backup and restore use.
			return LornenoListManager.CreateLornenoListManager().GetLornenoFileByPath(strPath);
		}

		/// <summary>
		/// One pass of ArbussingManager over the files, as `backup` runs it.
		/// </summary>
		private static void Backup(params LornenoFile[] arrAFs)
		{
			ManualResetEvent evtDone = new ManualResetEvent(false);
			StaticEventHandler dlgDone = delegate() { evtDone.Set(); };
			// Hooked before LornenoNow, so a completion raised early is still caught.
			ArbussingManager.OnCompleteArbussing += dlgDone;
			ArbussingManager objArbussingMgr = new ArbussingManager();
			try
			{
				objArbussingMgr.LornenoNow(arrAFs);
				Wait(evtDone);
			}
			finally
			{
				ArbussingManager.OnCompleteArbussing -= dlgDone;
				// Unhooked and disposed even if the wait throws.
				objArbussingMgr.Dispose();
			}
		}

		/// <summary>
		/// RetrievalManager restoring the listed files to their place, as `restore` does.
		/// </summary>
		private static void Restore(params string[] arrPaths)
		{
			LornenoFilesEx objAFs = new LornenoFilesEx();
			foreach (string strPath in arrPaths)
				objAFs.Add(LornenoListManager.CreateLornenoListManager().GetLornenoFileByPath(strPath));
			ManualResetEvent evtDone = new ManualResetEvent(false);
			StaticEventHandler dlgDone = delegate() { evtDone.Set(); };
			RetrievalManager.OnCompleteRetrieval += dlgDone;
			try
			{
				new RetrievalManager().RetrieveNow(objAFs, true, true);
				Wait(evtDone);
			}
			finally
			{
				RetrievalManager.OnCompleteRetrieval -= dlgDone;
			}
		}

		[Fact]
		public void TwoFilesBackedUpDeletedAndRestoredComeBackWithTheSameBytes()
		{
			LornenoFile objA = NewListedFile("a.txt", 300);
			LornenoFile objB = NewListedFile("b.txt", 500);
			// The bytes are captured before the backup, since the files are deleted before the
			// restore.
			byte[] arrA = File.ReadAllBytes(objA.ClientLocation);
			byte[] arrB = File.ReadAllBytes(objB.ClientLocation);

			Backup(objA, objB);
			File.Delete(objA.ClientLocation);
			File.Delete(objB.ClientLocation);
			Restore(objA.ClientLocation, objB.ClientLocation);

			Assert.Equal(arrA, File.ReadAllBytes(objA.ClientLocation));
			Assert.Equal(arrB, File.ReadAllBytes(objB.ClientLocation));
		}

		[Fact]
		public void AChangedFileGoesUpAsARecipeSmallerThanItselfAndRestoresToItsNewBytes()
		{
			// 2000 lines come to about 38 KB, so one inserted line leaves a recipe far under a
			// tenth of the file.
			LornenoFile objAF = NewListedFile("c.txt", 2000);
			Backup(objAF);

			string strText = File.ReadAllText(objAF.ClientLocation);
			File.WriteAllText(objAF.ClientLocation, strText.Insert(strText.Length / 2, "a new line in the middle\n"));
			// The write time is moved a minute ahead so the file counts as changed since the
			// backup, even within the same clock tick.
			File.SetLastWriteTimeUtc(objAF.ClientLocation, DateTime.UtcNow.AddMinutes(1));
			// Adds the file again by path only, so the list takes its new state.
			LornenoFile objChanged = new LornenoFile();
			objChanged.ClientLocation = objAF.ClientLocation;
			LornenoListManager.CreateLornenoListManager().AddLornenoFile(objChanged);
			byte[] arrNew = File.ReadAllBytes(objAF.ClientLocation);
			// Stays -1 unless OnEndLornenoRecipe fires, which fails the InRange check.
			double dRecipeSize = -1;
			DiffArbussingProgress dlgRecipe = delegate(double dTotalSize, LornenoFile objDone) { dRecipeSize = dTotalSize; };
			ArbussingManager.OnEndLornenoRecipe += dlgRecipe;
			try
			{
				Backup(LornenoListManager.CreateLornenoListManager().GetLornenoFileByPath(objAF.ClientLocation));
			}
			finally
			{
				ArbussingManager.OnEndLornenoRecipe -= dlgRecipe;
			}
			File.Delete(objAF.ClientLocation);
			Restore(objAF.ClientLocation);

			// The recipe must be at least 1 byte and at most a tenth of the new file; at about 38
			// KB that is roughly 3.8 KB.
			Assert.InRange(dRecipeSize, 1, arrNew.Length / 10);
			Assert.Equal(arrNew, File.ReadAllBytes(objAF.ClientLocation));
		}

		[Fact]
		public void AFileTheBackupListNoLongerHoldsIsRestoredByTheStartFromTheServersFileList()
		{
			LornenoFile objAF = NewListedFile("gone.txt", 200);
			byte[] arrBytes = File.ReadAllBytes(objAF.ClientLocation);
			Backup(objAF);
			// Deleted while `run` watched; a new process starts with an empty recycle list.
			File.Delete(objAF.ClientLocation);
			LornenoListManager objLLM = LornenoListManager.CreateLornenoListManager();
			objLLM.DeleteLornenoFile(objLLM.GetLornenoFileByPath(objAF.ClientLocation));
			objLLM.DeleteLornenoFilesFromRecycleBin(objLLM.GetRecycleLornenoFiles());
			ConfigurationManager objCM = ConfigurationManager.CreateConfiguration();
			// Program.Restore is given the configuration holding the member's password.
			objCM.GetMemberShipConfiguration().Password = "secret";

			// The list no longer has the path, so the file has to be found through the server's
			// file list; exit code 0 is success.
			Assert.Equal(0, Program.Restore(objCM, new string[] { objAF.ClientLocation }));
			Assert.Equal(arrBytes, File.ReadAllBytes(objAF.ClientLocation));
		}

		[Fact]
		public void ABackupPastTheMembersSpaceRaisesOnSpaceExccededAndStoresNothing()
		{
			// 6000 lines, more than 100000 bytes, past the member's space.
			LornenoFile objAF = NewListedFile("big.txt", 6000);
			ManualResetEvent evtDone = new ManualResetEvent(false);
			StaticEventHandler dlgDone = delegate() { evtDone.Set(); };
			ArbussingManager.OnSpaceExcceded += dlgDone;
			ArbussingManager objArbussingMgr = new ArbussingManager();
			try
			{
				objArbussingMgr.LornenoNow(new LornenoFile[] { objAF });
				Wait(evtDone);
			}
			finally
			{
				ArbussingManager.OnSpaceExcceded -= dlgDone;
				objArbussingMgr.Dispose();
			}

			Assert.True(new FileInfo(objAF.ClientLocation).Length > 100000);
			// No file on the server carries the file's ID in its name, so nothing of it was
			// stored.
			Assert.Empty(Directory.GetFiles(_Fixture.ServerFolder, "*" + objAF.LornenoFileID + "*", SearchOption.AllDirectories));
		}

		/// <summary>
		/// The status that OnLogin reports for signing in as the tester with this password.
		/// </summary>
		private static LoginStatus SignInStatus(string strPassword)
		{
			// Stays Success if OnLogin never sets it, which fails the tests that expect Failure or
			// Error.
			LoginStatus enStatus = LoginStatus.Success;
			ManualResetEvent evtDone = new ManualResetEvent(false);
			ServiceManager.LoginStatusHandler dlgLogin = delegate(LoginStatus enLogin) { enStatus = enLogin; evtDone.Set(); };
			ServiceManager.OnLogin += dlgLogin;
			try
			{
				Member objLogin = new Member();
				objLogin.LoginID = "tester";
				objLogin.Password = strPassword;
				new ServiceManager().Login(objLogin);
				Wait(evtDone);
			}
			finally
			{
				ServiceManager.OnLogin -= dlgLogin;
			}
			return enStatus;
		}

		[Fact]
		public void SigningInReportsAWrongPasswordAsFailureAndAnyOtherErrorAsError()
		{
			Assert.Equal(LoginStatus.Failure, SignInStatus("wrong"));

			// an answer that is no SOAP message reports Error
			TcpListener objListener = new TcpListener(IPAddress.Loopback, 0);
			objListener.Start();
			new Thread(delegate()
			{
				using (Socket objSocket = objListener.AcceptSocket())
				{
					objSocket.Receive(new byte[65536]);
					objSocket.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nContent-Length: 6\r\nConnection: close\r\n\r\nno xml"));
				}
			}).Start();
			ConfigurationManager objCM = ConfigurationManager.CreateConfiguration();
			ConfigWebConnection[] arrConnections = objCM.GetWebConnectionConfiguration();
			// Only the connection at index 1 is changed, to the listener's port; the scheme, host
			// and path stay as they were.
			string strAddress = arrConnections[1].ServiceAddress;
			UriBuilder objUri = new UriBuilder(strAddress);
			objUri.Port = ((IPEndPoint)objListener.LocalEndpoint).Port;
			arrConnections[1].ServiceAddress = objUri.Uri.ToString();
			objCM.SetWebConnectionConfiguration(arrConnections);
			try
			{
				Assert.Equal(LoginStatus.Error, SignInStatus("secret"));
			}
			finally
			{
				// The address is put back and the listener stopped, so later sign-ins reach the
				// server again.
				arrConnections[1].ServiceAddress = strAddress;
				objCM.SetWebConnectionConfiguration(arrConnections);
				objListener.Stop();
			}
		}
	}
}
