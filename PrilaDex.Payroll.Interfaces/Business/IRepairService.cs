namespace PrilaDex.Payroll.Interfaces.Business
{
    /// <summary>
    /// The payroll database's repair service, registered by KDBootstrapper as a singleton. Nothing in
    /// this program calls it through the interface.
    /// </summary>
    public interface IRepairService
    {
    }
}
