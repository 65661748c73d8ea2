namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Określenie sortowania kolumny.
    /// </summary>
    public enum SSOrder
    {
        /// <summary>
        /// Sortowanie Rosnące
        /// </summary>
        Ascending = 0,
        /// <summary>
        /// Sortowanie Malejące
        /// </summary>
        Descending = 1
    }
}
