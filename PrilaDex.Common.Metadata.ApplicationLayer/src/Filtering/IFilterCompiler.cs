/*
 * Contracts for compiling filter text into an ICompiledExpression, either throwing or through
 * TryCompile forms that report success and optionally the exception. IValueProvider supplies
 * runtime values for property and function nodes.
 */
using System;
using System.Linq.Expressions;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    public interface IFilterCompiler
    {
        /// <summary>
        /// Only this overload lets callers omit the enum value provider.
        /// </summary>
        ICompiledExpression Compile(string filterExpressionText, IEnumValueProvider enumValueProvider = null);

        bool TryCompile(string filterExpressionText, IEnumValueProvider enumValueProvider, out ICompiledExpression compiledExpression);

        bool TryCompile(string filterExpressionText, IEnumValueProvider enumValueProvider, out ICompiledExpression compiledExpression, out Exception exception);
    }

    public interface IValueProvider
    {
        object Get(PropertyExpression property);

        object Get(FunctionExpression function);
    }
}
