/*
 * PodmiotV3Base holds the fields shared by buyer, seller and third-party models, and PodmiotV3
 * adds the identification block. TrzeciPodmiotV3 derives from the same base with its own
 * identification type, so the identification property is declared in the subclasses and not in the
 * base. PrefixPodatnika and the contact Email return null for an empty string.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{

    public class PodmiotV3 : PodmiotV3Base
    {
        public PodmiotV3Base.TDaneIdentyfikacyjneV3 DaneIdentyfikacyjne { get; set; }
    }

    public class PodmiotV3Base
    {
        private string prefixPodatnika;
        public string PrefixPodatnika
        {
            get
            {
                if (!string.IsNullOrEmpty(this.prefixPodatnika))
                {
                    return this.prefixPodatnika;
                }
                return null;
            }
            set
            {
                this.prefixPodatnika = value;
            }
        }

        public string NrEORI { get; set; }

        /// <summary>
        /// Nullable flags, so each can be true, false or left unset.
        /// </summary>
        public bool? JST { get; set; }

        public bool? GV { get; set; }

        public AdresV3 Adres { get; set; }

        public AdresV3 AdresKoresp { get; set; }

        public string NrKlienta { get; set; }

        public PodmiotToV3.TStatusPodatnikaV3 StatusPodatnika { get; set; }

        public string IdNabywcy { get; set; }

        /// <summary>
        /// Contact entries held as a list, which is null until assigned.
        /// </summary>
        public List<PodmiotV3Base.TDaneKontaktoweV3> DaneKontaktowe { get; set; }

        /// <summary>
        /// Holds several identification options side by side: NIP, the EU code and number, the
        /// country code and id, and the BrakId flag. Nothing in the class enforces that only one of
        /// them is filled.
        /// </summary>
        public class TDaneIdentyfikacyjneV3
        {

            public string NIP { get; set; }

            public string PelnaNazwa { get; set; }

            public string KodUe { get; set; }

            public string NrVatUe { get; set; }

            public string KodKraju { get; set; }

            public string NrId { get; set; }

            public bool? BrakId { get; set; }
        }

        public class TDaneKontaktoweV3
        {
            private string email;
            public string Email
            {
                get
                {
                    if (!string.IsNullOrEmpty(this.email))
                    {
                        return this.email;
                    }
                    return null;
                }
                set
                {
                    this.email = value;
                }
            }
            public string Telefon { get; set; }
        }
    }
}
