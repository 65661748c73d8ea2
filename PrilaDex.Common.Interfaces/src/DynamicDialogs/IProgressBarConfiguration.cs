using System;

namespace PrilaDex.Common.Interfaces.DynamicDialogs;

/// <summary>
/// Fluent progress bar setup in which each method returns the configuration for chaining. It sets
/// the mode, which defaults to Progress, and either closes after a minimum open time or keeps the
/// dialog open.
/// </summary>
public interface IProgressBarConfiguration
{
  IProgressBarConfiguration CloseDialogAfterFinished(TimeSpan keepDialogOpenedMinDuration);

  IProgressBarConfiguration SetProgressBarMode(ProgressBarMode progressBarMode = ProgressBarMode.Progress);

  IProgressBarConfiguration KeepDialogOpenedAfterFinished();
}
