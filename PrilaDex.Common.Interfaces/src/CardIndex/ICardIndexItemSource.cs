/*
 * Reports the current row id, the selected row count and whether all rows are selected.
 */
namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexItemSource
{
  int CurrentRowId { get; }

  int SelectedRowsCount { get; }

  bool AllRowsSelected { get; }
}
