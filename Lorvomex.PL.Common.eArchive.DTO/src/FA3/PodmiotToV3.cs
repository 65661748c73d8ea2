/*
 * Party model with a tax prefix, identification data, main and correspondence addresses of type
 * AdresToV3, contact details, a client number and a taxpayer status. PrefixPodatnika and Email
 * return null instead of an empty string, and the other strings come back as set. Its nested
 * TStatusPodatnikaV3 is also used by PodmiotV3Base.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class PodmiotToV3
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

        public PodmiotToV3.TDaneIdentyfikacyjneToV3 DaneIdentyfikacyjne { get; set; }

        public AdresToV3 Adres { get; set; }

        public AdresToV3 AdresKoresp { get; set; }

        /// <summary>
        /// Backing field for Email: "" is stored but reads back as null, the same rule as
        /// PrefixPodatnika. Telefon below has no such check.
        /// </summary>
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

        public string NrKlienta { get; set; }

        public PodmiotToV3.TStatusPodatnikaV3 StatusPodatnika { get; set; }

        public class TDaneIdentyfikacyjneToV3
        {
            public string NIP { get; set; }

            public string Pesel { get; set; }

            public string ImiePierwsze { get; set; }

            public string Nazwisko { get; set; }

            public string PelnaNazwa { get; set; }
        }

        /// <summary>
        /// Four independent status flags, all false by default. Nothing here prevents more than one
        /// of them being true.
        /// </summary>
        public class TStatusPodatnikaV3
        {
            public bool WLikwidcji { get; set; }

            public bool WPostepowaniuRestr { get; set; }

            public bool WUpdalosci { get; set; }

            public bool WSpadku { get; set; }
        }
    }
}
