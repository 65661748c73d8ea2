/*
 * Holds transaction terms: contracts, orders, batch numbers, delivery terms and transport entries,
 * with each list element defined as a nested class. TTransport combines a carrier Podmiot, three
 * Adres points and a load description.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class WarunkiTransakcji
    {
        public List<TUmowa> Umowy { get; set; }

        public List<TZamowienie> Zamowienia { get; set; }

        public List<string> NrPartiiTowaru { get; set; }

        public string WarunkiDostawy { get; set; }

        public List<TTransport> Transport { get; set; }



        #region Wewnetrzne klasy

        public class TUmowa
        {
            /// <summary>
            /// Non-nullable; the V2 types make these dates nullable instead.
            /// </summary>
            public DateTime DataUmowy { get; set; }

            public string NrUmowy { get; set; }
        }

        public class TZamowienie
        {
            public DateTime DataZamowienia { get; set; }

            public string NrZamowienia { get; set; }
        }

        public class TTransport
        {
            public RodzajTransportu RodzajTransportu { get; set; }

            /// <summary>
            /// Stored next to RodzajTransportu and OpisInnegoTransportu; nothing here makes the
            /// three agree.
            /// </summary>
            public bool TransportInny { get; set; }

            public string OpisInnegoTransportu { get; set; }

            public Podmiot Przewoznik { get; set; }

            public string NrZleceniaTransportu { get; set; }

            public Ladunek OpisLadunku { get; set; }

            public string JednostkaOpakowania { get; set; }

            public bool LadunekInny { get; set; }

            public string OpisInnegoLadunku { get; set; }

            /// <summary>
            /// Both times are non-nullable, so an unset transport holds DateTime.MinValue for each,
            /// and no order between them is checked.
            /// </summary>
            public DateTime DataGodzRozpTransportu { get; set; }

            public DateTime DataGodzZakTransportu { get; set; }

            public Adres WysylkaZ { get; set; }

            /// <summary>
            /// A single address here; TransportV2 holds a list of them.
            /// </summary>
            public Adres WysylkaPrzez { get; set; }

            public Adres WysylkaDo { get; set; }
        }

        #endregion

    }
}
