using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Lorneno.Differential
{
	/// <summary>
	/// Makes the recipe of a modified file against its reference file (the copy last backed up): the
	/// runs of the reference found again in the modified file are referred to by offset and length,
	/// only the rest is carried as bytes. The reference is cut into blocks of BLOCK_SIZE bytes; a
	/// rolling checksum over the modified file finds those blocks at any offset (as rsync does), and
	/// each block found is extended byte by byte as far as both files agree.
	///
	/// Recipe format (numbers little-endian, as BinaryWriter writes them):
	///   header   "LRCP" (4 ASCII bytes), version (1 byte, 1), length of the modified file (int64)
	///   records  a type byte each, then
	///            1 = copy     offset in the reference (int64), length (int32)
	///            2 = literal  length (int32), then that many bytes of the modified file
	///            0 = end of the recipe
	/// The records, in order, give the modified file.
	/// </summary>
	public class DifferentialManager
	{
		private const int BLOCK_SIZE = 1024;
		private const string MAGIC = "LRCP";
		private const byte VERSION = 1;
		private const byte RECORD_END = 0;
		private const byte RECORD_COPY = 1;
		private const byte RECORD_LITERAL = 2;

		private delegate void AsyncEncode(string strReferenceFile, string strModifiedFile, string strRecipeFile);

		/// <summary>
		/// Starts EncodeFile on a worker thread; the callback gets objState back as AsyncState.
		/// </summary>
		public IAsyncResult BeginEncodeFile(string strReferenceFile, string strModifiedFile, string strRecipeFile, AsyncCallback dlgCallBack, object objState)
		{
			AsyncEncode dlgEncode = new AsyncEncode(EncodeFile);
			return dlgEncode.BeginInvoke(strReferenceFile, strModifiedFile, strRecipeFile, dlgCallBack, objState);
		}

		/// <summary>
		/// Waits for the encoding begun by BeginEncodeFile; throws its EncodeException.
		/// </summary>
		public void EndEncodeFile(IAsyncResult ar)
		{
			AsyncEncode dlgEncode = (AsyncEncode)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate;
			dlgEncode.EndInvoke(ar);
		}

		/// <summary>
		/// Writes the recipe that turns strReferenceFile into strModifiedFile to strRecipeFile.
		/// </summary>
		public void EncodeFile(string strReferenceFile, string strModifiedFile, string strRecipeFile)
		{
			try
			{
				byte[] arrReference = File.ReadAllBytes(strReferenceFile);
				byte[] arrModified = File.ReadAllBytes(strModifiedFile);
				using (BinaryWriter bw = new BinaryWriter(new FileStream(strRecipeFile, FileMode.Create, FileAccess.Write)))
				{
					bw.Write(Encoding.ASCII.GetBytes(MAGIC));
					bw.Write(VERSION);
					bw.Write((long)arrModified.Length);
					Encode(arrReference, arrModified, bw);
					bw.Write(RECORD_END);
				}
			}
			catch (Exception ex)
			{
				throw new EncodeException("Could not make the recipe of " + strModifiedFile + " against " + strReferenceFile + ": " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Writes the copy and literal records of arrModified.
		/// </summary>
		private static void Encode(byte[] arrReference, byte[] arrModified, BinaryWriter bw)
		{
			// The reference's whole blocks by their weak checksum.
			Dictionary<int, List<int>> htBlocks = new Dictionary<int, List<int>>();
			for (int iStart = 0; iStart + BLOCK_SIZE <= arrReference.Length; iStart += BLOCK_SIZE)
			{
				int iA, iB;
				Checksum(arrReference, iStart, out iA, out iB);
				List<int> lstStarts;
				if (!htBlocks.TryGetValue((iB << 16) | iA, out lstStarts))
				{
					lstStarts = new List<int>();
					htBlocks[(iB << 16) | iA] = lstStarts;
				}
				lstStarts.Add(iStart);
			}

			int iPos = 0;
			int iLiteralStart = 0;
			int iSumA = 0, iSumB = 0;
			if (htBlocks.Count != 0 && arrModified.Length >= BLOCK_SIZE)
				Checksum(arrModified, 0, out iSumA, out iSumB);
			while (htBlocks.Count != 0 && iPos + BLOCK_SIZE <= arrModified.Length)
			{
				int iMatch = FindBlock(htBlocks, (iSumB << 16) | iSumA, arrReference, arrModified, iPos);
				if (iMatch >= 0)
				{
					int iLength = BLOCK_SIZE;
					while (iMatch + iLength < arrReference.Length && iPos + iLength < arrModified.Length
						&& arrReference[iMatch + iLength] == arrModified[iPos + iLength])
						iLength++;
					WriteLiteral(bw, arrModified, iLiteralStart, iPos - iLiteralStart);
					bw.Write(RECORD_COPY);
					bw.Write((long)iMatch);
					bw.Write(iLength);
					iPos += iLength;
					iLiteralStart = iPos;
					if (iPos + BLOCK_SIZE <= arrModified.Length)
						Checksum(arrModified, iPos, out iSumA, out iSumB);
					continue;
				}
				// Roll the window one byte on.
				if (iPos + BLOCK_SIZE < arrModified.Length)
				{
					int iOut = arrModified[iPos];
					iSumA = (iSumA - iOut + arrModified[iPos + BLOCK_SIZE]) & 0xFFFF;
					iSumB = (iSumB - BLOCK_SIZE * iOut + iSumA) & 0xFFFF;
				}
				iPos++;
			}
			WriteLiteral(bw, arrModified, iLiteralStart, arrModified.Length - iLiteralStart);
		}

		/// <summary>
		/// The start of a reference block with this checksum and the same bytes as arrModified at
		/// iPos; -1 when there is none.
		/// </summary>
		private static int FindBlock(Dictionary<int, List<int>> htBlocks, int iKey, byte[] arrReference, byte[] arrModified, int iPos)
		{
			List<int> lstStarts;
			if (!htBlocks.TryGetValue(iKey, out lstStarts))
				return -1;
			foreach (int iStart in lstStarts)
			{
				int i = 0;
				while (i < BLOCK_SIZE && arrReference[iStart + i] == arrModified[iPos + i])
					i++;
				if (i == BLOCK_SIZE)
					return iStart;
			}
			return -1;
		}

		/// <summary>
		/// The two 16-bit sums of the rolling checksum over BLOCK_SIZE bytes from iStart.
		/// </summary>
		private static void Checksum(byte[] arrData, int iStart, out int iA, out int iB)
		{
			iA = 0;
			iB = 0;
			for (int i = 0; i < BLOCK_SIZE; i++)
			{
				iA += arrData[iStart + i];
				iB += (BLOCK_SIZE - i) * arrData[iStart + i];
			}
			iA &= 0xFFFF;
			iB &= 0xFFFF;
		}

		private static void WriteLiteral(BinaryWriter bw, byte[] arrData, int iStart, int iLength)
		{
			if (iLength == 0)
				return;
			bw.Write(RECORD_LITERAL);
			bw.Write(iLength);
			bw.Write(arrData, iStart, iLength);
		}
	}
}
