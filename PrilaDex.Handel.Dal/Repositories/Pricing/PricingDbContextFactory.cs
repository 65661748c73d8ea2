/*
 * Implements the memberless IPricingDbContextFactory, so the empty class body satisfies it.
 */
namespace PrilaDex.Handel.Dal.Repositories.Pricing
{
    public class PricingDbContextFactory : IPricingDbContextFactory
    {
    }
}
