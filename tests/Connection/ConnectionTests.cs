using System;
using System.IO;
using System.Threading;
using Lorneno.Client;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Xunit;
using static Lorneno.Tests.StandInClientFixture;

namespace Lorneno.Tests.Connection
{
	/// <summary>
	/// The client against the stand-in server, with the member of tests/app.config signed in and a
	/// backup list of its own.
	/// </summary>
	public class ConnectionFixture : StandInClientFixture
	{
		public ConnectionFixture() : base("connection")
		{
			UseMember(Backup.BackupTests.SignIn("tester", "secret"));
		}
	}

	/// <summary>
	/// `run` watching the connection (ConnectionManager) and backing up the list's changes.
	/// </summary>
	public class ConnectionTests : IClassFixture<ConnectionFixture>
	{
		private ConnectionFixture _Fixture;

		public ConnectionTests(ConnectionFixture objFixture)
		{
			_Fixture = objFixture;
		}

		[Fact]
		public void AFileChangedWhileTheServerWasAwayIsBackedUpWhenTheConnectionComesBack()
		{
			ConfigurationManager objCM = ConfigurationManager.CreateConfiguration();
			objCM.GetApplicationConfiguration().PingerInterval = 200;
			LornenoListManager objLLM = LornenoListManager.CreateLornenoListManager();
			string strPath = Path.Combine(_Fixture.Root, "a.txt");
			ManualResetEvent evtDisconnected = new ManualResetEvent(false);
			ManualResetEvent evtBackedUp = new ManualResetEvent(false);
			ManualResetEvent evtIdle = new ManualResetEvent(false);
			StaticEventHandler dlgDisconnected = delegate() { evtDisconnected.Set(); };
			LornenoHandler dlgBackedUp = delegate(LornenoFile objAF) { if (objAF.ClientLocation == strPath) evtBackedUp.Set(); };
			// The backup changes the list, so a pass that finds nothing left follows it.
			StaticEventHandler dlgIdle = delegate() { if (evtBackedUp.WaitOne(0)) evtIdle.Set(); };
			ConnectionManager.OnDisconnection += dlgDisconnected;
			ArbussingManager.OnEndLorneno += dlgBackedUp;
			ArbussingManager.onNoArbussableFiles += dlgIdle;
			Program.WatchConnection(objCM);
			ArbussingManager objAM = Program.BackUpChanges(objLLM);
			try
			{
				_Fixture._objServer.Dispose();
				File.WriteAllText(strPath, "changed while the server was away");
				objLLM.AddLornenoFile(strPath);
				Wait(evtDisconnected);
				_Fixture._objServer.Start();
				Wait(evtBackedUp);
				Wait(evtIdle);
			}
			finally
			{
				ConnectionManager.OnDisconnection -= dlgDisconnected;
				ArbussingManager.OnEndLorneno -= dlgBackedUp;
				ArbussingManager.onNoArbussableFiles -= dlgIdle;
				objAM.Dispose();
			}

			Assert.NotEmpty(Directory.GetFiles(_Fixture.ServerFolder, "*" + objLLM.GetLornenoFileByPath(strPath).LornenoFileID + "*", SearchOption.AllDirectories));
		}
	}
}
