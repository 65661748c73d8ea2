/*
 * Chooses a CardIndexViewVisibility for a given card index name.
 */
namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexViewSelector
{
  CardIndexViewVisibility GetViewVisibility(string cardIndexName);
}
