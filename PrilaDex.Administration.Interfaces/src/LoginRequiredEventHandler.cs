/*
 * Handler signature for a login request that answers with a Boolean.
 */
namespace PrilaDex.Administration.Interfaces
{
    public delegate bool LoginRequiredEventHandler(object sender, LoginRequiredEventArgs e);
}
