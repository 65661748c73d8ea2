namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// <b>Sposób rezerwacji</b>
    /// </summary>
    public enum ReservationKind : short
    {
        /// <summary>
        /// <b>Ręczna</b>
        /// </summary>
        Manual = 1,

        /// <summary>
        /// <b>Automatyczna</b>
        /// </summary>
        Automatic = 2
    }
}
