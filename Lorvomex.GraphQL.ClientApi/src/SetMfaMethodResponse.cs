/*
 * Pairs a nullable MfaMethod value with a phone number string, both optional.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class SetMfaMethodResponse
    {
        public MfaMethod? Method { get; set; }
        public string PhoneNumber { get; set; }
    }
}
