/*
 * Exposes an ActionStateChanged event typed with StateChangedEventHandler.
 */
namespace PrilaDex.Common.Interfaces.DynamicDialogs;

public interface IActionStateChanged
{
  event StateChangedEventHandler ActionStateChanged;
}
