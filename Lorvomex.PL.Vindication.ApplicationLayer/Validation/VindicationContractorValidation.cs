/*
 * Defines a class implementing IVindicationContractorValidation; neither declares any members.
 */
using Lorvomex.PL.Vindication.ApplicationLayer.Interfaces;

namespace Lorvomex.PL.Vindication.ApplicationLayer.Validation
{
    public class VindicationContractorValidation : IVindicationContractorValidation
    {
    }
}
