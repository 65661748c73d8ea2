/*
 * Holds a sample FA(3) invoice, internal so the export tests can reuse it, and one test that takes
 * it through the convert service. The test validates the input, parses it into the internal model,
 * writes the model back, validates the output again and then validates a copy with a broken buyer
 * NIP. The two invoice lines, 4 × 50 at rate 23 and 1 × 50 at rate 8, give net amounts 200.00 and
 * 50.00. Their tax is 46.00 and 4.00, and the gross total in P_15 is 300.00 (250.00 net plus 50.00
 * tax).
 */
using System.Linq;
using Lorvomex.PL.Common.eArchive.ApplicationLayer;
using Xunit;

namespace Backend.Tests.eArchive
{
	/// <summary>
	/// An FA(3) invoice XML is read into the internal invoice model, written back to XML and checked
	/// against the FA(3) schema; a document the schema refuses is reported.
	/// </summary>
	public class KsefInvoiceConvertServiceTests
	{
		/// <summary>
		/// The export tests build their refused document by replacing this text's exact P_1
		/// element; if that element changes here, their Replace no longer matches and that test
		/// stops exercising a bad date.
		/// </summary>
		internal const string InvoiceXml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Faktura xmlns=""http://crd.gov.pl/wzor/2025/06/25/13775/"">
  <Naglowek>
    <KodFormularza kodSystemowy=""FA (3)"" wersjaSchemy=""1-0E"">FA</KodFormularza>
    <WariantFormularza>3</WariantFormularza>
    <DataWytworzeniaFa>2026-02-02T10:00:00Z</DataWytworzeniaFa>
  </Naglowek>
  <Podmiot1>
    <DaneIdentyfikacyjne><NIP>5260250274</NIP><Nazwa>Sprzedawca Sp. z o.o.</Nazwa></DaneIdentyfikacyjne>
    <Adres><KodKraju>PL</KodKraju><AdresL1>ul. Prosta 1, 00-001 Warszawa</AdresL1></Adres>
  </Podmiot1>
  <Podmiot2>
    <DaneIdentyfikacyjne><NIP>7010001454</NIP><Nazwa>Nabywca S.A.</Nazwa></DaneIdentyfikacyjne>
    <Adres><KodKraju>PL</KodKraju><AdresL1>ul. Krzywa 2, 30-001 Kraków</AdresL1></Adres>
    <JST>2</JST>
    <GV>2</GV>
  </Podmiot2>
  <Fa>
    <KodWaluty>PLN</KodWaluty>
    <P_1>2026-02-02</P_1>
    <P_1M>Warszawa</P_1M>
    <P_2>FV/7/2026</P_2>
    <P_13_1>200.00</P_13_1>
    <P_14_1>46.00</P_14_1>
    <P_13_2>50.00</P_13_2>
    <P_14_2>4.00</P_14_2>
    <P_15>300.00</P_15>
    <Adnotacje>
      <P_16>2</P_16><P_17>2</P_17><P_18>2</P_18><P_18A>2</P_18A>
      <Zwolnienie><P_19N>1</P_19N></Zwolnienie>
      <NoweSrodkiTransportu><P_22N>1</P_22N></NoweSrodkiTransportu>
      <P_23>2</P_23>
      <PMarzy><P_PMarzyN>1</P_PMarzyN></PMarzy>
    </Adnotacje>
    <RodzajFaktury>VAT</RodzajFaktury>
    <FaWiersz>
      <NrWierszaFa>1</NrWierszaFa><P_7>Usługa serwisowa</P_7><P_8A>h</P_8A><P_8B>4</P_8B><P_9A>50</P_9A><P_11>200.00</P_11><P_12>23</P_12>
    </FaWiersz>
    <FaWiersz>
      <NrWierszaFa>2</NrWierszaFa><P_7>Książka</P_7><P_8A>szt</P_8A><P_8B>1</P_8B><P_9A>50</P_9A><P_11>50.00</P_11><P_12>8</P_12>
    </FaWiersz>
    <Platnosc>
      <TerminPlatnosci><Termin>2026-02-16</Termin></TerminPlatnosci>
      <FormaPlatnosci>6</FormaPlatnosci>
    </Platnosc>
  </Fa>
</Faktura>";

		[Fact]
		public void Fa3InvoiceIsReadWrittenAndValidated()
		{
			var service = new KsefInvoiceConvertService();

			// An empty result means the document is valid; the last assertion shows that each
			// message begins with the number passed first.
			Assert.Empty(service.ValidateXMLV3("FV/7/2026", InvoiceXml));

			var invoice = service.ConvertFromXMLV3(InvoiceXml);
			Assert.Equal("FV/7/2026", invoice.Naglowek.Numer);
			Assert.Equal("PLN", invoice.Naglowek.KodWaluty);
			Assert.Equal(300.00m, invoice.Naglowek.KwotaBrutto);
			Assert.Equal("5260250274", invoice.Sprzedawca.DaneIdentyfikacyjne.NIP);
			Assert.Equal("Nabywca S.A.", invoice.Nabywca.DaneIdentyfikacyjne.PelnaNazwa);
			// The P_12 rates 23 and 8 become "VAT_23" and "VAT_8" in line order; the P_12 check
			// after writing shows they go back to 23 and 8.
			Assert.Equal(new[] { "VAT_23", "VAT_8" }, invoice.Wiersze.Select(w => w.StawkaPodatku).ToArray());
			Assert.Equal(4m, invoice.Wiersze[0].Ilosc);
			// The VAT summary is keyed by the same rate strings, and its 46.00 for VAT_23 comes
			// from P_14_1.
			Assert.Equal(46.00m, invoice.PodsumowanieVat.Single(p => p.StawkaPodatku == "VAT_23").KwotaVat);
			// Payment form 6 is read as "PRZELEW", and the written XML carries 6 again.
			Assert.Equal("PRZELEW", invoice.Platnosc.FormaPlatnosci);

			// The written XML must pass the same schema check, and "4.00" shows that amounts keep
			// two decimals on the way out.
			string written = service.ConvertToXML(invoice);
			Assert.Empty(service.ValidateXMLV3("FV/7/2026", written));
			Assert.Contains("<P_2>FV/7/2026</P_2>", written);
			Assert.Contains("<P_14_2>4.00</P_14_2>", written);
			Assert.Contains("<FormaPlatnosci>6</FormaPlatnosci>", written);
			Assert.Contains("<P_12>8</P_12>", written);

			// Only the buyer's NIP changes, to letters, and that alone is enough for the schema to
			// refuse the document.
			var refused = service.ValidateXMLV3("FV/7/2026", InvoiceXml.Replace("<NIP>7010001454</NIP>", "<NIP>ABC</NIP>"));
			Assert.NotEmpty(refused);
			Assert.StartsWith("FV/7/2026: ", refused.First().Message);
		}
	}
}
