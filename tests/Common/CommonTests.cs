using System;
using System.Collections;
using System.IO;
using System.Text;
using Lorneno.Client.Base;
using Lorneno.Common;
using Xunit;

namespace Lorneno.Tests.Common
{
	public class CommonTests
	{
		[Fact]
		public void DataObjectMappedDataRoundTrip()
		{
			Filter objFilter = new Filter();
			objFilter.FilterID = "F1";
			objFilter.FilterName = "DOC";
			objFilter.Description = "Documents";

			NameObjectPair objNOP = objFilter.GetData();
			// Keys are looked up without regard to case, and FilterName is lower-cased when it is
			// set.
			Assert.Equal("doc", objNOP["FILTERNAME"]);
			Assert.Equal("doc", objNOP["filtername"]);

			Filter objCopy = new Filter();
			objCopy.SetData(objNOP);
			Assert.Equal("F1", objCopy.FilterID);
			Assert.Equal("doc", objCopy.FilterName);
			Assert.Equal("Documents", objCopy.Description);
		}

		[Fact]
		public void Crc32OfCheckString()
		{
			using (MemoryStream ms = new MemoryStream(Encoding.ASCII.GetBytes("123456789")))
			{
				// This is the standard CRC-32 check value for the ASCII digits 1 to 9.
				Assert.Equal(0xCBF43926u, new CRC32().GetCrc32(ms));
			}
		}

		[Fact]
		public void DriveManagementListsDrivesWithFreeSpace()
		{
			ArrayList arrDrives = DriveManagement.GetValidLogicalDrives();
			// The test needs at least one local disk on the machine that runs it, and every drive
			// listed must be one.
			Assert.NotEmpty(arrDrives);
			foreach (string strDrive in arrDrives)
			{
				Assert.Equal(Lorneno.Common.DriveType.LocalDisk, DriveManagement.GetDriveType(strDrive));
				long lFree, lTotal, lTotalFree;
				Assert.True(DriveManagement.GetDiskFreeSpaceEx(strDrive, out lFree, out lTotal, out lTotalFree));
				Assert.True(lFree > 0 && lTotal >= lFree);
			}
		}
	}
}
