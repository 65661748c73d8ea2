namespace PrilaDex.App.Interfaces.BasUpdate
{
    /// <summary>
    /// Reload is -1, outside the range used by row changes.
    /// </summary>
    public enum OperationType
    {
        Reload = -1,
        Insert = 2,
        Update = 3,
        Delete = 4
    }
}
