/*
 * Returns the current item's id as an untyped object.
 */
namespace PrilaDex.Common.Interfaces.ViewModels;

public interface ICurrentItemTracking
{
  object GetCurrentItemId();
}
