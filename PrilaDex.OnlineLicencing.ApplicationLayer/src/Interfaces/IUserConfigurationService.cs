namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Konfiguracja użytkownika Windows.
    /// </summary>
    public interface IUserConfigurationService : IConfigurationService
    {
    }
}
