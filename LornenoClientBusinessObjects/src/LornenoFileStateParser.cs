using System;
using System.Text;
using Lorneno.Client.BusinessObjects;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// This utility class will parser out the state strng of the file and extract all the FileStatus values as bool type.
	/// </summary>
	public class LornenoFileStateParser
	{
		/// <summary>
		/// Index 0 is the false character and index 1 the true one; GetFalseChar and GetTrueChar
		/// rely on this order.
		/// </summary>
		static char[] arrAllowedValues = { '0','1'};

		/// <summary>
		/// Returns the format of blank state property i.e. all file status bits are reseted.
		/// </summary>
		/// <returns></returns>
		public static string GetEmptyState()
		{
			StringBuilder sb = new StringBuilder();
			Array arrFileStatusValues = Enum.GetValues (typeof (FileStatus));
			if( arrFileStatusValues != null )
				sb.Append(GetFalseChar(),arrFileStatusValues.Length);
			return sb.ToString();		
		}

		/// <summary>
		/// It returns the state string with input enFileStatus bit set.
		/// </summary>
		/// <param name="enFileStatus"></param>
		/// <returns></returns>
		public static string GetState(FileStatus enFileStatus)
		{
			StringBuilder sb = new StringBuilder();
			Array arrFileStatusValues = Enum.GetValues (typeof (FileStatus));

			// Only the position of the matching member is set; all others are '0'.
			if( arrFileStatusValues != null )
				for(int i=0;i<arrFileStatusValues.Length;i++)
				{
					if( enFileStatus == ((FileStatus)arrFileStatusValues.GetValue(i)))
						sb.Append( GetTrueChar() );
					else
						sb.Append( GetFalseChar());
				}

			return sb.ToString();

		}

		/// <summary>
		/// This method set the enFileStatus bit to '0'.
		/// </summary>
		/// <param name="sState"></param>
		/// <param name="enFileStatus"></param>
		/// <returns></returns>
		public static string ResetState(string sState, FileStatus enFileStatus)
		{
			return ChangeState(sState,enFileStatus,GetFalseChar());
		}

		/// <summary>
		/// This method set the enFileStatus bit to '1'.
		/// </summary>
		/// <param name="sState"></param>
		/// <param name="enFileStatus"></param>
		/// <returns></returns>
		public static string SetState(string sState, FileStatus enFileStatus)
		{
			return ChangeState(sState, enFileStatus, GetTrueChar());
		}

		/// <summary>
		/// A helper method: changes the state of input bit (enFileStatus) to cValue.
		/// </summary>
		/// <param name="sState"></param>
		/// <param name="enFileStatus"></param>
		/// <param name="cValue"></param>
		/// <returns></returns>
		private static  string ChangeState(string sState, FileStatus enFileStatus,char cValue)
		{
			StringBuilder sb = new StringBuilder();

			// A malformed string throws instead of being silently repaired.
			if (ValidateStateString(sState))
			{
				Array arrFileStatusValues = Enum.GetValues (typeof (FileStatus));
				// Position i in the string corresponds to the i-th value returned by
				// Enum.GetValues, which is ordered by underlying value.
				for(int i=0;i<arrFileStatusValues.Length;i++)
				{
					//if the current enum value matches then set the corresponding state bit.
					if( enFileStatus == ((FileStatus)arrFileStatusValues.GetValue(i)))
						sb.Append(cValue);
					else //copy as it is
						sb.Append(sState[i]);
				}

				return sb.ToString();
			}
			else
				throw new System.ArgumentException("Invalid input parameter.The State string was not in a correct format.");

		}

		/// <summary>
		/// converts bit state to charcter representation.
		/// </summary>
		/// <returns></returns>
		private static char GetTrueChar()
		{
			return arrAllowedValues[1];
		}

		/// <summary>
		/// converts bit state to character representation.
		/// </summary>
		/// <returns></returns>
		private static char GetFalseChar()
		{
			return arrAllowedValues[0];
		}

		/// <summary>
		/// Validates the sState to contain all the FileState values.
		/// </summary>
		/// <param name="sState"></param>
		/// <returns>true if valid input. else false.</returns>
		public static bool ValidateStateString(string sState)
		{
			/*
			 * Watch out the second condition.
			 * Here we are comparing two types of thing: integer value and string.
			 * Integer value is number of objects in the enum, whereas string is a collective representation of 
			 * different state bits. Here we are checking whether arrays represented in integer and string means of same length.
			 */
			if(sState==null||sState==string.Empty||
				Enum.GetValues (typeof (FileStatus)).Length!=sState.Length)
				return false;

			// Any character other than '0' or '1' makes the whole string invalid.
			foreach(char c in sState)
			{
				if(!ValidateChar(c)) 
					return false;
			}

			return true;			
		}
		
		private static bool ValidateChar(char cToValidate)
		{
			
			bool bIsValid = false;
			
			foreach(char cCurrent in arrAllowedValues)
			{
				if( cCurrent == cToValidate)
				{
					bIsValid= true;
				}
			}
			
			return  bIsValid;
		}

		/// <summary>
		/// Returns true if Published bit set in sState string.
		/// </summary>
		/// <param name="sState"></param>
		/// <returns></returns>
		public static bool IsPublished(string sState)
		{
			return (IsBitSet(sState, FileStatus.Published));
		}

		/// <summary>
		/// Returns true if Shared bit set in sState string.
		/// </summary>
		/// <param name="sState"></param>
		/// <returns></returns>
		public static bool IsShared(string sState)
		{
			return (IsBitSet(sState, FileStatus.Shared));
		}

		private static bool IsBitSet(string sState, FileStatus enFileStatus)
		{
			if (ValidateStateString(sState))
			{
				// Indexes by the enum's numeric value rather than its position in Enum.GetValues,
				// which matches the other methods only while the members are numbered 0, 1, 2 and
				// so on without gaps.
				char sValue = sState[(int) enFileStatus ];
				if (sValue == GetTrueChar())
					return true;
				else
					return false;
			}

			else
				throw new System.ArgumentException("Invalid input parameter.The State string was not in a correct format.");
		}
	}
}
