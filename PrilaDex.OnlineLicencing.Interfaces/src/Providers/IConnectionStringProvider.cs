namespace PrilaDex.OnlineLicencing.Interfaces.Providers
{
    /// <summary>
    /// Dostawca parametrów połączenia do bazy danych z danymi licencyjnymi.
    /// </summary>
    public interface IConnectionStringProvider
    {
        /// <summary>
        /// Parametry połączenia do bazy danych.
        /// </summary>
        string ConnectionString { get; }
    }
}
