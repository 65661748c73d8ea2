namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Odczyt konfiguracji z bazy danych o podanych parametrach połączenia.
    /// </summary>
    public interface IDatabaseConfigurationReader : IConfigurationReader
    {
        string ConnectionString { get; set; }
    }
}
