/*
 * Compiles filter text into an executable form. Compile rejects null or blank text, has a
 * FilterParser build the boolean expression tree, and wraps that tree in CompiledExpression.
 */
using System;
using System.Globalization;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;

public sealed class FilterCompiler : FilterCompilerBase
{
    private readonly FilterParser _Parser;

    /// <summary>
    /// The parameterless form parses decimals with en-US number rules. The other form takes the
    /// culture to use and throws on null.
    /// </summary>
    public FilterCompiler()
    {
        _Parser = new FilterParser();
    }

    public FilterCompiler(CultureInfo cultureInfo)
    {
        if (cultureInfo == null)
        {
            throw new ArgumentNullException(nameof(cultureInfo));
        }

        _Parser = new FilterParser(cultureInfo);
    }

    public override ICompiledExpression Compile(string filterExpressionText, PrilaDex.Common.Interfaces.IEnumValueProvider enumValueProvider = null)
    {
        if (filterExpressionText == null)
        {
            throw new ArgumentNullException(nameof(filterExpressionText));
        }

        if (string.IsNullOrWhiteSpace(filterExpressionText))
        {
            throw new FilteringException(FilteringError.TekstWyrażeniaNieMożeByćPustymCiągiemZnaków);
        }

        // A provider, when given, lets bare names resolve to enum integers, and only during this
        // one parse.
        var expression = _Parser.Parse(filterExpressionText, enumValueProvider);
        return new CompiledExpression(expression);
    }
}
