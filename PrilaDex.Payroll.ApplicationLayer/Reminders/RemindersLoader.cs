using PrilaDex.Payroll.Reminders.Interfaces;

namespace PrilaDex.Payroll.Reminders.ApplicationLayer.Services
{
    /// <summary>
    /// Starts the payroll reminders service when a company session opens. KDBootstrapper resolves it at start
    /// so that it exists (outside the OLE version). That service is not in this program: the loader keeps whether the
    /// service is to be started with the next session, which CreateCompany turns off while it builds a
    /// company and on again afterwards.
    /// </summary>
    public class RemindersLoader : IRemindersLoader
    {
        private bool serviceToInitialize = true;

        public void AddServiceToInitialize(bool addService)
        {
            serviceToInitialize = addService;
        }
    }
}
