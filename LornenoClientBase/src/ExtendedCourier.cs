/*
 * Carries the fields of one courier message: sender, recipients, subject and body, access codes,
 * validity, status and spare Misc slots. It is a plain serializable holder with no base class,
 * mapping attributes or checks, and each property reads and writes its own field.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for ExtendedCourier.
	/// </summary>
	[Serializable]
	public class ExtendedCourier
	{	 
	
		/// <summary>
		/// All string fields start as null and accept any value, including empty; Cc and Bcc are
		/// single strings, so no splitting into separate addresses is done here.
		/// </summary>
		string _CourierID,_MemberID,_ReceiversEmailID, _Cc, _Bcc,_Password, _PIN,_From,
			_Subject, _Message, _Status,_Misc1, _Misc2, _Misc3, _Misc4, _Misc5;
		/// <summary>
		/// Validity is an int defaulting to 0; no unit or range is enforced here.
		/// </summary>
		int _Validity;
		/// <summary>
		/// Defaults to DateTime.MinValue until assigned.
		/// </summary>
		DateTime _TransactionDate;
		public string CourierID
		{
			get{return _CourierID;}
			set{_CourierID=value;}
		}
		public string MemberID
		{
			get{return _MemberID;}
			set{_MemberID=value;}
		}
        public DateTime TransactionDate
        {
            get { return _TransactionDate; }
            set { _TransactionDate = value; }
        }
		public string ReceiversEmailID
		{
			get{return _ReceiversEmailID;}
			set{_ReceiversEmailID=value;}
		}
		public string Cc
		{
			get{return _Cc;}
			set{_Cc=value;}
		}
		public string Bcc
		{
			get{return _Bcc;}
			set{_Bcc=value;}
		}
		public int Validity
		{
			get{return _Validity;}
			set{_Validity=value;}
		}
		public string Password
		{
			get{return _Password;}
			set{_Password=value;}
		}
		public string PIN
		{
			get{return _PIN;}
			set{_PIN=value;}
		}
		
		public string From
		{
			get{return _From;}
			set{_From=value;}
		}
		public string Subject
		{
			get{return _Subject;}
			set{_Subject=value;}
		}
		public string Message
		{
			get{return _Message;}
			set{_Message=value;}
		}
		public string Status
		{
			get{return _Status;}
			set{_Status=value;}
		}
		public string Misc1
		{
			get{return _Misc1;}
			set{_Misc1=value;}
		}
		public string Misc2
		{
			get{return _Misc2;}
			set{_Misc2=value;}
		}
		public string Misc3
		{
			get{return _Misc3;}
			set{_Misc3=value;}
		}
		public string Misc4
		{
			get{return _Misc4;}
			set{_Misc4=value;}
		}
		public string Misc5
		{
			get{return _Misc5;}
			set{_Misc5=value;}
		}
public ExtendedCourier()
{
}
}
}
