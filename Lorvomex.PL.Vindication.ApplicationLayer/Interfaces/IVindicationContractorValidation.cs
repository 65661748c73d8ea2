/*
 * Declares an interface with no members, implemented by VindicationContractorValidation.
 */
namespace Lorvomex.PL.Vindication.ApplicationLayer.Interfaces
{
    public interface IVindicationContractorValidation
    {
    }
}
