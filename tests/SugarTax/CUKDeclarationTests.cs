/*
 * Builds a CUK(2) declaration for March 2024 through CUKDataAdapter. The SQL helper and login
 * service are proxies that answer from in-memory data sets. The test checks the derived figures,
 * the serializer's validation messages and a round trip through a temp file. The table helper
 * makes the one-table data sets that the fake SQL helper returns, and Fake<T> turns a function of
 * each call into an implementation of an interface. The temp path belongs to one instance and is
 * deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Lorvomex.PodatekCukrowy.DataAdapters;
using Lorvomex.PodatekCukrowy.DataAdapters._2_1_0E;
using Lorvomex.PodatekCukrowy.Interfaces.Helpers;
using Lorvomex.PodatekCukrowy.Mappers;
using Lorvomex.PodatekCukrowy.Services;
using Lorvomex.PodatekCukrowy.Services._2_1_0E;
using Lorvomex.PodatekCukrowy.XML._2_1_0E;
using PrilaDex.Common.Interfaces;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Services;
using Xunit;

namespace Backend.Tests.SugarTax
{
	/// <summary>
	/// The CUK(2) declaration built by the module's adapters from the sales data the test hands over (in place
	/// of the sales database) and saved by its serializer, which validates it against the embedded schemas.
	/// </summary>
	public class CUKDeclarationTests : IDisposable
	{
		private readonly string path = Path.Combine(Path.GetTempPath(), "cuk-" + Guid.NewGuid() + ".xml");

		public void Dispose()
		{
			// File.Delete does not throw for a missing file, so cleanup holds even when no save
			// got as far as writing.
			File.Delete(path);
		}

		[Fact]
		public void ADeclarationBuiltFromSalesDataValidatesOnlyWithTheInstructionsAcceptedAndAListedTaxOffice()
		{
			DataSet company = table(new[] { "NIP", "Name", "Email", "Phone", "FirstName", "Surname", "BirthDate", "NaturalPerson" },
				new object[] { "526-000-12-46", "Napoje Sp. z o.o.", "biuro@napoje.pl", "221234567", DBNull.Value, DBNull.Value, DBNull.Value, false });
			string[] columns = { "Code", "ContractorNIP", "DeliveryCode", "IsCaffeine", "IsCarbohydrateElectrolyte", "IsJuice",
				"IsOtherSweeteners", "IsSaleDocument", "IssueDate", "SugarOn100", "Tax", "TotalVolume" };
			// The February invoice lies outside the month asked for. The two March rows share one
			// document code, which is why a single document with two batches is expected.
			DataSet documents = table(columns,
				new object[] { "FS 1/03/2024", "7740001454", "P1", "0", "0", "0", "0", true, new DateTime(2024, 3, 4), 8m, 1m, 10m },
				new object[] { "FS 1/03/2024", "7740001454", "P2", "1", "0", "0", "0", true, new DateTime(2024, 3, 4), 2m, 1m, 5m },
				new object[] { "FS 9/02/2024", "7740001454", "P3", "0", "0", "0", "0", true, new DateTime(2024, 2, 9), 8m, 1m, 7m });
			// GetDataSet answers with the sales rows and GetDataSetCommand with the company row;
			// any other call gets null.
			ISqlHelper sql = Fake<ISqlHelper>.Of(call =>
				call.MethodName == "GetDataSet" ? documents : call.MethodName == "GetDataSetCommand" ? (object)company : null);
			ILoginService login = Fake<ILoginService>.Of(call =>
				call.MethodName == "get_CurrentUser" ? new User { FirstName = "Anna", Surname = "Nowak" } : null);

			CUKDataAdapter adapter = new CUKDataAdapter(new CUKGeneratorService(),
				new SugarTaxDocumentDataAdapter(new SugarTaxDocumentMapper(), sql), new CompanyDataAdapter(sql, new CompanyMapper()), login);
			CUK cuk = adapter.GetData(2024, 3, enumDeclarationPurpose.FirstTime, "1471");

			// Only March's invoice, one document with its two batches; 15 l taxed, 10 l of them over 5 g of sugar.
			Assert.Equal(1u, cuk.Analiza.DokumentCtrl);
			Assert.Equal(new List<string> { "P1", "P2" }, cuk.Analiza.Dokument[0].NrPartiiTowaru);
			// The NIP is the company row's "526-000-12-46" with its dashes removed.
			Assert.Equal("5260001246", cuk.Podmiot1.OsobaNiefizyczna.NIP);
			Assert.Equal(10000L, cuk.Deklaracja.PozycjeSzczegolowe.P_16);
			Assert.Equal("Anna Nowak", cuk.Deklaracja.PozycjeSzczegolowe.P_42);

			// The preview offers the tax offices of the embedded list before the declaration is saved.
			Assert.Contains(new OfficeCodeService().OfficeCodes, office => office.Code == "1471");
			CUKSerializerService serializer = new CUKSerializerService(new LogService(), Fake<IShowMessage>.Of(call => null));
			// While Pouczenia is unset, the save returns a message naming it. Setting it to 1
			// below gives an empty message list, and the file written then is the one read back.
			Assert.Contains(serializer.CUKSaveDataToXml(cuk, path), message => message.Contains("Pouczenia"));

			cuk.Deklaracja.Pouczenia = 1m;
			Assert.Empty(serializer.CUKSaveDataToXml(cuk, path));
			// Reading the file back checks that P_41 and the office code survive serialization.
			CUK read = serializer.LoadDataFromXml(new FileInfo(path));
			Assert.Equal(cuk.Deklaracja.PozycjeSzczegolowe.P_41, read.Deklaracja.PozycjeSzczegolowe.P_41);
			Assert.Equal("1471", read.Naglowek.KodUrzedu);

			// A tax office the embedded list does not hold is refused.
			cuk.Naglowek.KodUrzedu = "9999";
			Assert.Contains(serializer.CUKSaveDataToXml(cuk, path), message => message.Contains("9999"));
		}

		/// <summary>
		/// Each column takes its type from the first row's value, or string where that value is
		/// DBNull. For example, 8m gives decimal and true gives bool. So the first row must fill
		/// every column, and later rows' values must fit those types.
		/// </summary>
		internal static DataSet table(string[] columns, params object[][] rows)
		{
			DataTable table = new DataTable("A");
			for (int i = 0; i < columns.Length; i++)
				table.Columns.Add(columns[i], rows[0][i] == DBNull.Value ? typeof(string) : rows[0][i].GetType());
			foreach (object[] row in rows)
				table.Rows.Add(row);
			DataSet set = new DataSet();
			set.Tables.Add(table);
			return set;
		}

		/// <summary>
		/// An interface whose calls the test answers.
		/// </summary>
		internal sealed class Fake<T> : RealProxy
		{
			private readonly Func<IMethodCallMessage, object> answer;

			/// <summary>
			/// Passing typeof(T) to the base makes the transparent proxy present the interface T,
			/// so Of can cast it to T.
			/// </summary>
			private Fake(Func<IMethodCallMessage, object> answer) : base(typeof(T))
			{
				this.answer = answer;
			}

			public static T Of(Func<IMethodCallMessage, object> answer)
			{
				return (T)new Fake<T>(answer).GetTransparentProxy();
			}

			public override IMessage Invoke(IMessage msg)
			{
				IMethodCallMessage call = (IMethodCallMessage)msg;
				// Every call, including property getters such as get_CurrentUser, returns whatever
				// the answer function gives for it, with no out arguments.
				return new ReturnMessage(answer(call), null, 0, call.LogicalCallContext, call);
			}
		}
	}
}
