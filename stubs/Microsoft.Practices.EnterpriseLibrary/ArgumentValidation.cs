// Stub: stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Common.ArgumentValidation,
// with only the two checks that 007 (FileCryptographer) calls.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Common
{
	/// <summary>
	/// Checks the arguments of public methods and throws the matching exception.
	/// </summary>
	public sealed class ArgumentValidation
	{
		private ArgumentValidation()
		{
		}

		/// <summary>
		/// Throws ArgumentNullException when the reference is null.
		/// </summary>
		public static void CheckForNullReference(object Variable, string VariableName)
		{
			if (Variable == null)
				throw new ArgumentNullException(VariableName);
		}

		/// <summary>
		/// Throws ArgumentNullException when the string is null and ArgumentException when it is empty.
		/// </summary>
		public static void CheckForEmptyString(string Variable, string VariableName)
		{
			CheckForNullReference(Variable, VariableName);
			if (Variable.Length == 0)
				throw new ArgumentException(VariableName + " cannot be an empty string", VariableName);
		}
	}
}
