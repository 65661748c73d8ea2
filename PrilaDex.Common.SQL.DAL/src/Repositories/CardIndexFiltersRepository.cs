/*
 * Stores and reads card-index filter entities through a fresh CommonDbContext per call, so no
 * entity stays tracked between calls. Filters are grouped by the short name of an entity type.
 * Saving accepts only Default-type filters and either updates an existing row or inserts a new
 * one. Per-user listing joins shared filters with the custom filters whose ids the caller passes
 * in.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Entities.Helpers;
using PrilaDex.Common.SQL.DAL.DataModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
	public class CardIndexFiltersRepository : ICardIndexFiltersRepository
	{
		public void Remove(int id)
		{
			using (var dbContext = new CommonDbContext())
			{
				// First throws when no filter has this id, so removing a missing id fails instead
				// of doing nothing.
				var filter = dbContext.CardIndexFilters.First(x => x.Id == id);
				dbContext.CardIndexFilters.Remove(filter);
				dbContext.SaveChanges();
			}
		}

		public void Save(CardIndexFilter filter)
		{
			// Filters of any other type are silently ignored and nothing is written.
			if (filter.FilterType != CardIndexFilterType.Default)
			{
				return;
			}

			using (var dbContext = new CommonDbContext())
			{
				var existingFilter = dbContext.CardIndexFilters.FirstOrDefault(df => df.Id == filter.Id);

				if (existingFilter != null)
				{
					// Only Name and FilterFields are copied onto the stored row; other changed
					// properties of the passed filter are not saved.
					existingFilter.Name = filter.Name;
					existingFilter.FilterFields = filter.FilterFields;
				}
				else
				{
					dbContext.CardIndexFilters.Add(filter);
				}

				dbContext.SaveChanges();
			}
		}

		public CardIndexFilter Get(int id)
		{
			using (var dbContext = new CommonDbContext())
			{
				return dbContext.CardIndexFilters.FirstOrDefault(x => x.Id == id);
			}
		}

		public IEnumerable<CardIndexFilter> GetAll<T>()
		{
			// typeof(T).Name has no namespace, so two entity types with the same short name share
			// filters.
			var typeName = typeof(T).Name;

			using (var dbContext = new CommonDbContext())
			{
				// ToList runs the query before the context is disposed.
				return dbContext.CardIndexFilters
					.Where(x => x.EntityType == typeName)
					.ToList();
			}
		}

		public IEnumerable<CardIndexFilter> GetAllForCurrentUser<T>(IEnumerable<int> customFilterIds)
		{
			var typeName = typeof(T).Name;

			using (var dbContext = new CommonDbContext())
			{
				var query = dbContext.CardIndexFilters.AsNoTracking()
					.Where(x => x.EntityType == typeName)
					.Where(x => x.FilterGroup.Value != CardIndexFilterGroup.Custom.Value);

				// With null ids only non-custom filters come back; an empty collection has the
				// same result.
				if (customFilterIds != null)
				{
					var filteredCustomFilters = dbContext.CardIndexFilters.AsNoTracking()
						.Where(x => x.EntityType == typeName)
						.Where(x => x.FilterGroup.Value == CardIndexFilterGroup.Custom.Value)
						.Where(x => customFilterIds.Contains(x.Id));

					query = query.Concat(filteredCustomFilters);
				}

				// Both parts are sent as one concatenated query.
				return query.ToList();
			}
		}
	}
}
