/*
 * V2 transaction terms. It adds a contract currency, a contract rate and an intermediary flag to
 * the V1 fields, and makes every value-type member nullable, so unset values read as null. Nested
 * order, contract and transport classes hold the list elements, and the transport uses PodmiotV2
 * and AdresV2.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class WarunkiTransakcjiV2
    {
        /// <summary>
        /// Nullable, with no link to WalutaUmowna enforced, so a rate can be set without a
        /// currency.
        /// </summary>
        public decimal? KursUmowny { get; set; }

        public bool? PodmiotPosredniczacy { get; set; }

        public string WalutaUmowna { get; set; }

        public string WarunkiDostawy { get; set; }

        public List<ZamowieniaV2> Zamowienia { get; set; }

        public List<UmowyV2> Umowy { get; set; }

        public List<TransportV2> Transport { get; set; }

        public List<string> NrPartiiTowaru { get; set; }

        #region
        public class ZamowieniaV2
        {
            public string NrZamowienia { get; set; }

            public DateTime? DataZamowienia { get; set; }
        }

        public class UmowyV2
        {
            public string NrUmowy { get; set; }

            public DateTime? DataUmowy { get; set; }
        }

        public class TransportV2
        {
            public PodmiotV2 Przewoznik { get; set; }
            public AdresV2 WysylkaZ { get; set; }
            /// <summary>
            /// A list rather than the single address of V1; null until assigned.
            /// </summary>
            public List<AdresV2> WysylkaPrzez { get; set; }
            public AdresV2 WysylkaDo { get; set; }
            public RodzajTransportu? RodzajTransportu { get; set; }
            public bool? TransportInny { get; set; }
            public string OpisInnegoTransportu { get; set; }
            public string NrZleceniaTransportu { get; set; }
            /// <summary>
            /// Nullable value type, unlike the V1 OpisLadunku, so null marks a missing description.
            /// </summary>
            public Ladunek? OpisLadunku { get; set; }
            public string JednostkaOpakowania { get; set; }
            public bool? LadunekInny { get; set; }
            public string OpisInnegoLadunku { get; set; }
            public DateTime? DataGodzRozpTransportu { get; set; }
            public DateTime? DataGodzZakTransportu { get; set; }
        }

        #endregion wewnętrzne klasy

    }
}
