/*
 * Exposes a ProgressChangeRequested event for requests to change progress.
 */
namespace PrilaDex.Common.Interfaces.DynamicDialogs;

public interface IProgressChangeRequested
{
  event ProgressChangeRequestedEventHandler ProgressChangeRequested;
}
