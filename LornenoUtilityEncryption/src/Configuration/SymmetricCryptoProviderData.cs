namespace Lorneno.Utility.Encryption.Configuration
{
	/// <summary>
	/// The settings of one named symmetric crypto provider.
	/// </summary>
	public class SymmetricCryptoProviderData
	{
		private string _Algorithm=null;
		private byte[] _Key=null;
		private int _EncryptionChunkSize=0;

		/// <summary>
		/// "Blowfish", or the name of a .NET symmetric algorithm ("Rijndael", "TripleDES", ...).
		/// </summary>
		public string Algorithm
		{
			get
			{
				return _Algorithm;
			}
			set
			{
				_Algorithm=value;
			}
		}

		public byte[] Key
		{
			get
			{
				return _Key;
			}
			set
			{
				_Key=value;
			}
		}

		/// <summary>
		/// Bytes of the source encrypted as one chunk.
		/// </summary>
		public int EncryptionChunkSize
		{
			get
			{
				return _EncryptionChunkSize;
			}
			set
			{
				_EncryptionChunkSize=value;
			}
		}
	}
}
