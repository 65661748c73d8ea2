/*
 * Names the two operator kinds, logical and comparison.
 */
namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    internal enum ExpectedOperatorType { LogicalOperator, ComparisonOperator }
}
