/*
 * Parses filter text into ODataExpression lists through a process-wide cache guarded by one lock.
 * Parse turns bare true and false into quoted lowercase literals before calling
 * ODataExpression.Parse. It stores the result under the original text and hands every caller Clone
 * results of the cached items.
 */
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    public static class ODataParseHelper
    {
        private static readonly Dictionary<string, List<ODataExpression>> parsedExpressionCache = new Dictionary<string, List<ODataExpression>>();
        private static readonly object cacheLock = new object();

        public static List<ODataExpression> Parse(string expression)
        {
            lock (cacheLock)
            {
                if (!parsedExpressionCache.TryGetValue(expression, out List<ODataExpression> parsedExpression))
                {
                    // The first alternative matches quoted literals, including doubled quotes, and
                    // leaves them as they are. The second matches true or false after a space,
                    // e.g. Active eq True becomes Active eq 'true'.
                    var normalizedExpression = Regex.Replace(expression, @"'(?:[^']|'')*'|(?<= )(true|false)\b",
                        m => m.Groups[1].Success ? "'" + m.Groups[1].Value.ToLowerInvariant() + "'" : m.Value, RegexOptions.IgnoreCase);
                    parsedExpression = ODataExpression.Parse(normalizedExpression);
                    parsedExpressionCache[expression] = parsedExpression; 
                }

                List<ODataExpression> result = new List<ODataExpression>();
                // Builds a new list of Clone results, so the list given out is not the cached one.
                parsedExpression.ForEach((x) => result.Add(x.Clone() as ODataExpression));
                return result;
            }
        }

        public static bool TryParseSimpleComparisonExpression(string expression, out ODataExpression result, string expectedOperator = null)
        {
            var exprLst = Parse(expression);
            // Only the first parsed expression counts. A non-empty expectedOperator must match its
            // Oper ignoring case; otherwise the result is null and false is returned.
            result = exprLst.Count > 0 ? exprLst[0] : null;
            if (result != null && !String.IsNullOrEmpty(expectedOperator) && !String.Equals(result.Oper, expectedOperator, StringComparison.OrdinalIgnoreCase))
                result = null;
            return result != null;
        }

        public static string TranslateEscapeSequence(string stringLiteral)
        {
            var parser = new FilterParser();
            return parser.TranslateEscapeSequence(stringLiteral);
        }
    }
}
