/*
 * Implements IVatRatesViewModel with an empty class that adds no members.
 */
using PrilaDex.Handel.Interfaces.ViewModels.Documents;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    public class VatRatesViewModel : IVatRatesViewModel
    {
    }
}
