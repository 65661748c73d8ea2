/*
 * Maps the CmnDictionaryElement entity onto the Common.DictionaryElementsView object for Entity
 * Framework, with Id as the key. Every property is bound explicitly to a column of the same name.
 */
namespace PrilaDex.Common.Business.Infrastructure.Dictionaries.Mappings
{
    using System.Data.Entity.ModelConfiguration;
    using System.Diagnostics.CodeAnalysis;
    using Interfaces.Dictionaries.DTO;

    /// <summary>
    /// The CmnDictionaryElement map.
    /// </summary>
    /// <seealso cref="System.Data.Entity.ModelConfiguration.EntityTypeConfiguration{CmnDictionaryElement}" />
    [ExcludeFromCodeCoverage]
    public class CmnDictionaryElementMap : EntityTypeConfiguration<CmnDictionaryElement>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CmnDictionaryElementMap"/> class.
        /// </summary>
        public CmnDictionaryElementMap()
        {
            // Primary Key
            HasKey(t => t.Id);

            // The schema and the object name must match the database exactly, because this context
            // never creates or alters the database.
            ToTable("DictionaryElementsView", "Common");

            // Properties
            Property(e => e.DictionaryGuid).HasColumnName("DictionaryGuid");
            // Explicit column names keep each property bound to its column even if a DTO property
            // is later renamed.
            Property(e => e.DictionaryId).HasColumnName("DictionaryId");
            Property(e => e.Guid).HasColumnName("Guid");
            // Id is both the key declared above and an ordinary mapped column.
            Property(e => e.Id).HasColumnName("Id");
            Property(e => e.Title).HasColumnName("Title");
            Property(e => e.Shortcut).HasColumnName("Shortcut");
            Property(e => e.Description).HasColumnName("Description");
            Property(e => e.AccountNo).HasColumnName("AccountNo");
            Property(e => e.Position).HasColumnName("Position");
            Property(e => e.IsActive).HasColumnName("IsActive");
        }
    }
}
