namespace PrilaDex.Common.Interfaces.Entities;

public enum CardIndexFilterType
{
  /// <summary>
  /// The kind of a card index filter.
  /// </summary>
  Default,
  Internal,
  // Kinds its callers name: a temporary filter added to the list (028's link filter) and a user's own filter (037).
  Additional,
  User,
}
