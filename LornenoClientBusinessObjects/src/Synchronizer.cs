using System;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Hands the records of restored files to the server, so its records follow the local ones.
	/// </summary>
	public class Synchronizer
	{
		public static Synchronizer CreateSynchronizer()
		{
			return new Synchronizer();
		}

		/// <summary>
		/// Sends the records to the server as the configured member's files (ServiceManager.UpdateServerFiles);
		/// the answer comes through ServiceManager.OnSynchronizeLornenoFiles, or OnError.
		/// </summary>
		public void SynchronizeServer(LornenoFilesEx objAFs)
		{
			LornenoFile[] arrAFs = new LornenoFile[objAFs.Count];
			objAFs.CopyTo(arrAFs, 0);
			Member objMember = new Member();
			objMember.MemberID = ConfigurationManager.CreateConfiguration().GetMemberShipConfiguration().MemberID;
			new ServiceManager().UpdateServerFiles(objMember, arrAFs);
		}
	}
}
