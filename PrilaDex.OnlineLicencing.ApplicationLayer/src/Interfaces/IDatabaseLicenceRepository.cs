namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Repozytorium licencji w bazie danych o podanych parametrach połączenia.
    /// </summary>
    public interface IDatabaseLicenceRepository : ILicenceRepository
    {
        string ConnectionString { get; set; }
    }
}
