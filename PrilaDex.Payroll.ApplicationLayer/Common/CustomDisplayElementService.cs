using PrilaDex.Payroll.Common.Interfaces.CustomDisplayElement;

namespace PrilaDex.Payroll.Common.ViewLayer.CustomDisplayElement.Services
{
    /// <summary>
    /// The service of the payroll's user-defined display elements, registered by KDBootstrapper as a
    /// singleton. Those elements belong to the payroll application, which is not in this program.
    /// </summary>
    public class CustomDisplayElementService : ICustomDisplayElementService
    {
    }
}
