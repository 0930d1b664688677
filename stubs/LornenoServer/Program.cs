// Stand-in for the client's web services (stubs/LornenoServer), run under Mono:
//   mono LornenoServer.exe                 listens on the port of its .config file until stopped
//   mono LornenoServer.exe encrypt <text>  prints <text> encrypted as the client's appSettings hold the
//                                          service addresses (RijndaelCryptoHelper, general crypto settings)
using System;
using System.Threading;
using Lorneno.Common;

namespace LornenoServer
{
	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length == 2 && args[0] == "encrypt")
			{
				Console.WriteLine(RijndaelCryptoHelper.Encrypt(args[1], new CryptoSettingsGenerator().GetGeneralCryptoSettings()));
				return 0;
			}
			if (args.Length != 0)
			{
				Console.Error.WriteLine("usage: LornenoServer.exe [encrypt <text>]");
				return 2;
			}
			ServerSettings objSettings = ServerSettings.Load();
			StandInServer objServer = new StandInServer(objSettings);
			objServer.Log = Console.Out;
			objServer.Start();
			Console.WriteLine("LornenoServer listening on http://127.0.0.1:{0}/ (data in {1})", objSettings.Port, objSettings.GetDataFolderPath());
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
