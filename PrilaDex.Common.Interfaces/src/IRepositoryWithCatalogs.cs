/*
 * Assigns entities to a catalog id, where the entities are chosen either by a list of ids or by a
 * card index query filter.
 */
using System.Collections.Generic;
using PrilaDex.App.Interfaces.Lists;

namespace PrilaDex.Common.Interfaces;

public interface IRepositoryWithCatalogs<T>
{
  void SetEntitiesCatalog(IEnumerable<int> items, int catalogId);

  void SetEntitiesCatalog(ICardIndexQueryFilter query, int catalogId);
}
