using System.ComponentModel;

namespace PrilaDex.Handel.BusinessLayer.Enums
{
    ///<summary>
    /// <b>Typ rezerwacji</b>
    ///</summary>
    public enum ReservationType : short
    {
        /// <summary>
        /// <b>Brak rezerwacji</b>
        /// </summary>
        [Description("brak rezerwacji")]
        NoReservation = 0,

        /// <summary>
        /// <b>Ilościowa</b>
        /// <remarks>
        /// <item>Nie są wskazane dostawy</item>
        /// </remarks>
        /// </summary>
        [Description("ilościowa")]
        Quantitative = 1,
        /// <summary>
        /// <b>Ze wskazaniem dostaw</b>
        /// <remarks>
        /// <item>Wskazane są dostawy</item>
        /// </remarks>
        /// </summary>
        [Description("ze wskazaniem dostaw")]
        WithDeliveriesIndication = 2
    }
}
