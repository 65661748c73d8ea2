using PrilaDex.Payroll.GUS.Interfaces;

namespace PrilaDex.Payroll.GUS.ViewLayer.Services
{
    /// <summary>
    /// The screens of the payroll's statistical (GUS) reports, registered by KDBootstrapper as a
    /// singleton. Those reports belong to the payroll application, which is not in this program.
    /// </summary>
    public class ReportsUIService : IReportsUIService
    {
    }
}
