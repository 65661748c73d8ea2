using PrilaDex.Company.Interfaces.Services;

namespace PrilaDex.Company.ViewLayer
{
    /// <summary>
    /// The view provider the company module registers; nothing calls a member of it yet.
    /// </summary>
    public class ViewProvider : IViewProvider
    {
    }
}
