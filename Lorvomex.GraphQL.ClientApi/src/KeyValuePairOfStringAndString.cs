/*
 * A plain string key paired with a string value; either may be null.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class KeyValuePairOfStringAndString
    {
        public string Key{ get; set; }

        public string Value{ get; set; }
    }
}
