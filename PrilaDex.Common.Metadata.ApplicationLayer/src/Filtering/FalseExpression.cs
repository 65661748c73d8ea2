/*
 * Singleton expression that returns false for any provider, and the private constructor keeps
 * Instance the only object.
 */
namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    public sealed class FalseExpression : BooleanExpression
    {
        private FalseExpression() { }

        public static IBooleanExpression Instance { get; } = new FalseExpression();

        public override bool Evaluate(IValueProvider valueProvider) => false;
    }
}
