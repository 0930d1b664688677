using System;

namespace Lorneno.Common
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

		/// <summary>
		/// Throws InvalidOperationException with the given message when the name is null or empty.
		/// </summary>
		public static void CheckForInvalidNullNameReference(string Name, string Message)
		{
			if (Name == null || Name.Length == 0)
				throw new InvalidOperationException(Message);
		}
	}
}
