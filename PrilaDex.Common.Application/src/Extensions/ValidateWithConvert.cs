using FluentValidation;
using PrilaDex.Common.Interfaces.Validation;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Application.Extensions
{
    /// <summary>
    /// Turns FluentValidation results into the application's ValidationResult with separate error
    /// and warning lists.
    /// </summary>
    public static class ValidateWithConvert
    {
        /// <summary>
        /// Obsługuje wynik walidacji biblioteki FluentValidation, przetwarza Severity.Error jako Error a Severity.Warning jako Warning przetwarzając je na wynik walidacji biblioteki Prism
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="validator"></param>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static ValidationResult Validate<T>(this IValidator<T> validator, T dto) where T : class
        {
            ValidationResult result = new ValidationResult();

            var validationResults = validator.Validate(dto);

            // Only the Error and Warning severities are copied, so failures with the Info severity
            // appear in neither list.
            var errors = validationResults.Errors.Where(x => x.Severity == FluentValidation.Severity.Error);
            var warnings = validationResults.Errors.Where(x => x.Severity == FluentValidation.Severity.Warning);

            //błędy
            if (errors.Any())
            {
                // The messages are copied without property names, so each text must be
                // understandable on its own.
                result.Errors.AddRange(errors.Select(x => x.ErrorMessage));
            }

            //warningi
            if (warnings.Any())
            {
                result.Warnings.AddRange(warnings.Select(x => x.ErrorMessage));
            }

            return result;
        }
    }
}
