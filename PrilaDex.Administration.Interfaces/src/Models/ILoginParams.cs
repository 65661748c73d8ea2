/*
 * Login and password entered in a dialog, together with its Boolean result.
 */
namespace PrilaDex.Administration.Interfaces.Models
{
    public interface ILoginParams
    {
        string Login { get; set; }

        string Password { get; set; }

        bool Result { get; set; }
    }
}
