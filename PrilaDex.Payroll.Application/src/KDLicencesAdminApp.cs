/*
 * Tells the licensing layer that this application is not the administration application.
 */
using PrilaDex.OnlineLicencing.Interfaces;

namespace PrilaDex.Payroll.Application
{
    internal class KDLicencesAdminApp : ILicencesAdminApp
    {
        public bool IsAdministrationApp
        {
            get { return false; }
        }
    }
}
