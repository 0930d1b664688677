using System;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// How a CompressFiles batch ended.
	/// </summary>
	public enum ArchiveState
	{
		/// <summary>Every file of the batch that could be read is in the archive.</summary>
		Completed,
		/// <summary>Files were left out because the archive would have passed its maximum size.</summary>
		MediaFull
	}

	/// <summary>
	/// Raised at the end of CompressFiles: the state and the bytes the archive may still grow by.
	/// </summary>
	public class CompressionStatusEventArgs : EventArgs
	{
		private ArchiveState _ArchiveState;
		private long _SpaceLeft;

		public CompressionStatusEventArgs(ArchiveState objArchiveState, long lnSpaceLeft)
		{
			_ArchiveState = objArchiveState;
			_SpaceLeft = lnSpaceLeft;
		}

		public ArchiveState ArchiveState
		{
			get
			{
				return _ArchiveState;
			}
		}

		public long SpaceLeft
		{
			get
			{
				return _SpaceLeft;
			}
		}
	}
}
