using System;

namespace Lorneno.Utility.Encryption
{
	/// <summary>
	/// Bytes read from the source and written to the output so far.
	/// </summary>
	public class Progress : EventArgs
	{
		private long _InBytes=0;
		private long _OutBytes=0;

		public long InBytes
		{
			get
			{
				return _InBytes;
			}
			set
			{
				_InBytes=value;
			}
		}

		public long OutBytes
		{
			get
			{
				return _OutBytes;
			}
			set
			{
				_OutBytes=value;
			}
		}
	}
}
