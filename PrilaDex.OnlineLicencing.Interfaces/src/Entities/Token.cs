/*
 * Token number, written as an XML attribute.
 */
using System.Xml.Serialization;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    public class Token
    {
        [XmlAttribute]
        public string Number { get; set; }
    }
}
