using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.DTO
{
    /// <summary>
    /// Data a link server hands to its client: the chosen record id, the selected ids, or the
    /// loaded data as text, and the mode the client should use it in.
    /// </summary>
    public class UseLinkData
    {
        public UseLinkData()
        {
        }

        /// <summary>
        /// One chosen record.
        /// </summary>
        public UseLinkData(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Chosen record with the selected records.
        /// </summary>
        public UseLinkData(int id, IList<int> ids)
        {
            Id = id;
            Ids = ids;
        }

        /// <summary>
        /// Whole loaded data as text.
        /// </summary>
        public UseLinkData(string data)
        {
            Data = data;
        }

        /// <summary>
        /// Id of the chosen record; 0 when none.
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// Ids of the selected records; null when not sent.
        /// </summary>
        public IList<int> Ids { get; }

        /// <summary>
        /// Ids of the chosen records, as a client caches them: the selected ids when sent, otherwise the one
        /// chosen id (empty when none).
        /// </summary>
        public IList<int> Items => Ids ?? (Id != 0 ? new List<int> { Id } : new List<int>());

        /// <summary>
        /// Loaded data as text; null when not sent.
        /// </summary>
        public string Data { get; }

        /// <summary>
        /// How the client uses the data.
        /// </summary>
        public UseLinkMode Mode { get; set; } = UseLinkMode.Use;
    }
}
