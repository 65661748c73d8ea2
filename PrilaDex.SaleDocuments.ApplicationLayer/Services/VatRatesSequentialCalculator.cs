/*
 * Implements IVatRatesSequentialCalculator with no members or logic of its own.
 */
using PrilaDex.Handel.ApplicationLayer.Interfaces;

namespace PrilaDex.SaleDocuments.ApplicationLayer.Services
{
    public class VatRatesSequentialCalculator : IVatRatesSequentialCalculator
    {
    }
}
