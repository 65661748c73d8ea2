namespace PrilaDex.Payroll.Interfaces
{
    /// <summary>
    /// The payroll settings read and written on the UI thread (PrilaDex.Payroll.Application's SettingsSafe, registered by
    /// KDBootstrapper as a singleton). Nothing in this program calls it through the interface.
    /// </summary>
    public interface ISettingsSafe
    {
    }
}
