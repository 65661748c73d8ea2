using System;
using System.Collections.Generic;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    /// <summary>
    /// Zapisywane dane trybu awaryjnego licencji: TargetId, lista licencji i chwila zapisu.
    /// </summary>
    public class LicencesEmergencyModeData
    {
        /// <summary>
        /// Konstruktor dla XmlSerializer.
        /// </summary>
        public LicencesEmergencyModeData()
        {
            List = new List<LicenceEmergencyModeData>();
        }

        public LicencesEmergencyModeData(string targetId, List<LicenceEmergencyModeData> list, DateTime timeStamp)
        {
            TargetId = targetId;
            List = list;
            TimeStamp = timeStamp;
        }

        /// <summary>
        /// TargetId, dla którego zapisano dane
        /// </summary>
        public string TargetId { get; set; }

        /// <summary>
        /// Licencje w trybie awaryjnym
        /// </summary>
        public List<LicenceEmergencyModeData> List { get; set; }

        /// <summary>
        /// Chwila zapisu danych
        /// </summary>
        public DateTime TimeStamp { get; set; }
    }
}
