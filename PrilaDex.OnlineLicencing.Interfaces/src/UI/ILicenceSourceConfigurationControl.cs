namespace PrilaDex.OnlineLicencing.Interfaces.UI
{
    /// <summary>
    /// Kontrolka konfiguracji źródeł licencji.
    /// </summary>
    public interface ILicenceSourceConfigurationControl
    {
    }
}
