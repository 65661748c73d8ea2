/*
 * Contract for listing all card index catalogs, saving one, and deleting one by its catalog id.
 */
using PrilaDex.Common.Interfaces.Entities;
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces
{
	public interface ICardIndexCatalogRepository<T>
	{
		IEnumerable<CardIndexCatalog> GetAll();

		void Save(CardIndexCatalog catalog);

		void Delete(int catalogId);
	}
}
