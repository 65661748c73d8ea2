using System.Xml.Serialization;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A parameter of a data operation as the DataOperations XML defines it: the name it is passed
    /// under to the data layer, the key it is filled from ("XmlData", "Id", "ContextInfo..." or an
    /// operation parameter), a default value and whether it must have a value. A parameter with
    /// the key "Procedure" names the stored procedure in its Name.
    /// </summary>
    public class OperationParam
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public string Value { get; set; }

        [XmlAttribute]
        public bool Mandatory { get; set; }
    }
}
