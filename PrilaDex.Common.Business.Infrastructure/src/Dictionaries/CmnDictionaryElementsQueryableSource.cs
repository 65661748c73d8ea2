using PrilaDex.Common.Business.Interfaces.Dictionaries.DTO;
using PrilaDex.Common.Metadata.Infrastructure.Extensions;
using PrilaDex.Common.Metadata.Infrastructure.Tools;
using System;
using System.Data.Entity;
using System.Linq;

namespace PrilaDex.Common.Business.Infrastructure.Dictionaries
{
	/// <summary>
	/// Źródło danych słownika STELEMENTS w aplikacji Common.Business.Infrastructure.
	/// </summary>
	public class CmnDictionaryElementsQueryableSource : ServerModeQueryableSource<CmnDictionaryElementsDbContext, CmnDictionaryElement>
	{
		/// <summary>
		/// Nadpisana, bazowa metoda "CreateQueryable" w której tworzymy wyrażenie 'LINQ to SQL'.
		/// </summary>
		protected override IQueryable CreateQueryable()
		{
			// Every query is limited to one dictionary, so a definition with no dictionary
			// identifier is rejected.
			Guid? dictionaryGuid = DataRelation.GetDictionaryGuid();
			if(dictionaryGuid == null)
			{
				throw new Exception("Błędna definicja słownika STElements, nie znaleziono identyfikatora słownika.");
			}

			DbContext dbContext = GetDbContext();
			if(dbContext == null)
			{
				return null;
			}

			// Only active elements of the configured dictionary are returned.
			return dbContext.Set<CmnDictionaryElement>().Where(x => x.DictionaryGuid == dictionaryGuid && x.IsActive == true);
		}
	}
}
