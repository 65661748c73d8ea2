/*
 * Declares an interface with no members; implementing it requires no code.
 */
namespace PrilaDex.Handel.Interfaces.Metadata.Services
{
    public interface IJPK_V7ServiceWithGui
    {
    }
}
