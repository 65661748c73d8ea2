/*
 * Outcome of a Cmn login, holding a success flag, the integrated-login flag and the user name.
 */
namespace PrilaDex.Administration.Interfaces
{
    public interface ILoginToCmnResult
    {
        bool Result { get; set; }
        bool IntegratedLogin { get; set; }
        string UserName { get; set; }
    }
}
