using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    /// <summary>
    /// Answer of IBitEnumValuesRepository.GetBitEnumValues: the name and bit value
    /// pairs of the named enum, or the message telling why they could not be read.
    /// </summary>
    public class BitEnumValuesResult
    {
        private BitEnumValuesResult(List<KeyValuePair<string, string>> values, string errorMessage)
        {
            Values = values;
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Null when the values could not be read.
        /// </summary>
        public List<KeyValuePair<string, string>> Values { get; }

        public string ErrorMessage { get; }

        public bool IsSuccess => ErrorMessage == null;

        public static BitEnumValuesResult Success(List<KeyValuePair<string, string>> values)
        {
            return new BitEnumValuesResult(values, null);
        }

        public static BitEnumValuesResult Error(string errorMessage)
        {
            return new BitEnumValuesResult(null, errorMessage ?? string.Empty);
        }

        /// <summary>
        /// The pairs as the decoders read them (null when the values could not be read).
        /// </summary>
        public static implicit operator List<KeyValuePair<string, string>>(BitEnumValuesResult result)
        {
            return result?.Values;
        }
    }
}
