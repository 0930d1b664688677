using System;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A request to run an archival job: which job, full or incremental, and whether the scheduler
	/// started it (then no one is asked anything).
	/// </summary>
	public class ArchivalOperation
	{
		private string _ArchivalJobID;
		private ArchivalType _ArchivalType;
		private bool _IsScheduled;

		public ArchivalOperation()
		{
		}

		public string ArchivalJobID
		{
			get {return _ArchivalJobID;}
			set {_ArchivalJobID = value;}
		}

		public ArchivalType ArchivalType
		{
			get {return _ArchivalType;}
			set {_ArchivalType = value;}
		}

		public bool IsScheduled
		{
			get {return _IsScheduled;}
			set {_IsScheduled = value;}
		}
	}
}
