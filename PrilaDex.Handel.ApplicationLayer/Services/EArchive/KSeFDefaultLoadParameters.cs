/*
 * An empty class implementing the default load parameters interface; it holds nothing.
 */
using PrilaDex.Handel.ApplicationLayer.Interfaces.EArchive;

namespace PrilaDex.Handel.ApplicationLayer.Services.EArchive
{
    public class KSeFDefaultLoadParameters : IKSeFDefaultLoadParameters
    {
    }
}
