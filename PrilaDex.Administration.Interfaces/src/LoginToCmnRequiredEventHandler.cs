/*
 * Handler for a Cmn login request that answers with a login result object.
 */
namespace PrilaDex.Administration.Interfaces
{
    public delegate ILoginToCmnResult LoginToCmnRequiredEventHandler(object sender, LoginToCmnRequiredEventArgs e);
}
