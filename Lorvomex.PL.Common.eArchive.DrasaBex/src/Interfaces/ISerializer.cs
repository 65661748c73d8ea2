namespace Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces
{
    /// <summary>
    /// Contract for turning objects into text and back; Content exposes text held by the
    /// implementation.
    /// </summary>
    public interface ISerializer
    {
        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <value>The content.</value>
        string Content { get; }

        /// <summary>
        /// Serializes the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>A string.</returns>
        string Serialize(object obj);

        /// <summary>
        /// Deserializes the specified content.
        /// </summary>
        /// <typeparam name="T">The type parameter.</typeparam>
        /// <param name="content">The content.</param>
        /// <returns>The T.</returns>
        T Deserialize<T>(string content);
    }
}
