/*
 * Progress bar modes: progress, indeterminate, or one followed by the other.
 */
namespace PrilaDex.Common.Interfaces.DynamicDialogs;

public enum ProgressBarMode
{
  Progress,
  Indeterminate,
  ProgressThenIndeterminate,
  IndeterminateThenProgress,
}
