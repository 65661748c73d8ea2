using System.Xml.Serialization;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Helpers.Dto
{
    /// <summary>
    /// Klasa reprezentująca strukturę danych XML.
    /// </summary>
    public class KSeFInvoiceXMLVersionDto
    {
        /// <summary>
        /// Nagłówek XML
        /// </summary>
        [XmlElement("Naglowek")]
        public HeaderXml Header { get; set; }

        /// <summary>
        /// Element Nagłówka, przechowujący informację o wersji formularza
        /// </summary>
        public class HeaderXml
        {
            /// <summary>
            /// Kod formularza
            /// </summary>
            [XmlElement("KodFormularza")]
            public KodFormularzaXml FormVersion { get; set; }

            /// <summary>
            /// Wariant formularza.
            /// </summary>
            [XmlElement("WariantFormularza")]
            public int FromVariant { get; set; }
        }

        /// <summary>
        /// Element nagłówka, przechowujący informację o wersji formularza oraz schemy.
        /// </summary>
        public class KodFormularzaXml
        {
            /// <summary>
            /// Kod systemowy
            /// </summary>
            [XmlAttribute("kodSystemowy")]
            public string SystemowCode { get; set; }

            /// <summary>
            /// Wersja schemy
            /// </summary>
            [XmlAttribute("wersjaSchemy")]
            public string SchemaVersion { get; set; }

            /// <summary>
            /// Wersja formularza
            /// </summary>
            [XmlText]
            public string Value { get; set; }
        }
    }
}
