using PrilaDex.Payroll.HRsys.Interfaces;

namespace PrilaDex.Payroll.HRsys.ApplicationLayer.Services
{
    /// <summary>
    /// Starts the HRsys exchange service when a company session opens. KDBootstrapper resolves it at start
    /// so that it exists (outside the OLE version). That service is not in this program: the loader keeps whether the
    /// service is to be started with the next session, which CreateCompany turns off while it builds a
    /// company and on again afterwards.
    /// </summary>
    public class HRsysLoader : IHRsysLoader
    {
        private bool serviceToInitialize = true;

        public void AddServiceToInitialize(bool addService)
        {
            serviceToInitialize = addService;
        }
    }
}
