// Stand-in for Cyvetro.Modules.Administration.ZENTEDEX.Common.KDCyvetroAdminModuleExtensions, part of the payroll
// application's CMN administration module (the payroll application hosts this .NET layer and is not in this
// repository). Only what PrilaDex.Payroll.Application's ManagePermissionsHelper calls: registering the payroll's (KIP) DAL plugin while a
// firm is logged on, and the handlers it hangs on the permission and user change events. The plugin itself and the
// permission cache it refreshes live in the payroll application: here registration is kept as a state, and the
// handlers answer success.
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace Cyvetro.Modules.Administration.ZENTEDEX.Common
{
    public static class KDCyvetroAdminModuleExtensions
    {
        private static readonly object sync = new object();

        /// <summary>
        /// True between RegisterKIPDALPlugin and UnregisterKIPDALPlugin.
        /// </summary>
        public static bool IsKIPDALPluginRegistered { get; private set; }

        /// <summary>
        /// Registers the KIP DAL plugin for the logged-on firm; a second call while registered changes nothing.
        /// </summary>
        public static IResult RegisterKIPDALPlugin()
        {
            CResult result = new CResult("RegisterKIPDALPlugin");
            lock (sync)
                IsKIPDALPluginRegistered = true;
            return result;
        }

        /// <summary>
        /// Unregisters the KIP DAL plugin; nothing to do when it is not registered.
        /// </summary>
        public static IResult UnregisterKIPDALPlugin()
        {
            CResult result = new CResult("UnregisterKIPDALPlugin");
            lock (sync)
                IsKIPDALPluginRegistered = false;
            return result;
        }

        /// <summary>
        /// Handler of FPermissions.PermissionsChanged.
        /// </summary>
        public static IResult UserPermsChanged(object sender, PermissionsChangedEventArgs args)
        {
            return new CResult("UserPermsChanged");
        }

        /// <summary>
        /// Handler of FUsers.UserChanged.
        /// </summary>
        public static IResult Fuser_Changed(object sender, UserChangedEventArgs args)
        {
            return new CResult("Fuser_Changed");
        }
    }
}
