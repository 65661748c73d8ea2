using System.Reflection;
using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    /// <summary>
    /// A validation attribute that reads other properties of its view model through reflection.
    /// ViewModelValidationBase binds it to the property it decorates and to the view model instance.
    /// </summary>
    public interface IValidationByReflectionAttribute
    {
        PropertyInfo PropertyToCheck { get; set; }

        ViewModelBase ViewModel { get; set; }
    }
}
