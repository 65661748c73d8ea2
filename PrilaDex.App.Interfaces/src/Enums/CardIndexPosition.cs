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
        Outer,
        // Positions as the form's navigation reads them ($NavigationPosition): no row, a row in the middle,
        // the only row, the only row inside the current filter.
        NONE,
        MID,
        ONLY,
        ONLYIN
    }
}
