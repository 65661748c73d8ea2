/*
 * Interface over OData comparison parsing: returns success plus the parsed ODataExpression, with
 * an optional expected operator.
 */
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Wrappers.Interfaces
{
    public interface IODataParseHelperWrapper
    {
        bool TryParseSimpleComparisonExpression(string expression, out ODataExpression result, string expectedOperator = null);
    }
}
