namespace PrilaDex.Payroll.eZLA.Interfaces
{
    /// <summary>
    /// Starts the e-ZLA (electronic sick notes) service when a company session opens. KDBootstrapper
    /// creates it at start (outside the OLE version); CreateCompany turns the start off while it builds
    /// a company and on again afterwards.
    /// </summary>
    public interface IEzlaLoader
    {
        /// <summary>
        /// Whether the service is started with the next session (false while a company is created).
        /// </summary>
        void AddServiceToInitialize(bool addService);
    }
}
