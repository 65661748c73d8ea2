/*
 * Third-party entity built on PodmiotV3Base. It adds a nullable role, a percentage share, a
 * free-text role description, and an identification type that extends the base one with IdWew.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class TrzeciPodmiotV3 : PodmiotV3Base
    {
        public RolaPodmiotu3V3? Rola { get; set; }

        public decimal? ProcentowyUdzial { get; set; }

        public string OpisRoliInnej { get; set; }

        public TrzeciPodmiotV3.TDaneIdentyfikacyjneTrzeciPodmiotV3 DaneIdentyfikacyjne { get; set; }

        public class TDaneIdentyfikacyjneTrzeciPodmiotV3 : PodmiotV3Base.TDaneIdentyfikacyjneV3
        {
            public string IdWew { get; set; }
        }
    }
}
