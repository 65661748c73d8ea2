namespace PrilaDex.Common.Interfaces.CardIndex;

/// <summary>
/// The result of SetTagsMethodSelector.
/// </summary>
public enum SetTagsMethod
{
  EntityFramework,
  Service,
  // Methods its callers name: tags set by the list's selection filter or by row ids (PrilaDex.Common.Application), or by the cursor-based stored procedure (PrilaDex.Common.Business.Infrastructure).
  SearchCondition,
  Ids,
  CursorBasedSp,
}
