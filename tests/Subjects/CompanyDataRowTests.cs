/*
 * Fills a company data row by hand with every column except the contact and banking info ones. It
 * adds the row to its table and checks that CCompany built from that row keeps the short name and
 * has a null or empty company id.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;
using Xunit;

namespace Backend.Tests.Subjects
{
	public class CompanyDataRowTests
	{
		[Fact]
		public void ACompanyPeriodStoredWithoutAContactIsReadWithNone()
		{
			// A stored period whose contact and banking info columns are empty (both may be null).
			DSCompany.CompanyDataDataTable table = new DSCompany.CompanyDataDataTable();
			DSCompany.CompanyDataRow row = table.NewCompanyDataRow();
			row.Id = 1;
			row.Guid = Guid.NewGuid();
			row.Name = "Firma ABC sp. z o.o.";
			row.ShortName = "Firma ABC";
			row.REGON = "123456785";
			row.NIP = "1234563218";
			row.NIP_UE = "";
			row.Vies = false;
			row.BeginDate = new DateTime(2024, 1, 1);
			row.EndDate = new DateTime(2079, 6, 6);
			row.BDO = "";
			row.KRS = "";
			row.PersonFirstName = "";
			row.PersonSurname = "";
			row.PersonBirthDate = new DateTime(1900, 1, 1);
			row.ArchCompanyId = "";
			table.AddCompanyDataRow(row);

			// CCompany is built straight from the row, so no database read takes part.
			CCompany company = new CCompany(row);

			Assert.Equal("Firma ABC", company.ShortName);
			Assert.True(CIdentifier.IsNullOrEmpty(company.CompanyId));
		}
	}
}
