using PrilaDex.Common.Business.Infrastructure.Dictionaries.Mappings;
using PrilaDex.Common.Business.Interfaces.Dictionaries.DTO;
using PrilaDex.Common.SQL.DAL;
using System.Data.Entity;

namespace PrilaDex.Common.Business.Infrastructure.Dictionaries
{
	/// <summary>
	/// Db context z mapowaniem dla widoków słownika STElements.
	/// </summary>
	public class CmnDictionaryElementsDbContext : BaseDbContext
	{
		/// <summary>
		/// A null initializer keeps Entity Framework from creating or checking the database schema
		/// for this context.
		/// </summary>
		static CmnDictionaryElementsDbContext()
		{
			System.Data.Entity.Database.SetInitializer<CmnDictionaryElementsDbContext>(new NullDatabaseInitializer<CmnDictionaryElementsDbContext>());
		}

		/// <summary>
		/// Nadpisana, bazowa metoda OnModelCreating, w której dodajemy nasze konfiguracje 'EntityTypeConfiguration' poprzez wywołanie metody 'Configurations.Add' obiektu 'ModelBuilder'.
		/// </summary>
		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{
			base.OnModelCreating(modelBuilder);
			modelBuilder.Configurations.Add(new CmnDictionaryElementMap());
		}
	}
}
