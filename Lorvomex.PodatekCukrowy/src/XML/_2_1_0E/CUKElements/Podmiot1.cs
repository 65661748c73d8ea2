/*
 * Describes the filing party: a rola attribute that defaults to Podatnik, optional text content,
 * and either a natural-person or a legal-entity identity as child elements.
 */
using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.Podmiot1Elements;
using Lorvomex.PodatekCukrowy.XML.Common;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements
{
    public class Podmiot1 : BaseSerialization
    {
        #region Constructors

        public Podmiot1()
        {
            Rola = "Podatnik";
        }

        #endregion Constructors

        #region Properties

        #region Container
        [XmlAttribute(AttributeName = "rola")]
        public string Rola { get; set; }
        [XmlText]
        public string Value { get; set; }
        #endregion Container

        [XmlElement(ElementName = "OsobaFizyczna", Order = 1)]
        public TIdentyfikatorOsobyFizycznej2 OsobaFizyczna { get; set; }

        [XmlElement(ElementName = "OsobaNiefizyczna", Order = 2)]
        public TIdentyfikatorOsobyNiefizycznej OsobaNiefizyczna { get; set; }

        #endregion Properties

        #region Functions
        /// <summary>
        /// Returns the legal entity's full name if that identity is set; otherwise first name and
        /// surname joined by one space; otherwise null. The entity is checked first, so it wins
        /// when both identities are filled.
        /// </summary>
        public string GetFullName()
        {
            if (OsobaNiefizyczna != null)
                return OsobaNiefizyczna.PelnaNazwa;
            if (OsobaFizyczna != null)
                return OsobaFizyczna.ImiePierwsze + " " + OsobaFizyczna.Nazwisko;
            return null;
        }
        #endregion
    }
}
