namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// Gives the company module's views (registered by the company module; nothing calls a member of it yet).
    /// </summary>
    public interface IViewProvider
    {
    }
}
