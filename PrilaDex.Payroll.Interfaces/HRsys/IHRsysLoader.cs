namespace PrilaDex.Payroll.HRsys.Interfaces
{
    /// <summary>
    /// Starts the HRsys exchange service when a company session opens. KDBootstrapper creates it at
    /// start (outside the OLE version); CreateCompany turns the start off while it builds a company
    /// and on again afterwards.
    /// </summary>
    public interface IHRsysLoader
    {
        /// <summary>
        /// Whether the service is started with the next session (false while a company is created).
        /// </summary>
        void AddServiceToInitialize(bool addService);
    }
}
