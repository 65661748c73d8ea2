/*
 * Declares an empty class with no interface, base type, fields or methods.
 */
namespace PrilaDex.Handel.ApplicationLayer.Profitability.Services
{
    public class ProfitabilityDataOperationsService
    {
    }
}
