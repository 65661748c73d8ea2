/*
 * Describes the XML request listing licences to register for one customer, with one
 * LicenceToRegister child element per entry in Items, which starts empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    public class LicencesToRegister
    {
        public LicencesToRegister()
        {
            Items = new List<LicenceToRegister>();
        }
        [XmlAttribute]
        public string CustomerNumber { get; set; }
        [XmlElement("LicenceToRegister")]
        public List<LicenceToRegister> Items { get; set; }
    }
}
