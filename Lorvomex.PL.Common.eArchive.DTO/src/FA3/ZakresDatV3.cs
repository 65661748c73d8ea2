/*
 * Date range whose two ends are both nullable, so either end may be left open.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class ZakresDatV3
    {
        public DateTime? DataOd { get; set; }

        public DateTime? DataDo { get; set; }
    }
}
