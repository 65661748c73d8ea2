namespace PrilaDex.LockService.Interfaces.Enums
{
    /// <summary>
    /// Member names are used as spelled, so Excluisive must stay unchanged.
    /// </summary>
    public enum LockMode
    {
        Excluisive,
        SharedInternally,
        Shared
    }
}
