using System;

namespace PrilaDex.HandelBusinessLayer.Entities
{
    /// <summary>
    /// <b>Status dokumentu</b>
    /// </summary>
    [Obsolete("Statusy dokumentów metadata powinny być porównywane do PrilaDex.Handel.Interfaces.Enums.DocumentStatuses")] 
    public enum DocumentStatus
    {
        /// <summary>
        /// <b>Niezwolniony</b>
        /// </summary>
        NotReleased = 4,

        /// <summary>
        /// <b>Częściowo zwolniony</b>
        /// </summary>
        PartlyReleased = 8,

        /// <summary>
        /// <b>W trakcie zwalniania</b>
        /// </summary>
        PrepareReleased = 16,

        /// <summary>
        /// <b>Zwolniony</b>
        /// </summary>
        Released = 32
    }
}
