namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Konfiguracja przechowywana w bazie danych.
    /// </summary>
    public interface IDatabaseConfigurationService : IConfigurationService
    {
    }
}
