/*
 * Declares IBasUpdateDispatcher as an interface with no members.
 */
namespace PrilaDex.Handel.Interfaces
{
    public interface IBasUpdateDispatcher
    {
    }
}
