using Lorvomex.PodatekCukrowy.XML.Common;
using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.Podmiot1Elements
{
    /// <summary>
    /// Serialized as the taxpayer's identity when it is a natural person. Each string setter goes
    /// through SetString with a per-field length cap, and empty fields are left out of the XML.
    /// </summary>
    public class TIdentyfikatorOsobyFizycznej2 : BaseSerialization, IDisposable
    {
        // Id 2045
        // Dotyczy ugrupowania: TIdentyfikatorOsobyFizycznej
        // Typ zdefiniowany w przestrzeni nazw: http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/

        #region Fields

        string nip;
        string imiePierwsze;
        string nazwisko;
        DateTime dataUrodzenia;
        string email;
        string telefon;

        #endregion Fields

        #region Speciale

        /// <summary>
        /// XmlSerializer calls ShouldSerialize&lt;Name&gt; to decide whether an element is written,
        /// so a null or empty value leaves its element out entirely instead of emitting an empty
        /// tag.
        /// </summary>
        public bool ShouldSerializeNIP() => !String.IsNullOrEmpty(nip);
        public bool ShouldSerializeImiePierwsze() => !String.IsNullOrEmpty(imiePierwsze);
        public bool ShouldSerializeNazwisko() => !String.IsNullOrEmpty(nazwisko);
        public bool ShouldSerializeEmail() => !String.IsNullOrEmpty(email);
        public bool ShouldSerializeTelefon() => !String.IsNullOrEmpty(telefon);

        #endregion Speciale

        // Id 2048
        // Dotyczy danych w głównym ugrupowaniu i tym samym go nie zmienia.

        #region Properties open

        // Id 2050
        [XmlElement(ElementName = "NIP", Order = 1, Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/")]
        // Dotyczy składnika numernip.
        public string NIP
        {
            get => nip;
            set
            {
                // Dashes and spaces are stripped before storing, so "123-456-78-90" is stored as
                // "1234567890". A null is kept as null rather than passed to Replace, which would
                // throw.
                if (value != null)
                    SetString(ref nip, value.Replace("-", "").Replace(" ", ""), 256);
                else
                    nip = null;
            }
        }

        // Id 2053
        [XmlElement(ElementName = "ImiePierwsze", Order = 2, Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/")]
        // Dotyczy składnika imiepierwsze.
        public string ImiePierwsze
        {
            get => imiePierwsze;
            // First name is capped at 240 characters through SetString.
            set => SetString(ref imiePierwsze, value, 240);
        }

        // Id 2055
        [XmlElement(ElementName = "Nazwisko", Order = 3, Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/")]
        // Dotyczy składnika nazwisko.
        public string Nazwisko
        {
            get => nazwisko;
            set => SetString(ref nazwisko, value, 240);
        }

        // Id 2057
        [XmlElement(ElementName = "DataUrodzenia", DataType = "date", Order = 4, Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/")]
        // Dotyczy składnika dataurodzenia.
        public System.DateTime DataUrodzenia
        {
            get => dataUrodzenia;
            set => dataUrodzenia = value;
        }

        // Id 2061
        [XmlElement(ElementName = "Email", Order = 5)]
        // Dotyczy składnika email.
        public string Email
        {
            get => email;
            set => SetString(ref email, value, 50);
        }

        // Id 2064
        [XmlElement(ElementName = "Telefon", Order = 6)]
        // Dotyczy składnika telefon.
        public string Telefon
        {
            get => telefon;
            // Phone is capped at 16 characters and Email at 50.
            set => SetString(ref telefon, value, 16);
        }

        #endregion Properties open

        // Id 2078
        // Zawiera zastąpienia identyfikatorów metod dziedziczonych z nadklasy związanych z mechanizmem ToString.

        #region Overrides of Object

        public override string ToString() => $"{ImiePierwsze} {Nazwisko}, Data urodzenia: {DataUrodzenia}, NIP:{NIP}, {(String.IsNullOrEmpty(Email) ? "" : "Email: " + Email + ", ")} {(String.IsNullOrEmpty(Telefon) ? "" : "Telefon: " + Telefon)}";

        #endregion Overrides of Object

        #region Destructor

        /// <summary>
        /// The finalizer and Dispose only set the disposed flag; this class holds no resources.
        /// </summary>
        ~TIdentyfikatorOsobyFizycznej2() => Dispose(false);

        #endregion Destructor

        #region Dispose

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the resources used by this object. All subclasses should override this method to release any resources they control.
        /// </summary>
        /// <param name="disposing">
        /// true if this method is being invoked by the Dispose method; false if it is being invoked as a finalizer.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Note disposing has completed.
                disposed = true;
            }
        }
        protected bool disposed; // To detect redundant calls.

        #endregion Dispose
    }
}
