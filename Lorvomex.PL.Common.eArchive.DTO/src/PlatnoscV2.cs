/*
 * Holds the V2 payment data: the fields of Platnosc plus a partial-payment flag, a second account
 * list and a discount. Its nested due-date, account and partial-payment types derive from those in
 * Platnosc, so V2 elements can be passed wherever the V1 element type is expected; only the
 * account type adds members. Apart from SetFormaPlatnosci it has no logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class PlatnoscV2
    {
        /// <summary>
        /// Not tied to ZaplataCzesciowa: the flag can be true with a null or empty list, and false
        /// with entries.
        /// </summary>
        public bool ZnacznikZaplatyCzesciowej { get; set; }

        public bool Zaplacono { get; set; }

        public DateTime? DataZaplaty { get; set; }


        /// <summary>
        /// Same as Platnosc.SetFormaPlatnosci: it stores the argument's ToString text and replaces
        /// any earlier value.
        /// </summary>
        public void SetFormaPlatnosci(FormaPlatnosci formaPlatnosci)
        {
            FormaPlatnosci = formaPlatnosci.ToString();
        }

        public string FormaPlatnosci { get; set; }

        [Description("Znacznik innej formy płatności: inna forma płatności")]
        public bool PlatnoscInna { get; set; }

        [Description("Doprecyzowanie innej formy płatnośc")]
        public string OpisPlatnosci { get; set; }

        [Description("Możliwość wystąpienia więcej niż jednej zapłaty częściowej w fakturze może" +
                     " wystąpić wyłącznie w przypadku płatności dokonywanych po dostawie towarów lub wykonaniu usług, a przed wystawieniem faktury," +
                     " z wyjątkiem przypadków, gdy otrzymanie płatności nie skutkuje obowiązkiem wystawienia faktury")]
        public List<TZaplataCzesciowaV2> ZaplataCzesciowa { get; set; }

        public List<TRachunekBankowyV2> RachunekBankowy { get; set; }

        /// <summary>
        /// Uses the same TRachunekBankowyV2 type as RachunekBankowy, so both lists carry the same
        /// fields.
        /// </summary>
        public List<TRachunekBankowyV2> RachunekBankowyFaktora { get; set; }

        public TSkontoV2 Skonto { get; set; }

        public List<TTerminPlatnosciV2> TerminPlatnosci { get; set; }

        #region  internal classes

        public class TTerminPlatnosciV2 : Platnosc.TTerminPlatnosci
        {
        }

        public class TRachunekBankowyV2 : Platnosc.TRachunekBankowy
        {
            /// <summary>
            /// Holds any int or null; no range is enforced here.
            /// </summary>
            public int? RachunekWlasnyBanku { get; set; }

            public string OpisRachunku { get; set; }
        }

        public class TZaplataCzesciowaV2 : Platnosc.TZaplataCzesciowa
        {
        }

        /// <summary>
        /// Both parts are text, so WysokoscSkonta is not parsed or checked as a number here.
        /// </summary>
        public class TSkontoV2
        {
            public string WarunkiSkonta { get; set; }

            public string WysokoscSkonta { get; set; }
        }

        #endregion
    }
}
