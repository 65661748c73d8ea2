using System;


namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    /// <summary>
    /// The base class for all values provider classes.
    /// </summary>
    public abstract class ValueProviderBase : IValueProvider
    {
        /// <exception cref="NotImplementedException">The subclass does not override the <see cref="GetPropertyValue"/> method to provides the value for properties.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="property"/> is null.</exception>
        object IValueProvider.Get(PropertyExpression property)
        {
            // Explicit interface members route to overridable hooks after the null check, so
            // subclasses never see a null argument.
            if (property == null)
                throw new ArgumentNullException(nameof(property));
            return GetPropertyValue(property);
        }

        /// <exception cref="NotImplementedException">The subclass does not override the <see cref="GetFunctionValue"/> method to provides the value for functions.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="function"/> is null.</exception>
        object IValueProvider.Get(FunctionExpression function)
        {
            if (function == null)
                throw new ArgumentNullException(nameof(function));
            return GetFunctionValue(function);
        }

        /// <summary>
        /// Subclasses that evaluate properties must override this; the default throws.
        /// </summary>
        protected virtual object GetPropertyValue(PropertyExpression property)
        {
            throw new NotImplementedException();
        }

        protected virtual object GetFunctionValue(FunctionExpression function)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Resolves a function argument: nested references and constant expressions are evaluated
        /// through this provider, and literals are returned as they are.
        /// </summary>
        protected object GetArgumentValue(FunctionExpression function)
        {
            switch (function.Argument)
            {
                case PropertyExpression propertyExpression:
                    return propertyExpression.Evaluate(this);
                case FunctionExpression functionExpression:
                    return functionExpression.Evaluate(this);
                case FalseExpression falseExpression:
                    return falseExpression.Evaluate(this);
                case TrueExpression trueExpression:
                    return trueExpression.Evaluate(this);
                default:
                    return function.Argument;
            }
        }
    }
}
