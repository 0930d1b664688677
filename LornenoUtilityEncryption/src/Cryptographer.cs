using System;
using System.Security.Cryptography;
using Lorneno.Utility.Encryption.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Configuration;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Lorneno.Utility.Encryption
{
	/// <summary>
	/// Encrypts and decrypts byte arrays with a named symmetric provider from the configuration. "Blowfish"
	/// runs through BouncyCastle, any other algorithm name through .NET's SymmetricAlgorithm. Each call
	/// stands alone: the output starts with a fresh random IV, then the CBC ciphertext with PKCS7 padding.
	/// </summary>
	public class Cryptographer
	{
		private SymmetricAlgorithm _objAlgorithm=null;
		private IBufferedCipher _objBlowfish=null;
		private byte[] _arrKey=null;
		private int _iIVSize=0;
		private RandomNumberGenerator _objRandom=RandomNumberGenerator.Create();

		public Cryptographer()
		{
		}

		/// <summary>
		/// Loads the named provider. Throws FileCryptographyException (CryptographerNotCreated) when it is
		/// not configured or names an unknown algorithm.
		/// </summary>
		public void CreateCryptoProvider(string strProviderName)
		{
			SymmetricCryptoProviderData objProviderData=null;
			using(ConfigurationContext ctx=ConfigurationManager.GetCurrentContext())
			{
				objProviderData=new CryptographyConfigurationView(ctx).GetSymmetricCryptoProviderData(strProviderName);
			}
			_arrKey=objProviderData.Key;
			if(string.Compare(objProviderData.Algorithm,"Blowfish",true)==0)
			{
				_objBlowfish=CipherUtilities.GetCipher("Blowfish/CBC/PKCS7Padding");
				_iIVSize=_objBlowfish.GetBlockSize();
				_objBlowfish.Init(true,new ParametersWithIV(new KeyParameter(_arrKey),new byte[_iIVSize]));
			}
			else
			{
				_objAlgorithm=SymmetricAlgorithm.Create(objProviderData.Algorithm);
				if(_objAlgorithm==null)
				{
					throw new FileCryptographyException(SR.ExceptionProviderNotConfigured+" "+strProviderName,FileCryptographyExceptionCode.CryptographerNotCreated);
				}
				_objAlgorithm.Mode=CipherMode.CBC;
				_objAlgorithm.Padding=PaddingMode.PKCS7;
				_objAlgorithm.Key=_arrKey;
				_iIVSize=_objAlgorithm.BlockSize/8;
			}
		}

		public byte[] EncryptSymmetricWithState(byte[] arrPlainText)
		{
			byte[] arrIV=new byte[_iIVSize];
			_objRandom.GetBytes(arrIV);
			byte[] arrCipherText=Transform(true,arrIV,arrPlainText,0,arrPlainText.Length);
			byte[] arrOutput=new byte[arrIV.Length+arrCipherText.Length];
			Buffer.BlockCopy(arrIV,0,arrOutput,0,arrIV.Length);
			Buffer.BlockCopy(arrCipherText,0,arrOutput,arrIV.Length,arrCipherText.Length);
			return arrOutput;
		}

		public byte[] DecryptSymmetricWithState(byte[] arrCipherText)
		{
			if(arrCipherText.Length<_iIVSize)
			{
				throw new CryptographicException(SR.InvalidFile);
			}
			byte[] arrIV=new byte[_iIVSize];
			Buffer.BlockCopy(arrCipherText,0,arrIV,0,arrIV.Length);
			return Transform(false,arrIV,arrCipherText,arrIV.Length,arrCipherText.Length-arrIV.Length);
		}

		/// <summary>
		/// Runs the provider over one whole buffer. BouncyCastle's failures on bad input come back as
		/// CryptographicException, as .NET's do.
		/// </summary>
		private byte[] Transform(bool IsEncrypt,byte[] arrIV,byte[] arrData,int iOffset,int iCount)
		{
			if(_objBlowfish!=null)
			{
				try
				{
					_objBlowfish.Init(IsEncrypt,new ParametersWithIV(new KeyParameter(_arrKey),arrIV));
					return _objBlowfish.DoFinal(arrData,iOffset,iCount);
				}
				catch(CryptoException ex)
				{
					throw new CryptographicException(ex.Message,ex);
				}
			}
			using(ICryptoTransform objTransform=IsEncrypt?_objAlgorithm.CreateEncryptor(_arrKey,arrIV):_objAlgorithm.CreateDecryptor(_arrKey,arrIV))
			{
				return objTransform.TransformFinalBlock(arrData,iOffset,iCount);
			}
		}
	}
}
