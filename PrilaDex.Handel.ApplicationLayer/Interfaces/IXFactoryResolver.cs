/*
 * An empty interface; any class can implement it without adding members.
 */
namespace PrilaDex.Handel.ApplicationLayer.Interfaces
{
    public interface IXFactoryResolver
    {
    }
}
