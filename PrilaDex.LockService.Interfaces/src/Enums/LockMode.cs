namespace PrilaDex.LockService.Interfaces.Enums
{
    /// <summary>
    /// Names as the lock manager reads them: Shared is shared within this instance only,
    /// Retry is shared on the server too.
    /// </summary>
    public enum LockMode
    {
        Exclusive,
        Shared,
        Retry
    }
}
