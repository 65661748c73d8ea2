/*
 * Describes an XML licence document with customer attributes on the root element and one Licence
 * child element per entry in Items. RegistrationId is optional and is held as a nullable Guid so
 * the attribute can be left out.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    public class Licences
    {
        public Licences()
        {
            Items = new List<Licence>();
        }

        [XmlAttribute]
        public string CompanyName { get; set; }
        [XmlAttribute]
        public DateTime CreateDate { get; set; }
        [XmlAttribute]
        public string CustomerNumber { get; set; }
        [XmlElement("Licence")]
        public List<Licence> Items { get; set; }
        [XmlAttribute]
        public int RefreshPeriod { get; set; }
        [XmlAttribute]
        public Guid RegistrationId
        {
            get { return registrationId.GetValueOrDefault(); }
            set { registrationId = value; }
        }

        private Guid? registrationId;

        /// <summary>
        /// XmlSerializer writes the RegistrationId attribute only while this is true; assigning
        /// false clears the value, assigning true changes nothing, and reading RegistrationId while
        /// unset yields Guid.Empty.
        /// </summary>
        [XmlIgnore]
        public bool RegistrationIdSpecified
        {
            get { return registrationId.HasValue; }
            set { if(!value) registrationId = null; }
        }

        [XmlAttribute]
        public string TargetId { get; set; }
        [XmlAttribute]
        public string TaxId { get; set; }
    }
}
