using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using System.Security;

namespace Lorvomex.MultiCompanyActions.Business.Models.LoginDetails
{
    /// <summary>
    /// Credentials as the user entered them in the login dialog.
    /// </summary>
    public class LoginDetailsModel : ILoginDetails
    {
        public SecureString Login { get; set; }
        public SecureString Password { get; set; }
        public bool IsIntegrated { get; set; }
    }
}
