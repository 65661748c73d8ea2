/*
 * XML-serializable record of one joined company, with Polish element names; it implements
 * IDatabaseIndicator, so it can be passed wherever a database indicator is expected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace PrilaDex.Database.Interfaces
{
    [Serializable]
    public class JoinedCompanyRecord : IDatabaseIndicator
    {
        [XmlElement("Nazwa_unikalna")]
        public string UniqueName { get; set; }

        [XmlElement("Nazwa_firmy")]
        public string CompanyName { get; set; }

        [XmlElement("Nazwa_bazy_danych")]
        public string DatabaseName { get; set; }

        [XmlElement("Lokalizacja_bazy_danych")]
        public string Location { get; set; }

        [XmlElement("Stan_bazy_danych")]
        public DatabaseState DatabaseState { get; set; }

        [XmlIgnore]
        public Version Version { get; set; }

        /// <summary>
        /// Round-trips Version as text for XmlSerializer: null or empty becomes null, otherwise new
        /// Version parses it, e.g. "2.1.5" gives 2.1.5; malformed text makes the setter throw.
        /// </summary>
        [XmlElement("Wersja_bazy_danych")]
        public string VersionText
        {
            get { return Version == null ? null : Version.ToString(); }
            set { Version = string.IsNullOrEmpty(value) ? null : new Version(value); }
        }

        [XmlElement("Typ_bazy_danych")]
        public string SageDatabaseType { get; set; }

        /// <summary>
        /// Ignored by XmlSerializer, so the selected modules are not persisted with the record.
        /// </summary>
        [XmlIgnore]
        public IList<string> SelectedModules { get; set; }

        public override string ToString()
        {
            // Joins the identity fields and state only; version and database type are left out.
            return string.Join(", ", new String[] { UniqueName, CompanyName, DatabaseName, Location, DatabaseState.ToString() });
        }
    }
}
