namespace PrilaDex.Common.Interfaces.Entities;

public enum CardIndexFilterType
{
  /// <summary>
  /// The kind of a card index filter.
  /// </summary>
  Default,
  Internal,
  // Kind its caller names: a temporary filter added to the list (PrilaDex.Common.Application's link filter). (PrilaDex.Common.SQL.DAL's "User" filter is Default:
  // FilterType is not mapped, so the filters stored by users read back as Default.)
  Additional,
}
