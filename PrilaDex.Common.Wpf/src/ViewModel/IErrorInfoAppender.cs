namespace PrilaDex.Common.Wpf.ViewModel
{
    /// <summary>
    /// Lets a view model's own validation (OnValidate) add error and warning messages for a property.
    /// </summary>
    public interface IErrorInfoAppender
    {
        void UpdatePropertyError(string propertyName, string message);

        void UpdatePropertyWarning(string propertyName, string message);
    }
}
