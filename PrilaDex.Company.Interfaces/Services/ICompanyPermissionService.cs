namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// The company module's permissions (registered by the company module; nothing calls a member of it yet).
    /// </summary>
    public interface ICompanyPermissionService
    {
    }
}
