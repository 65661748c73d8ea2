/*
 * Describes the payment for an invoice. It records whether and when the invoice was paid, the form
 * of payment as text, a flag and description for another form of payment, and lists of partial
 * payments, bank accounts and due dates, whose element types are nested here. SetFormaPlatnosci is
 * the only method: it turns a FormaPlatnosci value into the text held by the FormaPlatnosci
 * property, which can also be assigned directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class Platnosc
    {


        public bool Zaplacono { get; set; }

        /// <summary>
        /// Nullable and independent of Zaplacono; nothing here keeps the two consistent.
        /// </summary>
        public DateTime? DataZaplaty { get; set; }


        /// <summary>
        /// The stored text is whatever ToString returns for the argument. A later call, or a direct
        /// assignment to the property, replaces it.
        /// </summary>
        public void SetFormaPlatnosci(FormaPlatnosci formaPlatnosci)
        {
            FormaPlatnosci = formaPlatnosci.ToString();
        }

        /// <summary>
        /// Plain string, so a value assigned directly bypasses SetFormaPlatnosci and is not checked
        /// against FormaPlatnosci.
        /// </summary>
        public string FormaPlatnosci { get; set; }

        [Description("Znacznik innej formy płatności: inna forma płatności")]
        public bool PlatnoscInna { get; set; }

        [Description("Doprecyzowanie innej formy płatnośc")]
        public string OpisPlatnosci { get; set; }

        [Description("Możliwość wystąpienia więcej niż jednej zapłaty częściowej w fakturze może" +
                     " wystąpić wyłącznie w przypadku płatności dokonywanych po dostawie towarów lub wykonaniu usług, a przed wystawieniem faktury," +
                     " z wyjątkiem przypadków, gdy otrzymanie płatności nie skutkuje obowiązkiem wystawienia faktury")]
        public List<TZaplataCzesciowa> ZaplataCzesciowa { get; set; }

        /// <summary>
        /// Null until assigned. PlatnoscV2 reuses these nested types through subclasses.
        /// </summary>
        public List<TRachunekBankowy> RachunekBankowy { get; set; }

        public List<TTerminPlatnosci> TerminPlatnosci { get; set; }

        #region  internal classes


        public class TTerminPlatnosci
        {
            /// <summary>
            /// Non-nullable, so an entry created without a date holds DateTime.MinValue.
            /// </summary>
            public DateTime TerminPlatnosci { get; set; }

            public string TerminPlatnosciOpis { get; set; }
        }

        public class TRachunekBankowy
        {
            public string NrRBPL { get; set; }

            public string NrRBZagr { get; set; }

            public string SWIFT { get; set; }

            public string NazwaBanku { get; set; }
        }
     

        public class TZaplataCzesciowa
        {
            /// <summary>
            /// Both members are value types: an entry left unset has DateTime.MinValue and an
            /// amount of 0.
            /// </summary>
            public DateTime Data { get; set; }

            public decimal Kwota { get; set; }
        }


        #endregion  
    }
}
