namespace PrilaDex.Handel.Dal
{
    public class TradeDbContextFactory : ITradeDbContextFactory
    {
    }
}
