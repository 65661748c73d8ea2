/*
 * Wraps a response from the eBiuro service as typed Data, a list of Errors and the raw text.
 * Callers either test IsError or call RaiseExceptionOrGetData, which throws
 * eBiuroResponseException when there are errors and otherwise returns Data. The exception text is
 * built only from the first error's message and its "code" extension.
 */
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.GraphQL.Models
{
    public class eBiuroResponse<TDTO>
    {
        private List<Errors> errors;
        public string RawResponse;
        public TDTO Data { get; set; }
        /// <summary>
        /// The getter creates an empty list when none is set, so reading Errors never yields null,
        /// even after null has been assigned.
        /// </summary>
        public List<Errors> Errors { get { if (errors == null) { errors = new List<Errors>(); } return errors; } set { errors = value; } }
        public bool IsError()
        {
            // Errors read through the getter is never null, so the result comes down to whether
            // the list has any entries.
            return (Errors != null && Errors.Any() || Errors == null && Data == null);
        }
        public void RaiseExceptionOnError()
        {
            if (IsError())
            {
                throw new eBiuroResponseException(GetExceptionMessage());
            }
        }
        public TDTO RaiseExceptionOrGetData()
        {
            RaiseExceptionOnError();
            return Data;
        }

        public string GetExceptionMessage()
        {
            string message = "";
            string code = "";
            // Reads Errors[0], so at least one error must exist; through RaiseExceptionOnError
            // that holds, because IsError is true only for a non-empty list.
            if (!string.IsNullOrEmpty(Errors[0].message))
            {
                message = Errors[0].message;
            }

            if (Errors[0].extensions != null)
                if (Errors[0].extensions.TryGetValue("code", out object codeValue))
                {
                    code = codeValue.ToString();
                }


            // Example: message "Not found" with code "404" gives " Message: , Not found Code:
            // 404"; with no code the " Code: ..." part is left off.
            var result = " Message: , " + message;
            if (!string.IsNullOrEmpty(code))
                result += $" Code: {code}";

            return result;
        }
    }

    /// <summary>
    /// One error entry. Only message and the "code" key of extensions are read, by
    /// GetExceptionMessage.
    /// </summary>
    public class Errors
    {
        public string message { get; set; }
        public Dictionary<string, object> extensions { get; set; }
    }
}
