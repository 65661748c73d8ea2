/*
 * Base for property validators: subclasses implement IsValid and may carry an error message, a
 * format key and a severity that defaults to Error.
 */
using PrilaDex.Common.Wpf.Validation.ErrorInformation;
using System;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class ValidationAttribute : Attribute
    {
        public abstract bool IsValid(object propertyValue) ;
        public string ErrorMessage { get; set; }

        public string ErrorMessageFormatKey { get; set; }

        public ErrorSeverity Severity { get; set; } = ErrorSeverity.Error;

    }
}
