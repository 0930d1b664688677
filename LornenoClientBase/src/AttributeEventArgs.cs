/*
 * Event data for a file attribute change: the constructor captures a FileAttributes value and an
 * AttributeChangeType once, and both are then exposed read-only, so every handler sees the same
 * pair.
 */
using System;
using System.IO;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for AttributeEventArgs.
	/// </summary>
	public class AttributeEventArgs : EventArgs
	{
		private FileAttributes _FileAttribute;
		private AttributeChangeType _ChangeType;

		public AttributeEventArgs(FileAttributes FileAttributes, AttributeChangeType AttributeChangeType)
		{
			_FileAttribute = FileAttributes;
			_ChangeType = AttributeChangeType;
		}

		public FileAttributes FileAttributes
		{
			get
			{
				return _FileAttribute;
			}
		}

		public AttributeChangeType ChangeType
		{
			get
			{
				return _ChangeType;
			}
		}
	}
}
