/*
 * A generic interface whose T is unconstrained and used by no member.
 */
namespace PrilaDex.Handel.ApplicationLayer.Interfaces
{
    public interface IObjectPool<T>
    {
    }
}
