/*
 * Maps CardIndexFilter to Common.CardIndexFilters keyed by Id. The nested FilterGroup.Value is
 * stored in a required FilterGroup column of up to 1024 characters.
 */
using PrilaDex.Common.Interfaces.Entities;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.SQL.DAL.Mappings
{
	/// <summary>
	/// Mapa dla CardIndexFilter
	/// </summary>
	public class CardIndexFilterMap : EntityTypeConfiguration<CardIndexFilter>
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public CardIndexFilterMap()
		{
			this.ToTable("CardIndexFilters", "Common");

			this.HasKey(f => f.Id);
			this.Property(f => f.Name).HasMaxLength(1024);
			this.Property(x => x.FilterGroup.Value)
				.HasColumnName("FilterGroup")
				.HasMaxLength(1024)
				.IsRequired();

			// Neither ignored property gets a column.
			this.Ignore(x => x.FilterGroupValue);
			this.Ignore(f => f.FilterType);
		}
	}
}
