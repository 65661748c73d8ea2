using System.Security;

namespace PrilaDex.Administration.Interfaces
{
    /// <summary>
    /// Designates a DB administrator
    /// </summary>
    public interface IDBAdmin
    {
        /// <summary>
        /// The password comes back as a SecureString.
        /// </summary>
        string GetLogin();

        SecureString GetPassword();
    }
}
