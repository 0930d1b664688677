namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for Indexer.
	/// </summary>	
	public class Indexer
	{
		/// <summary>
		/// Has no members beyond an empty constructor.
		/// </summary>
		public Indexer()
		{			
		}
	}
}
