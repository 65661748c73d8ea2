/*
 * One partial advance payment, with an optional date, amount and exchange rate, each nullable.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class ZaliczkaCzesciowaV3
    {
        public DateTime? DataPlatnosci { get; set; }

        public decimal? KwotaPlatnosci { get; set; }

        public decimal? KursWaluty { get; set; }
    }
}
