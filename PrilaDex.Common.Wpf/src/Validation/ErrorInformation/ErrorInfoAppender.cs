/*
 * Turns a property name and a message into an Error or Warning entry and stores it in the shared
 * ErrorCache, where repeats of an identical entry are ignored.
 */
using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Common.Wpf.Validation.ErrorInformation
{
    internal class ErrorInfoAppender : IErrorInfoAppender
    {
        ErrorCache errorCache;

        public ErrorInfoAppender(ErrorCache errorCache)
        {
            this.errorCache = errorCache;
        }

        public void UpdatePropertyError(string propertyName, string message)
        {
            var error = new ValidationErrorInfo()
            {
                Severity = ErrorSeverity.Error,
                PropertyName = propertyName,
                Message = message,
            };
            errorCache.AddOrUpdateError(error);
        }

        /// <summary>
        /// Warnings still count toward the cache's HasErrors, since the cache does not filter by
        /// severity.
        /// </summary>
        public void UpdatePropertyWarning(string propertyName, string message)
        {
            var error = new ValidationErrorInfo()
            {
                Severity = ErrorSeverity.Warning,
                PropertyName = propertyName,
                Message = message,
            };
            errorCache.AddOrUpdateError(error);
        }
    }
}
