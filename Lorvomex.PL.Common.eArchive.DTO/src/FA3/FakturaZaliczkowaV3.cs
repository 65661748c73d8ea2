/*
 * Reference to an advance invoice by two number fields, plus a nullable flag; all three are
 * optional.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class FakturaZaliczkowaV3
    {
        public bool? NrKSeFzn { get; set; }

        public string NrFaZaliczkowej { get; set; }

        public string NrKSeFFaZaliczkowej { get; set; }
    }
}
