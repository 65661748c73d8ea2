namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Odczyt i zapis konfiguracji klucz - wartość.
    /// </summary>
    public interface IConfigurationService : IConfigurationReader
    {
        void ClearConfigurationValue(string key);

        /// <summary>
        /// Wartość dla klucza z konfiguracji odczytanej na początku pracy albo default(T).
        /// </summary>
        T GetInitialConfigurationValue<T>(string key);

        void SetConfigurationValue<T>(string key, T value);
    }
}
