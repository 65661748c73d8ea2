/*
 * Keyed, named entry written as XML attributes. Value is kept as text; GetIntValueInt parses it.
 */
using System.Xml.Serialization;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    public class IntValue
    {
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string Value { get; set; }
    }
}
