/*
 * StandardViewPool<T> declares no members, so no member uses T and each closed type is empty.
 */
namespace PrilaDex.Cyvetro.Handel.Core.Module.Pools
{
    public class StandardViewPool<T>
    {
    }
}
