using System.Collections.Generic;

namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Odczyt konfiguracji klucz - wartość.
    /// </summary>
    public interface IConfigurationReader
    {
        IEnumerable<string> GetConfigurationKeys();

        /// <summary>
        /// Wartość dla klucza albo default(T), gdy jej brak.
        /// </summary>
        T GetConfigurationValue<T>(string key);
    }
}
