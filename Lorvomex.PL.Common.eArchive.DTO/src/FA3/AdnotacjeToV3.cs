/*
 * Property bag of invoice annotation flags, with three nested detail types for the exemption
 * reason, the fixed-asset date and the margin-scheme kind. AdnotacjeV3 derives two of its nested
 * types from these.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class AdnotacjeToV3
    {
        public bool MetodaKasowa { get; set; }

        public bool Samofakturowanie { get; set; }

        public bool OdwrotneObciazenie { get; set; }

        public bool PodzielonaPlatnosc { get; set; }

        public bool ZwolnieniaPodmiotowe { get; set; }

        /// <summary>
        /// Null when no exemption details are attached. The ZwolnieniaPodmiotowe flag is not tied
        /// to it here.
        /// </summary>
        public AdnotacjeToV3.TPowodZwolnieniaToV3 PowodZwolnienia { get; set; }

        public bool SrodekTrwaly { get; set; }

        public AdnotacjeToV3.TSrodekTrwalyToV3 SrodekTrwalyInfo { get; set; }

        public bool ProceduraUproszczona { get; set; }

        public bool ProceduraMarzy { get; set; }

        public AdnotacjeToV3.TMarzaToV3 Marza { get; set; }

        public class TPowodZwolnieniaToV3
        {
            public string PodstawaZwolnienia { get; set; }

            public string Dyrektywa { get; set; }

            public string PodstawaPrawna { get; set; }
        }

        public class TSrodekTrwalyToV3
        {
            /// <summary>
            /// Non-nullable, so a date that is never set reads as DateTime.MinValue.
            /// </summary>
            public DateTime DataDopuszczenia { get; set; }
        }

        public class TMarzaToV3
        {
            public bool BiuroPodrozy { get; set; }

            public bool TowarUzywany { get; set; }

            public bool DzieloSztuki { get; set; }

            public bool Antyki { get; set; }
        }
    }
}
