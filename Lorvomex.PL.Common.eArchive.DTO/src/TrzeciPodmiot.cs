/*
 * Extends the V1 and V2 party types with a role and a percentage share for a third party.
 */
namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class TrzeciPodmiot : Podmiot
    {
        /// <summary>
        /// Not nullable here, unlike Rola in TrzeciPodmiotV2, so an unset role holds the type's
        /// default value instead of null.
        /// </summary>
        public RolaPodmiotu3 Rola { get; set; }

        public decimal? ProcentowyUdzial { get; set; }
    }
    public class TrzeciPodmiotV2 : PodmiotV2Base
    {
        public RolaPodmiotu3? Rola { get; set; }

        public decimal? ProcentowyUdzial { get; set; }

        public string OpisRoliInnej { get; set; }

        public TDaneIdentyfikacyjneTrzeciPodmiotV2 DaneIdentyfikacyjne { get; set; }

        public class TDaneIdentyfikacyjneTrzeciPodmiotV2 : PodmiotV2Base.TDaneIdentyfikacyjneV2
        {
            public string IdWew { get; set; }

        }
    }
}
