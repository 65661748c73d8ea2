namespace PrilaDex.Common.Wpf.Validation.ErrorInformation
{
    /// <summary>
    /// Severity of a validation entry. The order matters: ErrorCache takes the highest value of a
    /// property's entries, and Success stands for a property with none.
    /// </summary>
    public enum ErrorSeverity
    {
        Success,
        Warning,
        Error
    }
}
