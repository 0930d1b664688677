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

namespace Lorneno.Tests
{
	/// <summary>
	/// The client against the stand-in server started in-process on a free port: a first-run
	/// configuration in a temp folder, pointing at it and watching the folder.
	/// </summary>
	public class StandInClientFixture : IDisposable
	{
		public string Root;
		public string ServerFolder;
		internal StandInServer _objServer;

		public StandInClientFixture(string strName)
		{
			Root = Path.Combine(Path.GetTempPath(), "lorneno-" + strName + "-" + Guid.NewGuid().ToString("N"));
			ServerFolder = Path.Combine(Root, "server");
			Directory.CreateDirectory(Root);
			Helper.SetApplicationDataDirectory(Path.Combine(Root, "AppData"));
			ReleaseShared();
			ConfigurationManager.CreateDefaultConfiguration(Helper.GetConfigXMLPath());

			TcpListener objPort = new TcpListener(IPAddress.Loopback, 0);
			objPort.Start();
			ServerSettings objSettings = ServerSettings.Load();
			objSettings.Port = ((IPEndPoint)objPort.LocalEndpoint).Port;
			objSettings.DataFolder = ServerFolder;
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
		}

		/// <summary>
		/// Saves the signed-in member to the configuration, with its membership figures (the space left).
		/// </summary>
		protected static void UseMember(Member objMember)
		{
			ConfigurationManager objCM = ConfigurationManager.CreateConfiguration();
			ConfigMemberShip objCMS = objCM.GetMemberShipConfiguration();
			objCMS.MemberID = objMember.MemberID;
			objCMS.LoginID = objMember.LoginID;
			objCM.SetMemberShipConfiguration(objCMS);
			ManualResetEvent evtDone = new ManualResetEvent(false);
			ServiceManager.MemberShipStatusHandler dlgDone = delegate(MemberShipStatus enStatus) { evtDone.Set(); };
			ServiceManager.OnGetMemberShipStatus += dlgDone;
			new ServiceManager().GetMemberShip(objMember);
			Wait(evtDone);
			ServiceManager.OnGetMemberShipStatus -= dlgDone;
		}

		public virtual void Dispose()
		{
			_objServer.Dispose();
			ReleaseShared();
			Directory.Delete(Root, true);
		}

		public static void Wait(WaitHandle evtDone)
		{
			Assert.True(evtDone.WaitOne(30000), "timed out");
		}

		/// <summary>
		/// The configuration, the database and the backup list are one each per process and keep the
		/// folder they were made on: they are let go, to be made again on the folder now set.
		/// </summary>
		private static void ReleaseShared()
		{
			typeof(ConfigurationManager).GetField("_objConfigMgr", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			typeof(LornenoListManager).GetField("_objALM", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			DBManager.ResetDbManager();
		}
	}
}
