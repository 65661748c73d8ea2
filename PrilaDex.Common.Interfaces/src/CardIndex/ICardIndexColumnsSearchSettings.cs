/*
 * Pairs a settable search panel parse mode string with a columns definition.
 */
namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexColumnsSearchSettings
{
  string SearchPanelParseMode { get; set; }

  ICardIndexColumnsDefinition ColumnsDefinition { get; }
}
