namespace PrilaDex.App.Interfaces.Lists
{
    /// <summary>
    /// Interface for getting current row inside card index.
    /// </summary>
    public interface ICurrentRowProvider
    {
        /// <summary>
        /// Gets the id of the current row.
        /// </summary>
        /// <value>The id of current row.</value>
        int CurrentRowId { get; }

        /// <summary>
        /// Gets the current row.
        /// </summary>
        /// <value>The current row.</value>
        object CurrentRow { get; }
    }
}
