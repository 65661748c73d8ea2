using System;


namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    /// <summary>
    /// Represents a property.
    /// </summary>
    public sealed class PropertyExpression : IExpression
    {
        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <value>The name of the property.</value>
        public string Name { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyExpression"/> class.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        public PropertyExpression(string name)
        {
            // A null name is rejected here, so value providers can rely on Name being set.
            if (name == null)
                throw new ArgumentNullException(nameof(name));
            Name = name;
        }

        /// <exception cref="ArgumentNullException"><paramref name="valueProvider"/> is null.</exception>
        public object Evaluate(IValueProvider valueProvider)
        {
            if (valueProvider == null)
                throw new ArgumentNullException(nameof(valueProvider));

            // The value comes entirely from the provider; this class holds only the name.
            return valueProvider.Get(this);
        }
    }
}
