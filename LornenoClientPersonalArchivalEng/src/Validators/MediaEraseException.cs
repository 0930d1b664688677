using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.Validators
{
	/// <summary>
	/// Encapsulates the mechanism to maintain Erase Exceptions.
	/// </summary>
	public class MediaEraseException:ApplicationException
	{
		/// <summary>
		/// Values are in bytes with the drive reserve already taken off, so they can be negative.
		/// </summary>
		private long lnSpaceAvailableAfterErasing;
		private long lnCurrentSpaceAvailable;

		/// <summary>
		/// Gets the space availavble if the media is erased.
		/// </summary>
		public long SpaceAvailableAfterErasing
		{
			get
			{
				return lnSpaceAvailableAfterErasing;
			}
		}

		/// <summary>
		/// Gets the current available space on the media.
		/// </summary>
		public long CurrentSpaceAvailable
		{
			get
			{
				return lnCurrentSpaceAvailable;
			}
		}
		
		/// <summary>
		/// Sets the values for erasing media at the time of exception.
		/// </summary>
		/// <param name="spaceAvailableAfterErasing">The space available after erasing.</param>
		/// <param name="currentSpaceAvailable">The current space available.</param>
		public MediaEraseException(long spaceAvailableAfterErasing,long currentSpaceAvailable) :
			base()
		{
			lnSpaceAvailableAfterErasing = spaceAvailableAfterErasing;
			lnCurrentSpaceAvailable  = currentSpaceAvailable;
		}

		/// <summary>
		/// Sets for the erasing media and exception message at the time of exception.
		/// </summary>
		/// <param name="spaceAvailableAfterErasing">The space available after erasing.</param>
		/// <param name="currentSpaceAvailable">The current space available.</param>
		/// <param name="message">The message to be displayed.</param>
		public MediaEraseException(long spaceAvailableAfterErasing,long currentSpaceAvailable,string message) :
			base(message)
		{
			lnSpaceAvailableAfterErasing = spaceAvailableAfterErasing;
			lnCurrentSpaceAvailable  = currentSpaceAvailable;
		}

		/// <summary>
		/// Sets for the erasing media and exception message including inner exception at the time of exception.
		/// </summary>
		/// <param name="spaceAvailableAfterErasing">The space available after erasing.</param>
		/// <param name="currentSpaceAvailable">The current space available.</param>
		/// <param name="message">The message to be displayed.</param>
		/// <param name="innerException">The inner exception, if any.</param>
		public MediaEraseException(long spaceAvailableAfterErasing,long currentSpaceAvailable,string message,
			Exception innerException) : base(message,innerException)
		{
			lnSpaceAvailableAfterErasing = spaceAvailableAfterErasing;
			lnCurrentSpaceAvailable  = currentSpaceAvailable;
		}
	}
}
