using System.Security;

namespace Lorvomex.MultiCompanyActions.Interfaces.LoginDetails
{
    /// <summary>
    /// A login and password, or integrated (Windows) authentication.
    /// </summary>
    public interface ILoginDetails
    {
        SecureString Login { get; set; }
        SecureString Password { get; set; }
        bool IsIntegrated { get; set; }
    }
}
