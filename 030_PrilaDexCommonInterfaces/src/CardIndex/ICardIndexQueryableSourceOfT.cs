namespace PrilaDex.Common.Interfaces.CardIndex
{
  /// <summary>
  /// Queryable source of a card index whose rows derive from TBaseEntity. The data-access sources
  /// (PrilaDex.Common.SQL.DAL.CardIndexQueryableSource&lt;TBaseEntity&gt;) are registered under this
  /// form, one per entity type, and the views take them as the untyped ICardIndexQueryableSource.
  /// </summary>
  public interface ICardIndexQueryableSource<TBaseEntity> : ICardIndexQueryableSource
  {
  }
}
