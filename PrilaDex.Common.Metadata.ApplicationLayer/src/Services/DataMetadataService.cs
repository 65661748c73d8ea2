/*
 * Builds a data-metadata XML document for a named data type and enriches it before returning it.
 * The base XML comes from the data-metadata repository or, when that yields nothing, from the full
 * RI metadata record. The second overload takes the XML from a caller-supplied delegate instead.
 * Both paths meet in ProcessDataMetadata, which merges user RI metadata, then appends custom
 * fields, and only then applies AttachedMetadata groups. Because of that order, attached settings
 * for the "CustomField" group also reach the generated custom-field elements. The service keeps no
 * state beyond its three injected dependencies.
 */
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Xml;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class DataMetadataService : IDataMetadataService
    {
        /// <summary>
        /// Supplies the custom field definitions that are appended as extra SimpleDataMetadata
        /// elements.
        /// </summary>
        private readonly ICustomFieldsService customFieldsService;
        private readonly IDataMetadataRepository dataMetadataRepository;
        /// <summary>
        /// Read twice per named lookup: once for the fallback base XML and once for the user
        /// metadata merged on top.
        /// </summary>
        private readonly IRIMetadataRepository riMetadataRepository;

        public DataMetadataService(
            ICustomFieldsService customFieldsService,
            IDataMetadataRepository dataMetadataRepository,
            IRIMetadataRepository riMetadataRepository)
        {
            this.customFieldsService = customFieldsService;
            this.dataMetadataRepository = dataMetadataRepository;
            this.riMetadataRepository = riMetadataRepository;
        }

        public string GetDataMetadataXml(string dataName)
        {
            // Returns null for a null or empty name; a definition that cannot be found surfaces as
            // the exception thrown by GetDataMetadataXDoc.
            return GetDataMetadataXDoc(dataName)?.ToString();
        }

        public XDocument GetDataMetadataXDoc(string dataName)
        {
            if (string.IsNullOrEmpty(dataName))
                return null;

            #region ugly name fix

            // Normalising first means the repository lookup, the RI metadata lookups and the
            // custom fields all use the same name.
            dataName = DataNameHelper.GetValidDataName(dataName);

            #endregion

            string dataMetadataXml = null;

            try
            {
                // A FileNotFoundException is treated like an empty result, so the RI metadata
                // source is tried next instead of the error propagating.
                dataMetadataXml = dataMetadataRepository.GetDataMetadata(dataName);
            }
            catch (FileNotFoundException) { }

            if (string.IsNullOrEmpty(dataMetadataXml))
            {
                // Reads the complete RI metadata record under the DataMetadata kind; the method
                // throws, with a message naming the data, only when this text is also empty.
                var withRIMetadata = riMetadataRepository.ReadFullRIMetadata(nameof(DataMetadataDefinitionRep.DataMetadata), dataName);
                dataMetadataXml = withRIMetadata?.Metadata;
                if (string.IsNullOrEmpty(dataMetadataXml))
                    throw new Exception($"Nie odnaleziono datametadata o nazwie {dataName}.");
            }

            var xDocument = XDocument.Parse(dataMetadataXml);
            return ProcessDataMetadata(dataName, xDocument);
        }

        /// <summary>
        /// Tworzy datametadata dodając metadane słownikowe oraz metadane użytkownika.
        /// </summary>
        /// <param name="dataMetadataProvider"></param>
        /// <returns></returns>
        public XDocument GetDataMetadataXDoc(Func<string> dataMetadataProvider)
        {
            // The delegate is invoked once, and its result must be well-formed XML or
            // XDocument.Parse throws.
            var xDocument = XDocument.Parse(dataMetadataProvider.Invoke());
            var dataName = xDocument.Root.Attribute("DataType")?.Value;
            // Without a DataType attribute on the root there is no name for user metadata or
            // custom fields, so the parsed document is returned unprocessed.
            if (string.IsNullOrEmpty(dataName))
                return xDocument;
            return ProcessDataMetadata(dataName, xDocument);
        }

        /// <summary>
        /// Tworzy datametadata dodając metadane słownikowe oraz metadane użytkownika.
        /// </summary>
        /// <param name="dataName"></param>
        /// <param name="xDocument"></param>
        /// <returns></returns>
        protected XDocument ProcessDataMetadata(string dataName, XDocument xDocument)
        {
            // Przygotowanie metadanych użytkownika.
            var userMetadataList = riMetadataRepository.ReadRIMetadata(nameof(DataMetadataDefinitionRep.DataMetadata), dataName);
            // The merge may return a different document instance, so the reassigned value is used
            // for the later steps; a null result stops processing and is passed back to the
            // caller.
            xDocument = RIMetadataHelper.MergeRIMetadata(xDocument, userMetadataList, nameof(DataMetadataDefinitionRep.DataMetadata));
            if (xDocument == null)
                return null;

            // Custom fields must be appended before ProcessAttachedMetadata runs, because they
            // carry GroupName "CustomField" and are matched by that group like any other inner
            // element.
            AttachCustomFields(dataName, xDocument);

            ProcessAttachedMetadata(xDocument);

            return xDocument;
        }

        protected void AttachCustomFields(string dataName, XDocument xDocument)
        {
            var customFieldsDefinitionId = xDocument.Root.Attribute("CustomFieldsDefinitionId")?.Value;
            // The root's CustomFieldsDefinitionId attribute may be absent, in which case null is
            // passed to the service; a null result means no fields are added.
            var customFieldsDefinitions = customFieldsService.GetCustomFieldsDefinitions(customFieldsDefinitionId);
            if (customFieldsDefinitions == null) return;

            // OrderBy is stable, so definitions with equal Order are appended in the order the
            // service returned them.
            var cfdOrdered = customFieldsDefinitions.OrderBy(f => f.Order);
            foreach (var cfd in cfdOrdered)
            {
                AttachCustomField(cfd, xDocument);
            }
        }

        //hipl-33052
        private bool IsServerModeDictionaryCustomField(Guid guid)
        {
            // Only these two element-kind GUIDs switch a dictionary custom field to the non-cached
            // query data source in AttachCustomField.
            return guid.Equals(Guid.Parse("BC090993-0768-4487-BE6F-E44E9501734C")) ||
                guid.Equals(Guid.Parse("E9BD9EFF-1D12-46a5-94AE-56A4805AF519"));
        }

        protected void AttachCustomField(CustomFieldDefinition cfd, XDocument xDocument)
        {
            // InitValue becomes the element's text content, or empty text when it is null. The CLR
            // full name of the field type goes into DataType, for example "System.String" for a
            // text field.
            var customFieldMetadataElement = new XElement("SimpleDataMetadata",
                cfd.InitValue ?? string.Empty,
                new XAttribute("DataType", cfd.Type.FullName),
                new XAttribute("GroupName", "CustomField")
            );

            customFieldMetadataElement.Add(new XElement("Name", cfd.XmlSymbol));
            customFieldMetadataElement.Add(new XElement("VisibleName", cfd.VisibleName.Replace("_", "__"))); // '_' word wrapping support on charted keys
            customFieldMetadataElement.Add(new XElement("Description", cfd.Description));

            // A field counts as a dictionary field only when it has a non-empty element-kind GUID;
            // otherwise it falls through to the string length rule below.
            if (cfd.ElementKindGuid.HasValue && cfd.ElementKindGuid.Value != Guid.Empty)
            {
                // Pole słownikowe
                var key = cfd.Type == typeof(int) ? "Id" : "Guid";
                // The relation points at DictionaryElement records filtered to one dictionary. An
                // int field links through the element's Id and any other type through its Guid.
                // The filter text reads Guid eq '<kind guid>', with the GUID in its default
                // hyphenated form.
                var relation = new DataRelation
                {
                    DataType = "DictionaryElement",
                    Field = key,
                    DisplayMember = "Title",
                    Filters = new[] {
                        new RelatedDataFilter()
                        {
                            DataType = "Dictionary",
                            Value = string.Format("{0} eq '{1}'", "Guid", cfd.ElementKindGuid)
                        }
                    }
                };

                if (IsServerModeDictionaryCustomField(cfd.ElementKindGuid.Value))
                {
                    // For the two GUIDs recognised by IsServerModeDictionaryCustomField, the field
                    // is also marked nullable and takes its values from a named query source with
                    // caching switched off.
                    customFieldMetadataElement.Add(new XElement("Nullable", true)); //hipl-33052
                    relation.DataSource = new DataSource
                    {
                        Type = "Query",
                        Cache = false,
                        Name = "CmnDictionaryElementsQueryableSource" //hipl-33052
                    };
                }

                var relationElement = relation.ToXElement();
                customFieldMetadataElement.Add(relationElement);
            }
            else if (cfd.Type == typeof(string))
            {
                // Dla tekstu definiujemy standardową długość
                customFieldMetadataElement.Add(new XElement("Validation",
                    new XElement("MaxLength", 500)));
            }

            // The root must contain an InnerElements element; new fields go at its end, after the
            // elements already defined.
            xDocument.Root.Element("InnerElements").Add(customFieldMetadataElement);
        }

        protected void ProcessAttachedMetadata(XDocument xDocument)
        {
            var innerElements = xDocument.Root.Element("InnerElements");
            // AttachedMetadata holds Elements groups, each with a GroupName and child elements to
            // copy onto every inner element of that group.
            var attachedMetadata = xDocument.Root.Element("AttachedMetadata");

            if (attachedMetadata == null)
                return;

            foreach (var groupElement in attachedMetadata.Elements("Elements"))
            {
                var groupName = groupElement.Attribute("GroupName")?.Value;

                var template = GetTemplateAttribute(groupElement);

                // Group names are compared ordinally and case-sensitively; an inner element
                // without a GroupName matches only a group that also has none.
                foreach (var subsetElement in innerElements.Elements().Where(e => string.Equals(e.Attribute("GroupName")?.Value, groupName, StringComparison.Ordinal)))
                {
                    if (template)
                        subsetElement.SetAttributeValue("Template", true);

                    foreach (var attachedElement in groupElement.Elements())
                    {
                        // When the target has no child of that name, the whole attached element is
                        // deep-copied in. Otherwise its children and attributes are added to the
                        // existing child, and what was already there is kept.
                        if (subsetElement.Element(attachedElement.Name) == null)
                            subsetElement.Add(new XElement(attachedElement));
                        else
                        {
                            // Copies are made with the XElement and XAttribute copy constructors,
                            // so the AttachedMetadata source stays intact for the next matching
                            // element.
                            subsetElement.Element(attachedElement.Name).Add(attachedElement.Elements().Select(e => new XElement(e)));
                            subsetElement.Element(attachedElement.Name).Add(attachedElement.Attributes().Select(a => new XAttribute(a)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the group's Template attribute with XML boolean rules, so "true" or "1" gives
        /// true. A missing, empty or unparseable value such as "yes" gives false, because the
        /// conversion error is swallowed.
        /// </summary>
        private bool GetTemplateAttribute(XElement element)
        {
            try
            {
                var att = element.Attribute("Template")?.Value;
                if (att != null && !string.IsNullOrEmpty(att))
                    return XmlConvert.ToBoolean(att);
            }
            catch(Exception)
            {}

            return false;
        }

    }

}
