/*
 * Declares IRtfNoticesService with no members, so any class can implement it.
 */
namespace PrilaDex.Handel.Core.Interfaces.Services.Documents
{
    public interface IRtfNoticesService
    {
    }
}
