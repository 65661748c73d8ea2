/*
 * Compiles filter text through one shared FilterCompiler and caches the result by its text, so a
 * repeated expression is parsed only once.
 */
using System.Collections.Generic;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;

public static class ODataCompileHelper
{
    private static readonly FilterCompiler filterCompiler = new FilterCompiler();
    private static readonly Dictionary<string, ICompiledExpression> compiledExpressionCache = new Dictionary<string, ICompiledExpression>();

    public static ICompiledExpression Compile(string expression, IEnumValueProvider enumValueProvider)
    {
        // The lock makes the check and insert atomic and serializes use of the shared compiler,
        // whose parser keeps the enum provider in a field during a parse. A compile that throws
        // caches nothing.
        lock (compiledExpressionCache)
        {
            if (!compiledExpressionCache.TryGetValue(expression, out ICompiledExpression compiledExpression))
            {
                compiledExpression = filterCompiler.Compile(expression, enumValueProvider);
                compiledExpressionCache[expression] = compiledExpression;
            }
            return compiledExpression;
        }
    }
}
