/*
 * Models the identifier element for a non-natural person, with four optional text children (NIP,
 * PelnaNazwa, Email and Telefon), each written only when not null or empty. Setters hand values to
 * SetString from BaseSerialization together with a per-field number, and the NIP setter first
 * strips hyphens and spaces. ToString builds a one-line summary.
 */
using Lorvomex.PodatekCukrowy.XML.Common;
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.Podmiot1Elements
{
    public class TIdentyfikatorOsobyNiefizycznej : BaseSerialization, IDisposable
    {
        private string nip;
        private string pelnaNazwa;
        private string email;
        private string telefon;

        public bool ShouldSerializeNIP() => !string.IsNullOrEmpty(this.nip);
        public bool ShouldSerializePelnaNazwa() => !string.IsNullOrEmpty(this.pelnaNazwa);
        public bool ShouldSerializeEmail() => !string.IsNullOrEmpty(this.email);
        public bool ShouldSerializeTelefon() => !string.IsNullOrEmpty(this.telefon);

        /// <summary>
        ///NIP
        /// </summary>
        [XmlElement(ElementName = "NIP", Order = 1)]
        public string NIP
        {
            get => this.nip;
            // A non-null NIP such as "123-456 78 90" becomes "1234567890" before SetString
            // receives it with 256; null skips SetString and clears the field directly.
            set
            {
                if (value != null)
                {
                    this.SetString(ref this.nip, value.Replace("-", string.Empty).Replace(" ", string.Empty), 256);
                    return;
                }
                this.nip = null;
            }
        }

        /// <summary>
        /// Pełna nazwa
        /// </summary>
        [XmlElement(ElementName = "PelnaNazwa", Order = 2)]
        public string PelnaNazwa { get => this.pelnaNazwa; set => this.SetString(ref this.pelnaNazwa, value, 240); }

        /// <summary>
        /// Email
        /// </summary>
        [XmlElement(ElementName = "Email", Order = 3)]
        public string Email { get => this.email; set => this.SetString(ref this.email, value, 50); }

        /// <summary>
        /// Telefon
        /// </summary>
        [XmlElement(ElementName = "Telefon", Order = 4)]
        public string Telefon { get => this.telefon; set => this.SetString(ref this.telefon, value, 16); }

        public override string ToString()
        {
            // Empty Email and Telefon parts drop out, but the literal separators stay, so name
            // "Nazwa" with NIP "1234567890" and nothing else yields "Nazwa NIP:1234567890, "
            // followed by one more space.
            return $"{PelnaNazwa} NIP:{NIP}, {(string.IsNullOrEmpty(Email)?"":$"Email: {Email}, ")} {(string.IsNullOrEmpty(Telefon) ? "" : $"Telefon: {Telefon}")}";
        }
        ~TIdentyfikatorOsobyNiefizycznej() => this.Dispose(false);
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        protected bool disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
            }
            this.disposed = true;
        }
    }
}
