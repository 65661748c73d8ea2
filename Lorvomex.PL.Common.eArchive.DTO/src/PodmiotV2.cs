/*
 * Splits the V2 party into a base class and two subclasses. The base holds addresses, a contact
 * list, a status and an empty-to-null tax prefix. Each subclass adds its own identification block:
 * PodmiotV2 here, and TrzeciPodmiotV2, whose block also has IdWew. Because the base has no
 * DaneIdentyfikacyjne, code that holds only a PodmiotV2Base must cast before it can read
 * identification data.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class PodmiotV2 : PodmiotV2Base
    {
        public TDaneIdentyfikacyjneV2 DaneIdentyfikacyjne { get; set; }
    }

    public class PodmiotV2Base
    {
        private string prefixPodatnika;

        /// <summary>
        /// Reads "" as null; non-empty values pass through, as in Podmiot.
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

        public AdresV2 Adres { get; set; }

        public AdresV2 AdresKoresp { get; set; }

        public string NrKlienta { get; set; }

        public TStatusPodatnikaV2 StatusPodatnika { get; set; }

        public string IdNabywcy { get; set; }

        /// <summary>
        /// Replaces the single Email and Telefon of Podmiot with a list, which is null until
        /// assigned, so a party can have several contact entries.
        /// </summary>
        public List<TDaneKontaktoweV2> DaneKontaktowe { get; set; }

        #region

        public class TDaneIdentyfikacyjneV2
        {
            public string NIP { get; set; }

            public string PelnaNazwa { get; set; }

            public string KodUe { get; set; }

            public string NrVatUe { get; set; }

            public string KodKraju { get; set; }

            public string NrId { get; set; }

            /// <summary>
            /// Nullable flag kept separate from NrId; nothing here links BrakId to whether NrId is
            /// filled.
            /// </summary>
            public bool? BrakId { get; set; }
        }

        /// <summary>
        /// Adds no members, so it carries only the four flags of Podmiot.TStatusPodatnika.
        /// </summary>
        public class TStatusPodatnikaV2 : Podmiot.TStatusPodatnika
        {
        }

        public class TDaneKontaktoweV2
        {
            private string email;

            /// <summary>
            /// Applies the empty-to-null mapping per contact entry, the same rule as Podmiot.Email.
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
        }

        #endregion wewnętrzne klasy
    }

}
