/*
 * Card index data source that also carries a columns definition and must be disposed. SetParams
 * feeds it parameters, and Query with a settable FilterString exposes the rows, alongside grid,
 * dimension-column and row decoration descriptions. DataChanged and QueryChanged report changes,
 * and GetDataTable returns chosen columns as a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using PrilaDex.App.Interfaces.DynamicDataAccess;

namespace PrilaDex.Common.Interfaces.CardIndex
{
  public interface ICardIndexQueryableSource :
        ICardIndexColumnsDefinition,
        IDisposable
  {
    void SetParams(IDictionary<string, object> dictParams);

    IQueryable Query { get; }

    string FilterString { get; set; }

    GridDescriptionDTO GridDescription { get; }

    List<ColumnDescriptionDTO> DimensionsColumnDescriptions { get; }

    GridDecorationDTO[] RowDecorations { get; }

    event EventHandler<QueryableSourceDataChangedEventArgs> DataChanged;

    event EventHandler<QueryableSourceQueryChangedEventArgs> QueryChanged;

    DataTable GetDataTable(
        string[] columns,
        string where,
        string[] columnsToSort,
        bool[] columnsSortedDescending);

    /// <summary>
    /// Takes the four inputs of the first overload and adds a sequence of DbParameter values.
    /// </summary>
    DataTable GetDataTable(
        string[] columns,
        string where,
        string[] columnsToSort,
        bool[] columnsSortedDescending,
        IEnumerable<DbParameter> queryParameters);
  }
}
