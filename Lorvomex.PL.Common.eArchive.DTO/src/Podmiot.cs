/*
 * Describes a party on an invoice. It holds a tax prefix, an EORI number, identification data,
 * main and correspondence addresses, contact details, a customer number and a status with four
 * flags. PrefixPodatnika and Email map empty text to null; the other members are plain properties.
 * TrzeciPodmiot extends this class, and the V2 status type derives from TStatusPodatnika.
 */
namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class Podmiot
    {
        private string prefixPodatnika;
        /// <summary>
        /// Reads "" back as null, so empty and unset look the same. Any other text, including
        /// spaces, is returned unchanged.
        /// </summary>
        public string PrefixPodatnika
        {
            get
            {
                return !string.IsNullOrEmpty(prefixPodatnika) ? prefixPodatnika : null;
            }
            set
            {
                prefixPodatnika = value;
            }
        }

        public string NrEORI { get; set; }

        public TDaneIdentyfikacyjne DaneIdentyfikacyjne { get; set; }

        public Adres Adres { get; set; }

        public Adres AdresKoresp { get; set; }

        private string email;
        /// <summary>
        /// Same empty-to-null rule as PrefixPodatnika. Telefon below has no such mapping, so an
        /// empty phone number stays empty.
        /// </summary>
        public string Email
        {
            get
            {
                return !string.IsNullOrEmpty(email) ? email : null;
            }
            set
            {
                email = value;
            }
        }

        public string Telefon { get; set; }

        public string NrKlienta { get; set; }

        public TStatusPodatnika StatusPodatnika { get; set; }

        #region  Wewnętrzne klasy

        /// <summary>
        /// Has fields for both a NIP and a personal name set. Nothing here requires either group or
        /// stops both from being filled.
        /// </summary>
        public class TDaneIdentyfikacyjne
        {
            public string NIP { get; set; }

            public string Pesel { get; set; }

            public string ImiePierwsze { get; set; }

            public string Nazwisko { get; set; }

            public string PelnaNazwa { get; set; }
        }

        /// <summary>
        /// Four independent flags that default to false; several can be true at once.
        /// </summary>
        public class TStatusPodatnika
        {
            public bool WLikwidcji { get; set; }

            public bool WPostepowaniuRestr { get; set; }

            public bool WUpdalosci { get; set; }

            public bool WSpadku { get; set; }
        }

        #endregion wewnętrzne klasy

    }
}
