namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    /// <summary>
    /// Represents a true value.
    /// </summary>
    public sealed class TrueExpression : BooleanExpression
    {
        /// <summary>
        /// Private, so Instance is the only instance.
        /// </summary>
        private TrueExpression()
        {
        }

        /// <summary>
        /// Gets an instance of the <see cref="IBooleanExpression"/> that represents <c>true</c>.
        /// </summary>
        /// <value>An instance of the <see cref="IBooleanExpression"/> that represents <c>true</c>.</value>
        public static IBooleanExpression Instance { get; } = new TrueExpression();

        /// <summary>
        /// Ignores the provider; a null one is accepted.
        /// </summary>
        public override bool Evaluate(IValueProvider valueProvider)
        {
            return true;
        }
    }
}
