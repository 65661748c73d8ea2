using Lorvomex.Common.Subjects.Company;
using Xunit;

namespace Backend.Tests.Subjects
{
	public class CompanyShortNameTests
	{
		[Fact]
		public void AShortNameIsTakenUpToTheColumnsLength()
		{
			// As the company data page (FirmCtrl) checks what is typed.
			Assert.True(FCompany.ValidateCompanyShortName("Firma ABC").Success);
			Assert.False(FCompany.ValidateCompanyShortName(new string('A', 51)).Success);
		}
	}
}
