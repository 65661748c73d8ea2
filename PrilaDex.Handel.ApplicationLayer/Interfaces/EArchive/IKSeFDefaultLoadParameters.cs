/*
 * Declares an interface with no members; any class can implement it without code.
 */
namespace PrilaDex.Handel.ApplicationLayer.Interfaces.EArchive
{
    public interface IKSeFDefaultLoadParameters
    {
    }
}
