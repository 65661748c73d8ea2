/*
 * Base class for boolean filter expressions, where subclasses supply Evaluate(IValueProvider). The
 * overloads without a provider use DefaultValueProvider.Instance. Every TryEvaluate overload
 * funnels into the first one, which catches any exception.
 */
using System;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{

    public abstract class BooleanExpression : IBooleanExpression
    {
        public abstract bool Evaluate(IValueProvider valueProvider);

        public bool Evaluate() => Evaluate(DefaultValueProvider.Instance);

        public bool TryEvaluate(IValueProvider valueProvider, out bool result, out Exception exception)
        {
            try
            {
                result = Evaluate(valueProvider);
                exception = null;
                return true;
            }
            catch (Exception ex)
            {
                // A failure sets the result to false as well, so only the return value tells a
                // failure apart from a real false.
                result = false;
                exception = ex;
                return false;
            }
        }

        public bool TryEvaluate(IValueProvider valueProvider, out bool result) => TryEvaluate(valueProvider, out result, out var exception);

        public bool TryEvaluate(out bool result, out Exception exception) => TryEvaluate(DefaultValueProvider.Instance, out result, out exception);

        public bool TryEvaluate(out bool result) => TryEvaluate(DefaultValueProvider.Instance, out result, out var exception);
    }
}
