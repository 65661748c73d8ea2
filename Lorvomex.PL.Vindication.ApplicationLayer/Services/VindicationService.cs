/*
 * Defines a class implementing IVindicationService; neither type declares any members.
 */
using Lorvomex.PL.Vindication.ApplicationLayer.Interfaces;

namespace Lorvomex.PL.Vindication.ApplicationLayer.Services
{
    public class VindicationService : IVindicationService
    {
    }
}
