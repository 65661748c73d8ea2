/*
 * Stores viewed item ids per card index name, read back as a list and saved asynchronously one id
 * at a time; HasLastViewedItems takes no name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexLastViewedItemsRepository
{
  IList<LastViewedItem> GetLastViewedItems(string cardIndexName);

  Task SaveLastViewedItemsAsync(string cardIndexName, int id);

  bool HasLastViewedItems();
}
