using System;

namespace Lorneno.Common
{
	/// <summary>
	/// Key and initial vector handed to RijndaelCryptoHelper.
	/// </summary>
	public class CryptoSettings
	{
		private byte[] _Key;
		private byte[] _IV;

		public CryptoSettings(byte[] arrKey, byte[] arrIV)
		{
			_Key = arrKey;
			_IV = arrIV;
		}

		public byte[] Key
		{
			get { return _Key; }
		}

		public byte[] IV
		{
			get { return _IV; }
		}
	}
}
