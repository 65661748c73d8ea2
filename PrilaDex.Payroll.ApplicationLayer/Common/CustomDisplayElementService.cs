using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using PrilaDex.Payroll.Common.Interfaces.CustomDisplayElement;

namespace PrilaDex.Payroll.Common.ViewLayer.CustomDisplayElement.Services
{
    /// <summary>
    /// The service of the payroll's user-defined display elements, registered by KDBootstrapper as a
    /// singleton. Those elements belong to the payroll application, which is not in this program.
    /// </summary>
    public class CustomDisplayElementService : ICustomDisplayElementService
    {
        /// <summary>
        /// Handler of FUsers.UserChanged (PrilaDex.Payroll.Application's ManagePermissionsHelper hangs it on while a firm is logged on). The
        /// display elements are the payroll application's, which is not in this program: this program keeps none of
        /// them to refresh for the changed user.
        /// </summary>
        public static IResult Fuser_Changed(object sender, UserChangedEventArgs args)
        {
            return new CResult("Fuser_Changed");
        }
    }
}
