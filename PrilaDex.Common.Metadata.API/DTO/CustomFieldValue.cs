/*
 * Pairs a custom field's symbol with its value, held as object.
 */
namespace PrilaDex.Common.Metadata.API.DTO
{
    public class CustomFieldValue
    {
        public string Symbol { get; set; }

        public object Value { get; set; }
    }
}
