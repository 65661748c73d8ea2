/*
 * Collects settlement adjustments as two lists of amount-and-reason pairs, one for deductions and
 * one for charges.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class Rozliczenie
    {
        /// <summary>
        /// Both lists start empty rather than null, so callers can add entries straight away.
        /// Assigning null replaces the empty list.
        /// </summary>
        public List<Odliczenie> Odliczenia { get; set; } = new List<Odliczenie>();

        public List<Obciazenie> Obciazenia { get; set; } = new List<Obciazenie>();

        #region  Wewnętrzne klasy

        public class Obciazenie
        {
            public decimal KwotaObciazenia { get; set; }

            public string PowodObciazenia { get; set; }
        }

        public class Odliczenie
        {
            public decimal KwotaOdliczenia { get; set; }

            public string PowodOdliczenia { get; set; }
        }
        #endregion wewnetrzne klasy
    }
}
