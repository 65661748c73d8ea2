/*
 * Internal contract that lets an input object expose its properties as InputPropertyInfo values.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    internal interface IGraphQlInputObject
    {
        IEnumerable<InputPropertyInfo> GetPropertyValues();
    }
}
