using Lorneno.Client.Base;
using Lorneno.Client.Resources;			
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;


namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for Archiver.
	/// </summary>
	public class Archiver
	{			
		/// <summary>
		/// Constructor.
		/// </summary>
		public Archiver()
		{			
		}		
		

		/// <summary>
		/// Archive the job.
		/// </summary>
		/// <param name="job">ArchivalJob</param>
		public void ArchiveJob(ArchivalJob job)
		{	
			
		}
		
		/// <summary>
		/// Archive the job.
		/// </summary>
		/// <param name="jobs">ArchivalJobs</param>
		public void ArchiveJob(ArchivalJobs jobs)
		{			
		}


		/// <summary>
		/// Compress the file.
		/// </summary>
		/// <param name="file">ArchivalFile</param>
		private void CompressFile(ArchivalFile file)
		{

		}						
	}
}
