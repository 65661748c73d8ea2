namespace PrilaDex.Handel.Dal
{
    /// <summary>
    /// Makes a new context on the trade (Handel) database; the caller disposes it.
    /// </summary>
    public interface ITradeDbContextFactory
    {
        TradeDbContext Create();
    }
}
