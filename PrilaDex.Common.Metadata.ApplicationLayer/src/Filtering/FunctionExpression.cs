using System;


namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    /// <summary>
    /// Represents a function expression.
    /// </summary>
    public sealed class FunctionExpression : IExpression
    {
       /// <summary>
        /// Gets the name of the function.
        /// </summary>
        /// <value>The name of the function.</value>
        public string Name { get; }

        /// <summary>
        /// Gets the argument of the function.
        /// </summary>
        /// <value>The argument of the function.</value>
        public object Argument { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionExpression"/> class.
        /// </summary>
        /// <param name="name">The name of the function.</param>
        /// <param name="argument">The argument of the function.</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> or <paramref name="argument"/> is null.</exception>
        public FunctionExpression(string name, object argument)
        {
            // Both name and argument are required; a function with no argument cannot be built.
            if (name == null)
                throw new ArgumentNullException(nameof(name));
            Name = name;

            if (argument == null)
                throw new ArgumentNullException(nameof(argument));
            // The argument must be a bool, int, double or string literal, another function, a
            // property, or a true or false constant.
            if (!(argument is bool || argument is int || argument is double || argument is string || argument is FunctionExpression || argument is PropertyExpression || argument is FalseExpression || argument is TrueExpression))
                throw new ArgumentException("Niewłaściwy typ argumentu funkcji.", nameof(argument));
            Argument = argument;
        }

        /// <exception cref="ArgumentNullException"><paramref name="valueProvider"/> is null.</exception>
        public object Evaluate(IValueProvider valueProvider)
        {
            if (valueProvider == null)
                throw new ArgumentNullException(nameof(valueProvider));

            // The function's result is produced entirely by the provider.
            return valueProvider.Get(this);
        }
    }
}
