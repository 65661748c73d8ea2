/*
 * Names a column description set and exposes its array of dynamic column property data.
 */
using PrilaDex.App.Interfaces.DynamicDataAccess;

namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexColumnsDefinition
{
  string DescriptionName { get; }

  IColumnDynamicPropertyData[] ColumnDescriptions { get; }
}
