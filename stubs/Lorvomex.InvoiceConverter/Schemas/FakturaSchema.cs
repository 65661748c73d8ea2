// Stand-in for the schema classes of the Lorvomex.InvoiceConverter library (no registry serves it): the XML
// form of a structured invoice, read and written with XmlSerializer. Both schema versions (XsdSchema12648 =
// FA(2), XsdSchema13775 = FA(3)) share these element classes; the version's namespace is given to the
// serializer. Values are kept as the text the schema holds.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorvomex.InvoiceConverter.Schemas
{
    public abstract class FakturaSchema
    {
        public NaglowekSchema Naglowek { get; set; }
        public Podmiot1Schema Podmiot1 { get; set; }
        public Podmiot2Schema Podmiot2 { get; set; }
        public FaSchema Fa { get; set; }
    }

    public class KodFormularzaSchema
    {
        [XmlAttribute("kodSystemowy")]
        public string KodSystemowy { get; set; }

        [XmlAttribute("wersjaSchemy")]
        public string WersjaSchemy { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    public class NaglowekSchema
    {
        public KodFormularzaSchema KodFormularza { get; set; }
        public string WariantFormularza { get; set; }
        public string DataWytworzeniaFa { get; set; }
        public string SystemInfo { get; set; }
    }

    public class AdresSchema
    {
        public string KodKraju { get; set; }
        public string AdresL1 { get; set; }
        public string AdresL2 { get; set; }
    }

    public class DaneIdentyfikacyjneSchema
    {
        public string NIP { get; set; }
        public string BrakID { get; set; }
        public string Nazwa { get; set; }
    }

    public class Podmiot1Schema
    {
        public DaneIdentyfikacyjneSchema DaneIdentyfikacyjne { get; set; }
        public AdresSchema Adres { get; set; }
    }

    public class Podmiot2Schema
    {
        public DaneIdentyfikacyjneSchema DaneIdentyfikacyjne { get; set; }
        public AdresSchema Adres { get; set; }
        public string JST { get; set; }
        public string GV { get; set; }
    }

    public class ZwolnienieSchema
    {
        public string P_19 { get; set; }
        public string P_19A { get; set; }
        public string P_19B { get; set; }
        public string P_19C { get; set; }
        public string P_19N { get; set; }
    }

    public class NoweSrodkiTransportuSchema
    {
        public string P_22N { get; set; }
    }

    public class PMarzySchema
    {
        public string P_PMarzy { get; set; }
        public string P_PMarzyN { get; set; }
    }

    public class AdnotacjeSchema
    {
        public string P_16 { get; set; }
        public string P_17 { get; set; }
        public string P_18 { get; set; }
        public string P_18A { get; set; }
        public ZwolnienieSchema Zwolnienie { get; set; }
        public NoweSrodkiTransportuSchema NoweSrodkiTransportu { get; set; }
        public string P_23 { get; set; }
        public PMarzySchema PMarzy { get; set; }
    }

    public class FaWierszSchema
    {
        public string NrWierszaFa { get; set; }
        public string P_7 { get; set; }
        public string P_8A { get; set; }
        public string P_8B { get; set; }
        public string P_9A { get; set; }
        public string P_11 { get; set; }
        public string P_12 { get; set; }
    }

    public class TerminPlatnosciSchema
    {
        public string Termin { get; set; }
    }

    public class PlatnoscSchema
    {
        public string Zaplacono { get; set; }
        public string DataZaplaty { get; set; }

        [XmlElement("TerminPlatnosci")]
        public List<TerminPlatnosciSchema> TerminPlatnosci { get; set; }

        public string FormaPlatnosci { get; set; }
    }

    public class FaSchema
    {
        public string KodWaluty { get; set; }
        public string P_1 { get; set; }
        public string P_1M { get; set; }
        public string P_2 { get; set; }
        public string P_6 { get; set; }
        public string P_13_1 { get; set; }
        public string P_14_1 { get; set; }
        public string P_14_1W { get; set; }
        public string P_13_2 { get; set; }
        public string P_14_2 { get; set; }
        public string P_14_2W { get; set; }
        public string P_13_3 { get; set; }
        public string P_14_3 { get; set; }
        public string P_14_3W { get; set; }
        public string P_13_4 { get; set; }
        public string P_14_4 { get; set; }
        public string P_14_4W { get; set; }
        public string P_13_5 { get; set; }
        public string P_14_5 { get; set; }
        public string P_13_6_1 { get; set; }
        public string P_13_6_2 { get; set; }
        public string P_13_6_3 { get; set; }
        public string P_13_7 { get; set; }
        public string P_13_8 { get; set; }
        public string P_13_9 { get; set; }
        public string P_13_10 { get; set; }
        public string P_15 { get; set; }
        public AdnotacjeSchema Adnotacje { get; set; }
        public string RodzajFaktury { get; set; }

        [XmlElement("FaWiersz")]
        public List<FaWierszSchema> FaWiersz { get; set; }

        public PlatnoscSchema Platnosc { get; set; }
    }
}
