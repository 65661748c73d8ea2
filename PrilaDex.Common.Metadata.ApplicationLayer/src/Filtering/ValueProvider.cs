/*
 * Routes property and function lookups from filter expressions to delegates the caller supplies.
 * Each constructor fills both delegate fields, putting a shared throwing default where a delegate
 * is not given. Get(PropertyExpression) hands the property name to the property delegate.
 * Get(FunctionExpression) first turns its argument into a value, evaluating nested nodes against
 * this same provider, then calls the function delegate with the name and that value.
 */
using System;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    /// <summary>
    /// Adapts delegates to IValueProvider: one resolves property names, the other function calls by
    /// name and argument.
    /// </summary>
    [Obsolete]
    public sealed class ValueProvider : IValueProvider
    {
        private readonly Func<string, object> _ProvidePropertyValue;

        private readonly Func<string, object, object> _ProvideFunctionValue;

        /// <summary>
        /// The single-delegate constructors put these throwing defaults in place of the missing
        /// delegate, so an unsupported lookup fails loudly instead of returning null.
        /// </summary>
        private static readonly Func<string, object> DefaultPropertyValueProvidingMethod = (string n) => throw new NotSupportedException();

        private static readonly Func<string, object, object> DefaultFunctionValueProvidingMethod = (string n, object a) => throw new NotSupportedException();

        /// <summary>
        /// Static initializers run in textual order, so this line must stay below the two defaults;
        /// placed above them it would pass nulls, and the constructor's null checks would fail type
        /// initialization. Any property or function lookup through this instance throws
        /// NotSupportedException.
        /// </summary>
        public static readonly IValueProvider Default = new ValueProvider(DefaultPropertyValueProvidingMethod, DefaultFunctionValueProvidingMethod);

        internal const string InvalidArgumentTypeErrorMessage = "Niewłaściwy typ argumentu.";

        public ValueProvider(Func<string, object> providePropertyValue)
        {
            // A null delegate fails at construction rather than at the first lookup.
            _ProvidePropertyValue = providePropertyValue ?? throw new ArgumentNullException(nameof(providePropertyValue));
            _ProvideFunctionValue = DefaultFunctionValueProvidingMethod;
        }

        public ValueProvider(Func<string, object, object> provideFunctionValue)
        {
            _ProvidePropertyValue = DefaultPropertyValueProvidingMethod;
            _ProvideFunctionValue = provideFunctionValue ?? throw new ArgumentNullException(nameof(provideFunctionValue));
        }

        public ValueProvider(Func<string, object> providePropertyValue, Func<string, object, object> provideFunctionValue)
        {
            _ProvidePropertyValue = providePropertyValue ?? throw new ArgumentNullException(nameof(providePropertyValue));
            _ProvideFunctionValue = provideFunctionValue ?? throw new ArgumentNullException(nameof(provideFunctionValue));
        }

        public object Get(PropertyExpression property)
        {
            if (property is null)
                throw new ArgumentNullException(nameof(property));
            // Only the name reaches the delegate, so the delegate alone decides what an unknown
            // name returns or throws.
            return _ProvidePropertyValue.Invoke(property.Name);
        }

        public object Get(FunctionExpression function)
        {
            if (function is null)
                throw new ArgumentNullException(nameof(function));
            // A nested property, function or constant argument is evaluated first, so the function
            // delegate receives a value; any other argument passes through as it is.
            object argument;
            // Nested nodes are passed this provider, so any lookups they make go through the same
            // two delegates.
            var propertyExpression = function.Argument as PropertyExpression;
            if (propertyExpression != null)
                argument = propertyExpression.Evaluate(this);
            else
            {
                var functionExpression = function.Argument as FunctionExpression;
                if (functionExpression != null)
                    argument = functionExpression.Evaluate(this);
                else
                {
                    var falseExpression = function.Argument as FalseExpression;
                    if (falseExpression != null)
                        argument = falseExpression.Evaluate(this);
                    else
                    {
                        var trueExpression = function.Argument as TrueExpression;
                        // A null argument or any plain value that is not one of these four node
                        // types reaches the delegate unchanged.
                        argument = trueExpression == null ? function.Argument : trueExpression.Evaluate(this);
                    }
                }
            }
            // For f(g(x)), g(x) is evaluated first, and its result becomes f's argument value.
            return _ProvideFunctionValue.Invoke(function.Name, argument);
        }
    }
}
