// Stand-in for the client's web services (stubs/LornenoServer): applies a recipe made by
// Lorneno.Differential.DifferentialManager.EncodeFile to the reference it was made against. The
// format (written down at the top of DifferentialManager.cs):
//   header   "LRCP" (4 ASCII bytes), version (1 byte, 1), length of the modified file (int64)
//   records  a type byte each: 1 = copy, offset (int64) and length (int32) in the reference;
//            2 = literal, length (int32) and the bytes; 0 = end
using System;
using System.IO;
using System.Text;

namespace LornenoServer
{
	/// <summary>
	/// Rebuilds a file's new version from its previous version and a recipe.
	/// </summary>
	public class RecipeDecoder
	{
		private const string MAGIC = "LRCP";
		private const byte VERSION = 1;

		/// <summary>
		/// Writes to strNewFile the file the recipe strRecipeFile makes of strReferenceFile.
		/// </summary>
		public static void DecodeFile(string strReferenceFile, string strRecipeFile, string strNewFile)
		{
			using (FileStream fsReference = File.OpenRead(strReferenceFile))
			using (BinaryReader br = new BinaryReader(File.OpenRead(strRecipeFile)))
			using (FileStream fsNew = new FileStream(strNewFile, FileMode.Create, FileAccess.Write))
			{
				if (Encoding.ASCII.GetString(br.ReadBytes(4)) != MAGIC || br.ReadByte() != VERSION)
					throw new InvalidDataException(strRecipeFile + " is not a recipe.");
				long lnLength = br.ReadInt64();
				byte[] arrBuffer = new byte[65536];
				byte bType;
				while ((bType = br.ReadByte()) != 0)
				{
					if (bType == 1)
					{
						fsReference.Position = br.ReadInt64();
						Copy(fsReference, fsNew, br.ReadInt32(), arrBuffer);
					}
					else if (bType == 2)
						Copy(br.BaseStream, fsNew, br.ReadInt32(), arrBuffer);
					else
						throw new InvalidDataException("Unknown record " + bType + " in " + strRecipeFile + ".");
				}
				if (fsNew.Length != lnLength)
					throw new InvalidDataException("The recipe " + strRecipeFile + " gave " + fsNew.Length + " bytes, not " + lnLength + ".");
			}
		}

		private static void Copy(Stream objSource, Stream objTarget, int iLength, byte[] arrBuffer)
		{
			while (iLength > 0)
			{
				int iRead = objSource.Read(arrBuffer, 0, Math.Min(iLength, arrBuffer.Length));
				if (iRead <= 0)
					throw new InvalidDataException("A recipe record reaches past the end of its data.");
				objTarget.Write(arrBuffer, 0, iRead);
				iLength -= iRead;
			}
		}
	}
}
