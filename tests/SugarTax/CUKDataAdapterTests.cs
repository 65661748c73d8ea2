using System;
using System.Data;
using Lorvomex.PodatekCukrowy.DataAdapters;
using Lorvomex.PodatekCukrowy.DataAdapters._1_1_0E;
using Lorvomex.PodatekCukrowy.Interfaces.Helpers;
using Lorvomex.PodatekCukrowy.Mappers;
using Lorvomex.PodatekCukrowy.Services;
using Lorvomex.PodatekCukrowy.Services._1_1_0E;
using Lorvomex.PodatekCukrowy.XML._1_1_0E;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Services;
using Xunit;
using static Backend.Tests.SugarTax.CUKDeclarationTests;

namespace Backend.Tests.SugarTax
{
	/// <summary>
	/// The CUK(1) declaration's fees built by the module's adapter from the sales data the test hands over.
	/// </summary>
	public class CUKDataAdapterTests
	{
		[Fact]
		public void DrinksWithSugarUpToFiveGramsPayTheBaseFeeAndNoSugarFee()
		{
			string[] columns = { "Code", "ContractorNIP", "DeliveryCode", "IsCaffeine", "IsCarbohydrateElectrolyte", "IsJuice",
				"IsOtherSweeteners", "IsSaleDocument", "IssueDate", "SugarOn100", "Tax", "TotalVolume" };
			// 10 l each of a drink, a juice and a carbohydrate-electrolyte drink with 3 g of sugar per 100 ml.
			DataSet documents = table(columns,
				new object[] { "FS 1/03/2021", "7740001454", "P1", "NIE", "NIE", "NIE", "NIE", true, new DateTime(2021, 3, 4), 3m, 1m, 10m },
				new object[] { "FS 1/03/2021", "7740001454", "P2", "NIE", "NIE", "TAK", "NIE", true, new DateTime(2021, 3, 4), 3m, 1m, 10m },
				new object[] { "FS 1/03/2021", "7740001454", "P3", "NIE", "TAK", "NIE", "NIE", true, new DateTime(2021, 3, 4), 3m, 1m, 10m });
			DataSet company = table(new[] { "NIP", "Name", "Email", "Phone", "FirstName", "Surname", "BirthDate", "NaturalPerson" },
				new object[] { "526-000-12-46", "Napoje Sp. z o.o.", "biuro@napoje.pl", "221234567", DBNull.Value, DBNull.Value, DBNull.Value, false });
			ISqlHelper sql = Fake<ISqlHelper>.Of(call =>
				call.MethodName == "GetDataSet" ? documents : call.MethodName == "GetDataSetCommand" ? (object)company : null);
			ILoginService login = Fake<ILoginService>.Of(call =>
				call.MethodName == "get_CurrentUser" ? new User { FirstName = "Anna", Surname = "Nowak" } : null);

			CUKDataAdapter adapter = new CUKDataAdapter(new CUKGeneratorService(),
				new SugarTaxDocumentDataAdapter(new SugarTaxDocumentMapper(), sql), new CompanyDataAdapter(sql, new CompanyMapper()), login);
			CUK cuk = adapter.GetData(2021, 3, enumDeclarationPurpose.FirstTime, "1471");

			// The drink pays 0.50 per litre; the juice and the electrolyte drink pay no sugar fee.
			Assert.Equal(5m, cuk.Deklaracja.PozycjeSzczegolowe.P_18);
			Assert.Equal(0m, cuk.Deklaracja.PozycjeSzczegolowe.P_25);
			Assert.Equal(0m, cuk.Deklaracja.PozycjeSzczegolowe.P_29);
			Assert.Equal(5m, cuk.Deklaracja.PozycjeSzczegolowe.P_30);
		}
	}
}
