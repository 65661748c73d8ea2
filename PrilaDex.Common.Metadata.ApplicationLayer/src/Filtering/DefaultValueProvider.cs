/*
 * Singleton provider with no data: every property or function lookup throws NotSupportedException
 * naming the item, and a null argument throws ArgumentNullException. Expressions evaluated through
 * it therefore succeed only if they read no properties or functions.
 */
using System;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    public sealed class DefaultValueProvider : ValueProviderBase
    {
        private DefaultValueProvider() { }

        public static readonly IValueProvider Instance = new DefaultValueProvider();

        protected override object GetFunctionValue(FunctionExpression function)
        {
            if (function == null) throw new ArgumentNullException(nameof(function));
            throw new NotSupportedException("Brak wsparcia dla funkcji " + function.Name + " z argumentem: " + LocalHelper.AsString(function.Argument) + ".");
        }
        protected override object GetPropertyValue(PropertyExpression property)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            throw new NotSupportedException("Brak wsparcia dla właściwości " + property.Name + ".");
        }
    }
}
