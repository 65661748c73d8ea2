namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Informuje, czy bieżąca aplikacja jest aplikacją administracyjną licencji.
    /// </summary>
    public interface ILicencesAdminApp
    {
        /// <summary>
        /// Czy aplikacja jest aplikacją administracyjną (nie zajmuje stanowisk licencji).
        /// </summary>
        bool IsAdministrationApp { get; }
    }
}
