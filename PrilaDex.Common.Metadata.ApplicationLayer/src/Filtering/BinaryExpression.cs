using System;


namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    /// <summary>
    /// A left, operator and right triple kept only for BinaryExpressionCalculator.
    /// </summary>
    [Obsolete]
    internal sealed class BinaryExpression
    {
        /// <summary>
        /// Gets the left value of the binary expression.
        /// </summary>
        /// <value>The left value of the binary expression.</value>
        public object LeftValue { get; }

        /// <summary>
        /// Gets the binary operator used by the binary expression.
        /// </summary>
        /// <value>The binary operator used by the binary expression.</value>
        public BinaryOperator BinaryOperator { get; }

        /// <summary>
        /// Gets the right value of the binary expression.
        /// </summary>
        /// <value>The right value of the binary expression.</value>
        public object RightValue { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryExpression"/> class.
        /// </summary>
        /// <param name="leftValue">The left value of the binary expression.</param>
        /// <param name="binaryOperator">The binary operator used by the binary expression.</param>
        /// <param name="rightValue">The right value of the binary expression.</param>
        /// <exception cref="ArgumentNullException"><paramref name="leftValue"/> or <paramref name="rightValue"/> is null.</exception>
        public BinaryExpression(object leftValue, BinaryOperator binaryOperator, object rightValue)
        {
            // Both sides must be non-null; the operator is not checked.
            if (leftValue == null)
                throw new ArgumentNullException(nameof(leftValue));
            LeftValue = leftValue;

            BinaryOperator = binaryOperator;

            if (rightValue == null)
                throw new ArgumentNullException(nameof(rightValue));
            RightValue = rightValue;
        }
    }
}
