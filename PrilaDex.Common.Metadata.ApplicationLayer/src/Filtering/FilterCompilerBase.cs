/*
 * Base class for filter compilers, where subclasses implement Compile. The TryCompile overloads
 * call Compile and turn any exception into a false return, a null compiledExpression and the
 * caught exception.
 */
using PrilaDex.Common.Interfaces;
using System;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    public abstract class FilterCompilerBase : IFilterCompiler
    {
        public abstract ICompiledExpression Compile(string filterExpressionText, IEnumValueProvider enumValueProvider = null);

        public bool TryCompile(string filterExpressionText, IEnumValueProvider enumValueProvider, out ICompiledExpression compiledExpression)
        {
            if (filterExpressionText == null) throw new ArgumentNullException(nameof(filterExpressionText));
            return TryCompile(filterExpressionText, enumValueProvider, out compiledExpression, out var exception);
        }

        public bool TryCompile(string filterExpressionText, IEnumValueProvider enumValueProvider, out ICompiledExpression compiledExpression, out Exception exception)
        {
            // This check sits outside the try, so a null text still throws instead of returning
            // false.
            if (filterExpressionText == null) throw new ArgumentNullException(nameof(filterExpressionText));

            try
            {
                compiledExpression = Compile(filterExpressionText, enumValueProvider);
                exception = null;
                return true;
            }
            catch (Exception ex)
            {
                compiledExpression = null;
                exception = ex;
                return false;
            }
        }
    }
}
