/*
 * Serializable description of one licensed functionality. XML attributes carry its code, name,
 * type, enabled flag, use limit and expiry date. Numbers and Strings hold extra keyed values as
 * child lists. The *Specified properties follow the XmlSerializer convention, so empty lists and
 * an unset UseLimit are left out of the written XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    public class Functionality
    {
        /// <summary>
        /// Null means no limit was given. UseLimit reads null as 0, and only UseLimitSpecified
        /// tells "unset" apart from an explicit 0.
        /// </summary>
        private int? useLimit;
        public Functionality()
        {
            Numbers = new List<IntValue>();
            Strings = new List<StringValue>();
        }

        /// <summary>
        /// Each read builds a new instance, so callers can change the result without affecting
        /// anyone else.
        /// </summary>
        public static Functionality Empty
        {
            get
            {
                // UseLimit = 0 sets the backing field, so UseLimitSpecified is true here. ValidTo
                // = DateTime.MaxValue means the functionality never expires.
                var fnk = new Functionality { Code = string.Empty, Name = string.Empty, ValidTo = DateTime.MaxValue, UseLimit = 0, Enabled = true};
                return fnk;
            }
        }

        [XmlAttribute]
        public string Code { get; set; }
        [XmlAttribute]
        public bool Enabled { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        public List<IntValue> Numbers { get; set; }
        [XmlIgnore]
        public bool NumbersSpecified { get { return this.Numbers.Count > 0; } }
        public List<StringValue> Strings { get; set; }
        [XmlIgnore]
        public bool StringsSpecified { get { return this.Strings.Count > 0; } }
        [XmlAttribute]
        public string Type { get; set; }
        [XmlAttribute]
        public int UseLimit
        {
            get { return this.useLimit.GetValueOrDefault(); }
            set { this.useLimit = value; }
        }
        [XmlIgnore]
        public bool UseLimitSpecified
        {
            get { return this.useLimit.HasValue; }
            // Setting true does not create a value; only false clears the stored limit.
            set { if (!value) this.useLimit = null; }
        }
        public string UserInfo { get; set; }
        [XmlAttribute]
        public DateTime ValidTo { get; set; }


    }
}
