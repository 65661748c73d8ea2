namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Repozytorium danych trybu awaryjnego licencji.
    /// </summary>
    public interface ILicencesEmergencyModeRepository
    {
        /// <summary>
        /// Dane trybu awaryjnego albo null, gdy ich nie zapisano.
        /// </summary>
        LicencesEmergencyModeData Read();

        void Save(LicencesEmergencyModeData data);
    }
}
