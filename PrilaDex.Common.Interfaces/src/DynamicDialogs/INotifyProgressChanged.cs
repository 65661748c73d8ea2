/*
 * Exposes a ProgressChanged event typed with this namespace's handler delegate.
 */
namespace PrilaDex.Common.Interfaces.DynamicDialogs;

public interface INotifyProgressChanged
{
  event ProgressChangedEventHandler ProgressChanged;
}
