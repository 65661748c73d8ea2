namespace PrilaDex.Common.Interfaces.Entities;

public enum CardIndexFilterType
{
  /// <summary>
  /// The kind of a card index filter.
  /// </summary>
  Default,
  Internal,
}
