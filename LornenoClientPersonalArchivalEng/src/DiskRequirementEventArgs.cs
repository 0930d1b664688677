/*
 * Carries a required disk-space amount as a long. Unlike the other event argument classes here, it
 * does not derive from EventArgs.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for DiskRequirementEventArgs.
	/// </summary>
	public class DiskRequirementEventArgs
	{
		private long lnDiskSpaceRequired;
		public DiskRequirementEventArgs(long diskSpaceRequired)
		{
			lnDiskSpaceRequired = diskSpaceRequired;
		}

		public long DiskSpaceRequired
		{
			get
			{
				return lnDiskSpaceRequired;
			}
		}
	}
}
