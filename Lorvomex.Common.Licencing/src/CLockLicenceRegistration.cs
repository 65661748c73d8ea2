/*
 * Pairs a separate copy of a licence registration with lock bookkeeping. It holds a LockResult
 * that starts at -1, the HKUnavailableCount counter and the Logon2ModuleGranted flag, which
 * internal code sets.
 */
namespace Lorvomex.Common.Licencing
{
    internal class CLockLicenceRegistration
    {
        private int lockResult = -1;
        private CLicenceRegistration registration;
        private int hkUnavailableCount;
        private bool logon2ModuleGranted;

        public CLockLicenceRegistration( ILicenceRegistration registration ){
            this.registration = new CLicenceRegistration(registration);
            // Reattaches the problem callback, which the copy constructor leaves null, so the copy
            // reports to the same handler.
            this.registration.LicenceProblem = registration.LicenceProblem;
        }

        public CLicenceRegistration Registration{
            get { return registration; }
        }

        public int LockResult
        {
            get { return lockResult; }
            internal set { lockResult = value; }
        }

        public int HKUnavailableCount
        {
            get { return hkUnavailableCount; }
            internal set { hkUnavailableCount = value; }
        }

        public bool Logon2ModuleGranted
        {
            get { return logon2ModuleGranted; }
            internal set { logon2ModuleGranted = value; }
        }
    }
}
