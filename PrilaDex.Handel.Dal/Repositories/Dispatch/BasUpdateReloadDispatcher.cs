/*
 * Dispatcher class for BAS updates, declaring no members and holding no state.
 */
using PrilaDex.Handel.Interfaces;

namespace PrilaDex.Handel.Dal.Repositories.Dispatch
{
    public class BasUpdateReloadDispatcher : IBasUpdateDispatcher
    {
    }
}
