/*
 * Holds the settings of one arbussing policy as plain strings: an ID, a name, a description, file
 * types, a recurrence pattern ID and five Misc slots. Each property reads and writes its own
 * private field with no checks, so every value is null until a caller sets it.
 */
using Lorneno.Common;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for ArbussingPolicy.
	/// </summary>
	public class ArbussingPolicy
	{
		public ArbussingPolicy()
		{
		}

		private string _strArbussingPolicyID;
		private string _strName;
		private string _strDescription;
		/// <summary>
		/// Kept as one unparsed string; the class does no splitting, trimming or format check of
		/// the file types it holds.
		/// </summary>
		private string _strFileTypes;
		private string _strRecurrencePatternID;
		private string _strMisc1;
		private string _strMisc2;
		private string _strMisc3;
		private string _strMisc4;
		private string _strMisc5;

		public string ArbussingPolicyID 
		{ 
			get {return _strArbussingPolicyID;} 
			set {_strArbussingPolicyID=value;}
		}
		
		public string Name 
		{ 
			get {return _strName;} 
			set {_strName=value;}
		}
		
		public string Description 
		{ 
			get {return _strDescription;} 
			set {_strDescription=value;}
		}
		
		public string FileTypes 
		{ 
			get {return _strFileTypes;} 
			set {_strFileTypes=value;}
		}
		
		public string RecurrencePatternID 
		{ 
			get {return _strRecurrencePatternID;} 
			set {_strRecurrencePatternID=value;}
		}
		
		public string Misc1 
		{ 
			get {return _strMisc1;} 
			set {_strMisc1=value;}
		}
		
		public string Misc2 
		{ 
			get {return _strMisc2;} 
			set {_strMisc2=value;}
		}
		
		public string Misc3 
		{ 
			get {return _strMisc3;} 
			set {_strMisc3=value;}
		}
		
		public string Misc4 
		{ 
			get {return _strMisc4;} 
			set {_strMisc4=value;}
		}
		
		public string Misc5 
		{ 
			get {return _strMisc5;} 
			set {_strMisc5=value;}
		}

	}
}
