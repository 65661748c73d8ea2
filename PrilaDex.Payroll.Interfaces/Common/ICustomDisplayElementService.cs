namespace PrilaDex.Payroll.Common.Interfaces.CustomDisplayElement
{
    /// <summary>
    /// The service of the payroll's user-defined display elements, registered by KDBootstrapper as a
    /// singleton. Nothing in this program calls it through the interface.
    /// </summary>
    public interface ICustomDisplayElementService
    {
    }
}
