namespace PrilaDex.OnlineLicencing.Interfaces.Enums
{
    /// <summary>
    /// Typ urządzenia, dla którego rejestrowana jest licencja.
    /// </summary>
    public enum TargetType
    {
        /// <summary>
        /// Typ nie został określony.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Urządzenie zewnętrzne (licencja zewnętrzna).
        /// </summary>
        ExternalTarget
    }
}
