/*
 * Single-method contract that refreshes a card index's filter context.
 */
namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexFilterContext
{
  void RefreshFilterContext();
}
