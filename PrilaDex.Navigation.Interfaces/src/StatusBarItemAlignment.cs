namespace PrilaDex.Navigation.Interfaces
{
    /// <summary>
    /// The side of the status bar an item is placed on, as used by AddStatusItemDirect.
    /// </summary>
    public enum StatusBarItemAlignment
    {
        Left, Right
    }
}
