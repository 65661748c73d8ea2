using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Answer of the GraphQL endpoint to a query or mutation: the "data" object read as TData and the
    /// "errors" list. Callers treat a response with errors, or with neither errors nor data, as failed.
    /// </summary>
    public class GraphqlResponse<TData>
    {
        [JsonProperty("data")]
        public TData Data { get; set; }

        /// <summary>
        /// Null when the server sent no errors.
        /// </summary>
        [JsonProperty("errors")]
        public List<GraphqlErrorObject> Errors { get; set; }
    }

    /// <summary>
    /// One entry of the "errors" list of a GraphQL response.
    /// </summary>
    public class GraphqlErrorObject
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("extensions")]
        public GraphqlExtensions Extensions { get; set; }
    }

    /// <summary>
    /// The "extensions" object of a GraphQL error: the error code, the server's message and the
    /// error's data entries (a value may be a JSON array).
    /// </summary>
    public class GraphqlExtensions
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public Dictionary<string, object> Data { get; set; } = new Dictionary<string, object>();
    }
}
