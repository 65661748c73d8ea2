/*
 * Returns a new TradeDbContext on every Create call; no instance is cached or shared.
 */
namespace PrilaDex.Handel.Dal
{
    public class TradeDbContextFactory : ITradeDbContextFactory
    {
        public TradeDbContext Create()
        {
            return new TradeDbContext();
        }
    }
}
