using PrilaDex.Payroll.Interfaces.Business;

namespace PrilaDex.Payroll.ApplicationLayer
{
    /// <summary>
    /// The payroll database's repair service, registered by KDBootstrapper as a singleton. The payroll
    /// database and its repairs belong to the payroll application, which is not in this program.
    /// </summary>
    public class RepairService : IRepairService
    {
    }
}
