namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Filter a link puts on the list it opens; handed on as the list's filter criteria.
    /// </summary>
    public class LinkFilterCriteria
    {
    }
}
