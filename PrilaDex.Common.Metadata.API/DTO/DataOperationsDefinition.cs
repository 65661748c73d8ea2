using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// The DataOperations XML of one data: the operations defined for it.
    /// </summary>
    [XmlRoot("DataOperations")]
    public class DataOperationsDefinition
    {
        [XmlAttribute]
        public string DataXPath { get; set; }

        [XmlElement("DataOperation", typeof(DataOperation))]
        [XmlElement("UIDataOperation", typeof(UIDataOperation))]
        public List<DataOperation> DataOperations { get; set; } = new List<DataOperation>();
    }
}
