/*
 * Declares an interface with no members for implementers to provide.
 */
namespace PrilaDex.Handel.ApplicationLayer.Interfaces
{
    public interface IDispatcherWrapper
    {
    }
}
