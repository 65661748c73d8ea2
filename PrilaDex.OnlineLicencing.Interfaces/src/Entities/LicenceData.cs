/*
 * Root of the licence data. It holds the Licences collection, a Signature text and a Version
 * attribute, and the constructor starts with a new, empty Licences object.
 */
using System;
using System.Xml.Serialization;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    [Serializable]
    public class LicenceData
    {
        public LicenceData()
        {
            Licences = new Licences();
        }
        public Licences Licences { get; set; }
        public string Signature { get; set; }
        [XmlAttribute]
        public string Version { get; set; }
    }
}
