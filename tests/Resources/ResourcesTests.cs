using Lorneno.Client.Resources;
using Xunit;

namespace Lorneno.Tests.Resources
{
	public class ResourcesTests
	{
		[Fact]
		public void CaptionReadThroughItsProperty()
		{
			// As a front end reads a caption (the README example).
			FormStrings.Culture = CultureProvider.CurrentCulture;
			string s = FormStrings.AboutPanel_btnOK;
			Assert.Equal("OK", s);
			Assert.Equal("User name:", FormStrings.AboutPanel_lblUserName);
		}

		[Fact]
		public void CaptionWithArgumentComesBackFormatted()
		{
			Assert.Equal("42% archived", FormStrings.AccountSummary_GetArchivedPercentage(42));
		}

		[Fact]
		public void UserMessageFormattedWithItsArgument()
		{
			// As ArchivalListManager writes the protection status when nothing was archived lately.
			string strMessage = string.Format(UserMessages.ALERT_NO_BACKUP_DETAIL, 7);
			Assert.Equal("Problem: Your files have not been archived in the last 7 days.", UserMessages.GLOBALS_GET_FORMATTED_PROBLEM(strMessage));
		}
	}
}
