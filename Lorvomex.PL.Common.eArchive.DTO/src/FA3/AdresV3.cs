/*
 * Address held as a country code, two free-text lines and an optional GLN, with no structured
 * street or postal fields.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class AdresV3
    {
        public string KodKraju { get; set; }

        public string AdresL1 { get; set; }

        public string AdresL2 { get; set; }

        public string GLN { get; set; }
    }
}
