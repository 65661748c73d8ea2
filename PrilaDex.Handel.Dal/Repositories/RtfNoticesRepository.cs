/*
 * Declares RtfNoticesRepository as an IRtfNoticesRepository implementation with no members of its
 * own.
 */
namespace PrilaDex.Handel.Dal.Repositories
{
    public class RtfNoticesRepository : IRtfNoticesRepository
    {
    }
}
