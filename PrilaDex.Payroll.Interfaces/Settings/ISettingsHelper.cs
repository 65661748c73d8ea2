namespace PrilaDex.Payroll.Interfaces
{
    /// <summary>
    /// The payroll settings read and written in the database (PrilaDex.Payroll.Application's SettingsHelper, registered by
    /// KDBootstrapper as a singleton). Nothing in this program calls it through the interface.
    /// </summary>
    public interface ISettingsHelper
    {
    }
}
