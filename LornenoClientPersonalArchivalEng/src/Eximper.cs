namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for Eximper.
	/// </summary>
	public class Eximper
	{		
		/// <summary>
		/// Has no members beyond an empty constructor.
		/// </summary>
		public Eximper()
		{			
		}
	}
}
