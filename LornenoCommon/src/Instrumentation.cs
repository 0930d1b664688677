/*
 * Declares a class with no members beyond an empty public parameterless constructor.
 */
namespace Lorneno.Common
{
	public class Instrumentation
	{
		public Instrumentation()
		{
			
		}
	}
}
