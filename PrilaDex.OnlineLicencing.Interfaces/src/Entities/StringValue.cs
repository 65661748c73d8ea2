/*
 * Keyed, named text entry written as XML attributes; read with GetStringValue.
 */
using System.Xml.Serialization;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    public class StringValue
    {
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string Value { get; set; }
    }
}
