/*
 * Declares an interface with no members; implementers owe it nothing.
 */
namespace PrilaDex.Handel.Interfaces.Metadata.Services
{
    public interface IPositionUpdaterService
    {
    }
}
