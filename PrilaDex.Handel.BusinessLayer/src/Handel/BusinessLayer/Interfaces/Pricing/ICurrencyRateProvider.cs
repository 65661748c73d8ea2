/*
 * Returns a decimal currency rate, looked up by a currency shortcut string.
 */
namespace PrilaDex.Handel.BusinessLayer.Interfaces.Pricing
{
    public interface ICurrencyRateProvider
    {
        decimal GetCurrencyRate(string currencyShortcut);
    }
}
