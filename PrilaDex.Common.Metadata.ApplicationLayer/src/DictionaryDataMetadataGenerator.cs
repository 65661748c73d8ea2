/*
 * Builds metadata XML for a DictionaryElement in two steps. First it describes the element's CLR
 * type through EntityDataMetadataGenerator. Then it appends one SimpleDataMetadata entry per
 * extended attribute to that type's InnerElements. The flat flag decides whether those entries sit
 * beside the type's own properties or inside an ExtendedAttributes wrapper.
 */
using System;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server
{
    public class DictionaryDataMetadataGenerator
    {
        private readonly EntityDataMetadataGenerator entityDataMetadataGenerator;
        public DictionaryDataMetadataGenerator(EntityDataMetadataGenerator entityDataMetadataGenerator)
        {
            this.entityDataMetadataGenerator = entityDataMetadataGenerator;
        }

        public string GetDataMetadataXml(DictionaryElement dictElem, bool flat = true, string dataName = null, string visibleName = null)
        {
            XDocument xDocument = GetDataMetadataXDocument(dictElem, flat, dataName, visibleName);
            // XDocument.ToString leaves out the XML declaration, so it is written first by hand,
            // followed by a newline and the element tree.
            return $"{xDocument.Declaration}{Environment.NewLine}{xDocument.ToString()}";
        }

        public XDocument GetDataMetadataXDocument(DictionaryElement dictElem, bool flat = true, string dataName = null, string visibleName = null)
        {
            if (dictElem == null)
                throw new ArgumentNullException(nameof(dictElem));

            XDocument baseXDocument = entityDataMetadataGenerator.GetDataMetadataXDocument(dictElem.GetType(), flat, dataName, visibleName);
            // Single expects exactly one InnerElements element; with flat false each nested
            // complex property brings its own, and Single then throws InvalidOperationException.
            XElement innerElemets = baseXDocument.Descendants("InnerElements").Single();
            XElement attributes = GetAttributesDataMetadataXElement(dictElem);


            if (flat)
            {
                // XContainer.Add ignores null, so an element without extended attributes leaves
                // the type metadata unchanged in both branches.
                innerElemets.Add(attributes?.Elements());
                return baseXDocument;
            }
            else
            {
                innerElemets.Add(attributes);
                return baseXDocument;
            }
        }

        protected XElement GetAttributesDataMetadataXElement(DictionaryElement dictElem)
        {
            if (dictElem.ExtendedAttributes == null || dictElem.ExtendedAttributes.Length == 0)
                return null;

            var newElem = new XElement("ExtendedAttributes");
            foreach (var item in dictElem.ExtendedAttributes)
            {
                // A null attribute value has no runtime type, so it is described as string; a
                // boxed 5 would give DataType System.Int32.
                Type type = item.Value?.GetType() ?? typeof(string);

                newElem.Add(new XElement("SimpleDataMetadata",
                        new XAttribute("DataType", type),
                        new XElement("Name", item.Name),
                        new XElement("Description", item.Title)
                    ));
            }

            return newElem;
        }
    }
}
