using PrilaDex.Common.Wpf.Validation.ErrorInformation;

namespace PrilaDex.Common.Wpf.ViewModel
{
	/// <summary>
	/// Wraps a validation error for display, copied either from a ValidationErrorInfo or from
	/// separate values.
	/// </summary>
	public class ValidationErrorInfoViewModel:ViewModelBase
	{
		/// <summary>
		/// Severity for the error.
		/// </summary>
		public ErrorSeverity Severity { get; set; }

		/// <summary>
		/// Name of the property or field, that caused the error.
		/// </summary>
		public string PropertyName { get; set; }

		/// <summary>
		/// Error message.
		/// </summary>
		public string Message { get; set; }

		/// <summary>
		/// Values are copied once; later changes to info are not reflected here.
		/// </summary>
		public ValidationErrorInfoViewModel(ValidationErrorInfo info)
		{
			this.Severity = info.Severity;
			this.PropertyName = info.PropertyName;
			this.Message = info.Message;
		}

		public ValidationErrorInfoViewModel(ErrorSeverity severity, string propertyName, string message)
		{
			this.Severity = severity;
			this.PropertyName = propertyName;
			this.Message = message;
		}
	}
}
