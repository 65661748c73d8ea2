/*
 * One licence in the licence data. XML attributes give its number, name, kind, module, version
 * range and multi-company flag, and Functionalities lists what it enables.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    public class Licence
    {
        /// <summary>
        /// Null means the period was absent. ValidPeriod reads null as 0, and ValidPeriodSpecified
        /// keeps an unset period out of the XML.
        /// </summary>
        private int? validPeriod;
        public Licence()
        {
            Functionalities = new List<Functionality>();
        }
        public List<Functionality> Functionalities { get; set; }
        [XmlAttribute]
        public string Kind { get; set; }
        [XmlAttribute]
        public string LicenceName { get; set; }
        [XmlAttribute]
        public string LicenceNumber
        {
            get;
            set;
        }
        [XmlAttribute]
        public string Module { get; set; }
        [XmlAttribute]
        public bool MultiCompany { get; set; }
        [XmlAttribute]
        public int ValidPeriod
        {
            get { return this.validPeriod.GetValueOrDefault(); }
            set { this.validPeriod = value; }
        }
        [XmlIgnore]
        public bool ValidPeriodSpecified
        {
            get { return this.validPeriod.HasValue; }
            // Setting true does not create a value; only false clears it.
            set { if (!value) this.validPeriod = null; }
        }
        [XmlAttribute]
        public string VersionMax { get; set; }
        [XmlAttribute]
        public string VersionMin { get; set; }

    }
}
