namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// How the application is set going; its name is written to the configuration's
	/// Application section (ApplicatonType).
	/// </summary>
	public enum ApplicationType
	{
		/// <summary>
		/// The user starts backups himself.
		/// </summary>
		ManualLorneno
	}
}
