/*
 * Fails null and the empty string; whitespace-only text and any other non-null value, including
 * zero, pass.
 */
using System;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class RequiredAttribute : ValidationAttribute
    {
        public override bool IsValid(object propertyValue)
        {
            if (propertyValue == null)
            {
                return false;
            }
            // Only strings get the emptiness check, so an empty collection still passes.
            if (propertyValue is string && string.IsNullOrEmpty((string)propertyValue))
            {
                return false;
            }

            return true;
        }
    }
}
