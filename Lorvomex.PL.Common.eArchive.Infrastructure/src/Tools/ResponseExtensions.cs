/*
 * Extension methods that build and inspect the error list of an eBiuroResponse. AddError stores an
 * error code as both the key and the value in an error's extensions. IsErrorCode finds a code
 * either as an extensions key or as a value. String values are compared directly, and JSON arrays
 * are compared by their JSON text.
 */
using Newtonsoft.Json.Linq;
using Lorvomex.PL.Common.eArchive.Infrastructure.GraphQL.Models;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Tools
{
    public static class ResponseExtensions
    {
        public static bool IsValid<TDTOout>(this eBiuroResponse<TDTOout> response)
        {
            return false;
        }

        internal static void AddError<TDTOout>(this eBiuroResponse<TDTOout> response, ErrorCode errorCode, string message)
        {
            // The list is created on first use so errors can be added to a response that has none
            // yet.
            if (response.Errors == null)
            {
                response.Errors = new List<Errors>();
            }
            Errors newError = new Errors();
            newError.message = message;
            newError.extensions = new Dictionary<string, object>();
            // Storing the code name as both key and value lets either check in IsErrorCode find
            // errors created here.
            newError.extensions.Add(errorCode.ToString(), errorCode.ToString());

            response.Errors.Add(newError);
        }

        internal static bool IsErrorCode<TDTOout>(this eBiuroResponse<TDTOout> response, ErrorCode errorCode)
        {
            if (response.IsError())
            {
                // first matches an extensions key equal to the code name; second matches any
                // extension value that converts to that name, whatever key it sits under.
                var first = response.Errors.Where(x => x.extensions.ContainsKey(errorCode.ToString())).Any();
                var second = response.Errors
                    .Where(x => x.extensions.Where(y => JsonValueToString(y.Value) == errorCode.ToString()).Any()).Any();

                return first || second;
            }
            return false;
        }

        internal static string JsonValueToString(object obj)
        {
            if(obj is JArray jsonArray)
            {
                return jsonArray.ToString();
            }
            // Any non-string value other than a JArray, such as a JValue, becomes null and so
            // never matches a code name.
            return obj as string;
        }
    }
}
