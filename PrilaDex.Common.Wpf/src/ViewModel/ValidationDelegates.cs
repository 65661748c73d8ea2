using System;
using System.Collections.Generic;
using PrilaDex.Common.Wpf.Validation.ErrorInformation;

namespace PrilaDex.Common.Wpf.ViewModel
{
    /// <summary>
    /// A validation policy registered on a view model: given the view model and a property name, it
    /// returns that property's errors (null or empty when there are none).
    /// </summary>
    public delegate List<ValidationErrorInfo> ValidationMethod(object viewModel, string propertyName);

    /// <summary>
    /// Handler of an exception raised by a view model's background task.
    /// </summary>
    public delegate void ExceptionAction(Exception exception);
}
