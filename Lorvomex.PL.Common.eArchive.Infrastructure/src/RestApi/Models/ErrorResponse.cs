/*
 * Serializable error payload of five string fields, so type, details, inner exception and stack
 * trace arrive as plain text.
 */
using Newtonsoft.Json;
using System;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models
{
    [Serializable]
    public class ErrorResponse
    {
        public string Message { get; set; }

        public string Type { get; set; }

        public string Details { get; set; }

        public string InnerException { get; set; }

        public string StackTrace { get; set; }
    }
}
