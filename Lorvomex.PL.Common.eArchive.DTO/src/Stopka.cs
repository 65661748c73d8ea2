/*
 * Holds invoice footer data in two forms: Stopka with one set of registry numbers, and StopkaV2
 * with a list of such sets as StopkaRejestrV2.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class Stopka
    {
        public string PelnaNazwa { get; set; }

        public string KRS { get; set; }

        public string REGON { get; set; }

        public string BDO { get; set; }

        /// <summary>
        /// Starts as an empty list. Rejestry in StopkaV2, by contrast, is null until assigned.
        /// </summary>
        public List<string> Informacje { get; set; } = new List<string>();
    }

    public class StopkaRejestrV2
    {
        public string PelnaNazwa { get; set; }

        public string KRS { get; set; }

        public string REGON { get; set; }

        public string BDO { get; set; }
    }

    public class StopkaV2
    {
        public List<StopkaRejestrV2> Rejestry { get; set; }

        public List<string> Informacje { get; set; } = new List<string>();
    }
}
