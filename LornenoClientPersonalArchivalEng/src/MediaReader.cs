/*
 * A class with only an empty parameterless constructor and no fields or methods.
 */
using System.Security;
using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for MediaReader.
	/// </summary>
	public class MediaReader
	{
		public MediaReader()
		{			
		}
	}
}
