/*
 * Declares RtfNoticesService as an IRtfNoticesService implementation with an empty body.
 */
using PrilaDex.Handel.Core.Interfaces.Services.Documents;

namespace PrilaDex.Handel.ApplicationLayer.Services
{
    public class RtfNoticesService : IRtfNoticesService
    {
    }
}
