/*
 * Wraps a collection of string key/value pairs as EnumMap, which may be null.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetEnumValuesResponse
    {
        public ICollection<KeyValuePairOfStringAndString> EnumMap { get; set; }
    }
}
