/*
 * Instance implementation of IODataParseHelperWrapper that forwards each call unchanged to the
 * static ODataParseHelper, so callers can reach the parser through the interface.
 */
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Wrappers.Interfaces;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Wrappers
{
    public class ODataParseHelperWrapper : IODataParseHelperWrapper
	{
        public bool TryParseSimpleComparisonExpression(string expression, out ODataExpression result, string expectedOperator = null)
        {
            return ODataParseHelper.TryParseSimpleComparisonExpression(expression, out result, expectedOperator);
        }
	}
}
