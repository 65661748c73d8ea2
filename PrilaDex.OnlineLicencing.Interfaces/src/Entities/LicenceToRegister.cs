/*
 * Number of a licence to register, written as an XML attribute.
 */
using System.Xml.Serialization;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    public class LicenceToRegister
    {
        [XmlAttribute]
        public string LicenceNumber { get; set; }
    }
}
