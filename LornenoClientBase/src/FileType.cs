/*
 * Pairs a file extension with a free-text Details string; both are plain serializable properties
 * with null defaults.
 */
using System;


namespace Lorneno.Client.Base
{ 
	/// <summary>
	/// Summary description for FileType.
	/// </summary>
	[Serializable]
	public class FileType
	{

		public FileType()
		{

		}
		string _Extension;
		string _Details;
		public string Extension
		{
			get{return _Extension;}
			set{_Extension=value;}
		}
		public string Details
		{
			get{return _Details;}
			set{_Details=value;}
		}
	}
}
