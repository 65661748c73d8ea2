namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// Removes the company's data (registered by the company module; nothing calls a member of it yet).
    /// </summary>
    public interface ICompanyDataRemover
    {
    }
}
