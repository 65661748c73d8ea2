namespace PrilaDex.Payroll.GUS.Interfaces
{
    /// <summary>
    /// The screens of the payroll's statistical (GUS) reports, registered by KDBootstrapper as a
    /// singleton. Nothing in this program calls it through the interface.
    /// </summary>
    public interface IReportsUIService
    {
    }
}
