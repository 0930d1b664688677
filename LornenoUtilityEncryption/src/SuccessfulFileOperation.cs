using System;

namespace Lorneno.Utility.Encryption
{
	/// <summary>
	/// A file of a batch that was encrypted or decrypted.
	/// </summary>
	public class SuccessfulFileOperation : EventArgs
	{
		private string _FileName=null;

		public string FileName
		{
			get
			{
				return _FileName;
			}
			set
			{
				_FileName=value;
			}
		}
	}
}
