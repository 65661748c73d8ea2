using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;

namespace PrilaDex.Common.Styles.Generic.Commons
{
  /// <summary>
  /// Runs the custom validators of the view models (the static methods of CustomValidation attributes).
  /// </summary>
  public static class ValidationExtensions
  {
    /// <summary>
    /// The validator's result; a validator that throws (the editors validate while their view model is only
    /// partly built) gives an error result with the exception's message instead of taking the window down.
    /// </summary>
    public static ValidationResult ProtectCustomValidation(Func<ValidationResult> validation)
    {
      try
      {
        return validation();
      }
      catch (Exception exception)
      {
        Trace.TraceError(exception.ToString());
        return new ValidationResult(exception.Message);
      }
    }
  }
}
