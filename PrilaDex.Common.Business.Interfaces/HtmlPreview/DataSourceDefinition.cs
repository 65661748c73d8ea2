using System.Xml.Serialization;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Business.Interfaces.HtmlPreview
{
    /// <summary>
    /// A data source of a preview: read through the generic CRUD repository with its parameters when its OData Condition
    /// holds (or it has none), and put under the node at Path of the preview data (or made the data itself).
    /// </summary>
    public class DataSourceDefinition
    {
        [XmlAttribute]
        public string Condition { get; set; }

        [XmlAttribute]
        public string Path { get; set; }

        [XmlArray("Parameters")]
        [XmlArrayItem("Parameter")]
        public OperationParam[] Parameters { get; set; }
    }
}
