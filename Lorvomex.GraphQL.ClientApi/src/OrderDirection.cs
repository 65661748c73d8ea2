/*
 * Sort order, ascending or descending; ASC is 0, so an unset value is ASC.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Kolejność sortowania")]
    public enum OrderDirection
    {
        [Description("Rosnąco")]
        ASC,

        [Description("Malejąco")]
        DESC
    }
}
