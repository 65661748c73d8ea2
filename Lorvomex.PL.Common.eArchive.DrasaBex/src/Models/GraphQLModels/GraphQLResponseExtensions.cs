using System.Collections.Generic;
using System.Linq;

using Lorvomex.GraphQL.ClientApi;

using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels
{
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The graphql response extensions.
    /// </summary>
    public static class GraphQLResponseExtensions
    {
        /// <summary>
        /// Is valid.
        /// </summary>
        /// <typeparam name="TDTOout">The out DTO type parameter.</typeparam>
        /// <param name="response">The response.</param>
        /// <returns>A bool.</returns>
        public static bool IsValid<TDTOout>(this GraphqlResponse<TDTOout> response) => false;

        /// <summary>
        /// Is error.
        /// </summary>
        /// <typeparam name="TDTOout">The out DTO type parameter.</typeparam>
        /// <param name="response">The response.</param>
        /// <returns>A bool.</returns>
        public static bool IsError<TDTOout>(this GraphqlResponse<TDTOout> response) =>
            (response.Errors != null && response.Errors.Any())
            || (response.Errors == null && response.Data == null);

        /// <summary>
        /// Adds an error.
        /// </summary>
        /// <typeparam name="TDTOout">The out DTO type parameter.</typeparam>
        /// <param name="response">The response.</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="message">The message.</param>
        internal static void AddError<TDTOout>(this GraphqlResponse<TDTOout> response, ErrorCode errorCode, string message)
        {
            // The error list is created on first use, so calling this on a response with no errors
            // still works.
            if (response.Errors == null)
            {
                response.Errors = new List<GraphqlErrorObject>();
            }

            var e = new GraphqlErrorObject();
            e.Message = message;
            e.Extensions = new GraphqlExtensions();
            // The code name is stored as both key and value so IsErrorCode finds it whichever side
            // it checks.
            e.Extensions.Data.Add(errorCode.ToString(), errorCode.ToString());
            e.Extensions.Code = errorCode.ToString();
            response.Errors.Add(e);
        }

        /// <summary>
        /// Is error code.
        /// </summary>
        /// <typeparam name="TDTOout">The out DTO type parameter.</typeparam>
        /// <param name="response">The response.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns>A bool.</returns>
        internal static bool IsErrorCode<TDTOout>(this GraphqlResponse<TDTOout> response, ErrorCode errorCode)
        {
            // Only a response that IsError reports as failed and that has an error list is searched;
            // otherwise the result is false.
            if (response.IsError() && response.Errors != null)
            {
                // Matches an error whose extension data holds the code name as a key.
                bool s = response.Errors.Where(x => x.Extensions.Data.ContainsKey(errorCode.ToString())).Any();
                // Matches an error whose extension data holds the code name as a value, compared
                // as text through JsonValueToString.
                bool k = response.Errors.Where(x => x.Extensions.Data.Where(y => JsonValueToString(y.Value) == errorCode.ToString()).Any()).Any();
                return s || k;
            }
            return false;
        }

        /// <summary>
        /// Gets the JSON value to string.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>A string.</returns>
        internal static string JsonValueToString(object obj)
        {
            // A JArray is compared by its JSON text; any other non-string value yields null and
            // never equals a code name.
            if (obj is JArray)
            {
                return obj.ToString();
            }

            return obj as string;
        }

        /// <summary>
        /// Gets the exception message.
        /// </summary>
        /// <typeparam name="TDTOout">The out DTO type parameter.</typeparam>
        /// <param name="response">The response.</param>
        /// <returns>The exception message.</returns>
        public static string GetExceptionMessage<TDTOout>(this GraphqlResponse<TDTOout> response)
        {
            string message = "";
            string code = "";

            // Only the first error is reported; later errors are ignored.
            if (!string.IsNullOrEmpty(response.Errors?.FirstOrDefault()?.Message))
            {
                message = response.Errors.First().Message;
            }

            // The code is read from the "code" entry of the first error's extension data, not from
            // Extensions.Code.
            if (response.Errors?.FirstOrDefault()?.Extensions != null && response.Errors.First().Extensions.Data.TryGetValue("code", out object resolvedValue))
            {
                code = resolvedValue.ToString();
            }

            // For message "Timeout" and code "E1" the result is " Message: , Timeout Code: E1";
            // with neither, it is " Message: , ".
            var exMessage = $" Message: , {message}";

            if (!string.IsNullOrEmpty(code))
            {
                exMessage += $" Code: {code}";
            }

            return exMessage;
        }
    }
}
