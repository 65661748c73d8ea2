namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Marks content that takes part in the closing of its frame.
    /// </summary>
    public interface IClosingAware
    {
    }
}
