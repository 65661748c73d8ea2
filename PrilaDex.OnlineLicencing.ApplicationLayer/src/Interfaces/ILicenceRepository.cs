namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Repozytorium licencji (XML).
    /// </summary>
    public interface ILicenceRepository
    {
        /// <summary>
        /// XML licencji albo null, gdy go nie zapisano.
        /// </summary>
        string GetLicence();

        void SaveLicence(string licenceXml);
    }
}
