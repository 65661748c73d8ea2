// Stand-in for the schema classes of the Lorvomex.InvoiceConverter library (no registry serves it): the
// invoice root of each schema version, which also converts itself from and to the domain model.
using System.Xml.Serialization;
using Lorvomex.InvoiceConverter.Logic;
using Lorvomex.InvoiceConverter.Schemas;

namespace XsdSchema12648
{
    using Lorvomex.Events.Contracts.EArchive.Models.InvoiceV2;

    /// <summary>Invoice of schema FA(2) (12648).</summary>
    [XmlRoot("Faktura", Namespace = Namespace)]
    public class Faktura : FakturaSchema, IInvoiceLogicModel
    {
        public const string Namespace = "http://crd.gov.pl/wzor/2023/06/29/12648/";

        internal static readonly SchemaVersionInfo Version =
            new SchemaVersionInfo(Namespace, "FA (2)", "2", "Lorvomex.InvoiceConverter.Schemas.FA2.xsd", 1, false);

        [XmlIgnore]
        public string SystemInfoText { get; set; }

        public void ConvertFromDomain(object domainModel)
        {
            InvoiceLogic<KodWaluty, StawkaPodatku, FormaPlatnosci>.FromDomain(this, (FakturaV2)domainModel, Version, SystemInfoText);
        }

        public void ConvertFromKsef(object domainModel, object ksefModel)
        {
            InvoiceLogic<KodWaluty, StawkaPodatku, FormaPlatnosci>.ToDomain((FakturaV2)domainModel, (Faktura)ksefModel, Version);
        }
    }
}

namespace XsdSchema13775
{
    using Lorvomex.Events.Contracts.EArchive.Models.InvoiceV3;

    /// <summary>Invoice of schema FA(3) (13775).</summary>
    [XmlRoot("Faktura", Namespace = Namespace)]
    public class Faktura : FakturaSchema, IInvoiceLogicModel
    {
        public const string Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/";

        internal static readonly SchemaVersionInfo Version =
            new SchemaVersionInfo(Namespace, "FA (3)", "3", "Lorvomex.InvoiceConverter.Schemas.FA3.xsd", 0, true);

        [XmlIgnore]
        public string SystemInfoText { get; set; }

        public void ConvertFromDomain(object domainModel)
        {
            InvoiceLogic<KodWalutyV3, StawkaPodatkuV3, FormaPlatnosci>.FromDomain(this, (FakturaV3)domainModel, Version, SystemInfoText);
        }

        public void ConvertFromKsef(object domainModel, object ksefModel)
        {
            InvoiceLogic<KodWalutyV3, StawkaPodatkuV3, FormaPlatnosci>.ToDomain((FakturaV3)domainModel, (Faktura)ksefModel, Version);
        }
    }
}
