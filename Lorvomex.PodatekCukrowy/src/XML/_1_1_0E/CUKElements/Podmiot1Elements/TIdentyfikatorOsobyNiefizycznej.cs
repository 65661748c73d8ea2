using Lorvomex.PodatekCukrowy.XML.Common;
using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.Podmiot1Elements
{
    /// <summary>
    /// Serialized as the taxpayer's identity when it is not a natural person. This mirrors the
    /// natural-person type but holds the full name instead of first name, surname and birth date.
    /// </summary>
    public class TIdentyfikatorOsobyNiefizycznej : BaseSerialization, IDisposable
    {
        // Id 2087
        // Dotyczy ugrupowania: TIdentyfikatorOsobyNiefizycznej
        // Typ zdefiniowany w przestrzeni nazw: http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/

        #region Fields

        string nip;
        string pelnaNazwa;
        string email;
        string telefon;


        #endregion Fields

        #region Speciale

        /// <summary>
        /// Empty strings suppress their elements, so a blank field never produces an empty tag.
        /// </summary>
        public bool ShouldSerializeNIP() => !String.IsNullOrEmpty(nip);
        public bool ShouldSerializePelnaNazwa() => !String.IsNullOrEmpty(pelnaNazwa);
        public bool ShouldSerializeEmail() => !String.IsNullOrEmpty(email);
        public bool ShouldSerializeTelefon() => !String.IsNullOrEmpty(telefon);

        #endregion Speciale

        // Id 2090
        // Dotyczy danych w głównym ugrupowaniu i tym samym go nie zmienia.

        #region Properties open

        // Id 2092
        [XmlElement(ElementName = "NIP", Order = 1)]
		// Dotyczy składnika numernip.
		public string NIP 
		{
			get => nip;
			set
			{
				// Separators are removed from the NIP, so "PL 123-45" becomes "PL12345". A null
				// bypasses Replace, which would throw on it.
				if(value != null)
					SetString(ref nip, value.Replace("-", "").Replace(" ", ""), 256); 
				else
					nip = null;
			}
		}

		// Id 2095
		[XmlElement(ElementName = "PelnaNazwa", Order = 2)]
		// Dotyczy składnika nazwa.
		public string PelnaNazwa 
		{
			get => pelnaNazwa;
			// The full name is cut to 240 characters, the same cap as the natural person's names.
			set => SetString(ref pelnaNazwa, value, 240); 
		}

		// Id 2097
		[XmlElement(ElementName = "Email", Order = 3)]
		// Dotyczy składnika email.
		public string Email 
		{
			get => email;
			set => SetString(ref email, value, 50); 
		}

		// Id 2100
		[XmlElement(ElementName = "Telefon", Order = 4)]
		// Dotyczy składnika telefon.
		public string Telefon 
		{
			get => telefon;
			set => SetString(ref telefon, value, 16); 
		}

		#endregion Properties open

		// Id 2114
		// Zawiera zastąpienia identyfikatorów metod dziedziczonych z nadklasy związanych z mechanizmem ToString.

        #region Overrides of Object

        public override string ToString() => PelnaNazwa + " NIP:" + NIP + ", " + (String.IsNullOrEmpty(Email) ? "" : "Email: " + Email + ", ") + " " + (String.IsNullOrEmpty(Telefon) ? "" : "Telefon: " + Telefon);
		#endregion Overrides of Object

        #region Destructor

        /// <summary>
        /// Disposal only marks the object as disposed; nothing is released.
        /// </summary>
        ~TIdentyfikatorOsobyNiefizycznej() => Dispose(false);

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
