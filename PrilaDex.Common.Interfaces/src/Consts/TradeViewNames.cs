/*
 * Display-name constants for the user operations history card index and its details view.
 */
namespace PrilaDex.Common.Interfaces.Consts;

public static class TradeViewNames
{
  public const string UserOperationsHistoryCardIndex = "Historia zmian";

  public const string UserOperationsHistoryDetails = "Szczegóły historii zmian";
}
