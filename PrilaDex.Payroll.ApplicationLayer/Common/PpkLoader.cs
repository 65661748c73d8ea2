using PrilaDex.Payroll.Common.Interfaces.PPK;

namespace PrilaDex.Payroll.Common.ApplicationLayer.PPK
{
    /// <summary>
    /// Starts the PPK (employee capital plans) service when a company session opens. KDBootstrapper resolves it at start
    /// so that it exists (outside the OLE version). That service is not in this program: the loader keeps whether the
    /// service is to be started with the next session, which CreateCompany turns off while it builds a
    /// company and on again afterwards.
    /// </summary>
    public class PpkLoader : IPpkLoader
    {
        private bool serviceToInitialize = true;

        public void AddServiceToInitialize(bool addService)
        {
            serviceToInitialize = addService;
        }
    }
}
