using System;

namespace Lorneno.Differential
{
	/// <summary>
	/// Raised when the recipe of a file could not be made (a file could not be read, or the recipe
	/// could not be written).
	/// </summary>
	public class EncodeException : ApplicationException
	{
		public EncodeException(string strMessage, Exception exInner) : base(strMessage, exInner)
		{
		}
	}
}
