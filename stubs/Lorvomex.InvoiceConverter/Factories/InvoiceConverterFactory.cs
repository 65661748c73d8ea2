// Stand-in for the Lorvomex.InvoiceConverter library (no registry serves it): hands out the models of one
// schema version (the schema model with its conversion logic and an empty domain model) and, through Tools,
// the XML generator and the schema validator of each version.
using Lorvomex.InvoiceConverter.Enums;
using Lorvomex.InvoiceConverter.Logic;
using Lorvomex.InvoiceConverter.Tools;

namespace Lorvomex.InvoiceConverter.Factories
{
    public class InvoiceConverterFactory
    {
        public static InvoiceConverterTools Tools { get; } = new InvoiceConverterTools();

        /// <param name="systemInfo">The name of the issuing program, written to the header's SystemInfo.</param>
        public VersionedInvoices GetVersionedInvoices(KsefXsdVersion version, string systemInfo)
        {
            if (version == KsefXsdVersion.V3)
            {
                return new VersionedInvoices(
                    new XsdSchema13775.Faktura { SystemInfoText = systemInfo },
                    new Lorvomex.Events.Contracts.EArchive.Models.InvoiceV3.FakturaV3());
            }

            return new VersionedInvoices(
                new XsdSchema12648.Faktura { SystemInfoText = systemInfo },
                new Lorvomex.Events.Contracts.EArchive.Models.InvoiceV2.FakturaV2());
        }
    }

    public class VersionedInvoices
    {
        public VersionedInvoices(IInvoiceLogicModel logicModel, object domainModel)
        {
            LogicModel = logicModel;
            DomainModel = domainModel;
        }

        /// <summary>The schema model (XsdSchema12648.Faktura or XsdSchema13775.Faktura).</summary>
        public IInvoiceLogicModel LogicModel { get; }

        /// <summary>The domain model (InvoiceV2.FakturaV2 or InvoiceV3.FakturaV3).</summary>
        public object DomainModel { get; }
    }

    public class InvoiceConverterTools
    {
        public SchemaTools<XsdSchema12648.Faktura> V12648 { get; } =
            new SchemaTools<XsdSchema12648.Faktura>(XsdSchema12648.Faktura.Version.Namespace, XsdSchema12648.Faktura.Version.ResourceName);

        public SchemaTools<XsdSchema13775.Faktura> V13775 { get; } =
            new SchemaTools<XsdSchema13775.Faktura>(XsdSchema13775.Faktura.Version.Namespace, XsdSchema13775.Faktura.Version.ResourceName);
    }

    public class SchemaTools<T> where T : class
    {
        private readonly string _namespace;
        private readonly string _resourceName;

        public SchemaTools(string ns, string resourceName)
        {
            _namespace = ns;
            _resourceName = resourceName;
            XmlGenerator = new XmlGenerator<T>(ns);
        }

        public XmlGenerator<T> XmlGenerator { get; }

        /// <summary>A new validator against this version's schema (it keeps the messages of its last check).</summary>
        public XmlSchemaValidator XmlSchemaValidator => new XmlSchemaValidator(_namespace, _resourceName);
    }
}

namespace Lorvomex.InvoiceConverter.Enums
{
    public enum KsefXsdVersion
    {
        V2,
        V3
    }
}
