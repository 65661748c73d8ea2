using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer
{
    /// <summary>
    /// Odczytuje licencję zapisaną we wskazanej bazie danych.
    /// </summary>
    public interface ILicenceProbe
    {
        LicenceData GetLicenceData(string serverName, string databaseName, LicenceSource licenceSource = LicenceSource.Local);
    }
}
