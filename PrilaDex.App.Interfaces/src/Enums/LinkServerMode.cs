namespace PrilaDex.App.Interfaces.Enums
{
    /// <summary>
    /// How the link server side serves the client; Take is the default a link falls back to.
    /// </summary>
    public enum LinkServerMode
    {
        Take
    }
}
