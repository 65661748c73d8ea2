namespace PrilaDex.App.Interfaces.Enums
{
    /// <summary>
    /// Where a row sits among the visible rows of a card index.
    /// </summary>
    public enum CardIndexPosition
    {
        Unknown,
        Hidden,
        First,
        Last,
        Inner,
        Outer
    }
}
