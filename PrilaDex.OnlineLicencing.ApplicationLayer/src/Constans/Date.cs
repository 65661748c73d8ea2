using System;

namespace PrilaDex.OnlineLicencing.ApplicationLayer.Constans
{
    /// <summary>
    /// Stałe dat licencjonowania.
    /// </summary>
    public static class Date
    {
        /// <summary>
        /// Okres przed datą ważności funkcjonalności, w którym jest ona zgłaszana jako wkrótce wygasająca.
        /// </summary>
        public static readonly TimeSpan ExpiringSoonTimeSpan = TimeSpan.FromDays(14);
    }
}
