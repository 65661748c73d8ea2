namespace PrilaDex.App.Interfaces.Database
{
    /// <summary>
    /// An abstraction over unit of work patter which
    /// allows to postpone database activity and explicitly request
    /// changes to database which is provided by SaveChanges method call.
    /// </summary>
    /// <remarks>Behind implementation provides its own database transaction support.</remarks>
    public interface IUnitOfWork
    {
        /// <summary>
        /// Initiates all pending database activity and commits.
        /// </summary>
        void SaveChanges();

        /// <summary>
        /// Removes all bounds with particular database context.
        /// </summary>
        void Clear();
    }
}
