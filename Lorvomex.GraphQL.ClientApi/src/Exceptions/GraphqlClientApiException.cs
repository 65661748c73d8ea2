using System;

namespace Lorvomex.GraphQL.ClientApi.Exceptions
{
    /// <summary>
    /// The endpoint answered with something that is no GraphQL response (no JSON body with
    /// "data" or "errors"): the HTTP status code and the body as received.
    /// </summary>
    public class GraphqlClientApiException : Exception
    {
        public GraphqlClientApiException(int statusCode, string responseBody, Exception innerException)
            : base("GraphQL request failed with HTTP status " + statusCode + ".", innerException)
        {
            StatusCode = statusCode;
            ResponseBody = responseBody;
        }

        public int StatusCode { get; }

        public string ResponseBody { get; }
    }
}
