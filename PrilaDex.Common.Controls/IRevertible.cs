namespace PrilaDex.Common.Controls
{
    /// <summary>
    /// A view that can be given back for reuse instead of being destroyed when its frame closes (a pooled form):
    /// Revert hands it back, IsReverted tells whether it is held for reuse.
    /// </summary>
    public interface IRevertible
    {
        bool IsReverted();

        bool Revert();
    }
}
