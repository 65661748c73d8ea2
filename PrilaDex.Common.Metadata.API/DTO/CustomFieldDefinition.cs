using System;
using System.Xml;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A custom field of data (from the classification of the data).
    /// </summary>
    [Serializable]
    public class CustomFieldDefinition
    {
        public int Id { get; set; }

        public string Symbol { get; set; }

        /// <summary>
        /// The symbol as an XML element name.
        /// </summary>
        public string XmlSymbol
        {
            get { return Symbol == null ? null : XmlConvert.EncodeLocalName(Symbol); }
        }

        public string VisibleName { get; set; }

        public string Description { get; set; }

        public Type Type { get; set; }

        public object InitValue { get; set; }

        public int Order { get; set; }

        public bool IsVisible { get; set; }

        public bool IsReadOnly { get; set; }

        public int? ElementKindId { get; set; }

        public Guid? ElementKindGuid { get; set; }
    }
}
