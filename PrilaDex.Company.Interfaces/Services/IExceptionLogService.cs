namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// Logs the exceptions of the company module's view models (nothing calls a member of it yet).
    /// </summary>
    public interface IExceptionLogService
    {
    }
}
