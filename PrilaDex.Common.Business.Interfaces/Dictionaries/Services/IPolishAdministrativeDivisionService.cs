namespace PrilaDex.Common.Business.Interfaces.Dictionaries.Services
{
    /// <summary>
    /// Brings the stored Polish administrative division up to date from its source.
    /// </summary>
    public interface IPolishAdministrativeDivisionService
    {
        void Update();
    }
}
