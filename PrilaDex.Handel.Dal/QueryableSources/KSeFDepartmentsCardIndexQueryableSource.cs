/*
 * Card-index queryable source for KSeF department rows that supplies neither data nor layout. Each
 * explicitly implemented member of ICardIndexQueryableSource and ICardIndexColumnsDefinition, the
 * column descriptions and name, dimension columns, filter string, both GetDataTable overloads,
 * grid description, query, row decorations and SetParams, throws NotSupportedException, so any
 * read through those interfaces fails.
 */
using PrilaDex.App.Interfaces.DynamicDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.DTO.Departments;

namespace PrilaDex.Handel.Dal.QueryableSources
{
    public class KSeFDepartmentsCardIndexQueryableSource : ICardIndexQueryableSource<HmKSeFDepartmentsCardIndexDTO>
    {
        IColumnDynamicPropertyData[] ICardIndexColumnsDefinition.ColumnDescriptions { get { throw new NotSupportedException(); } }

        string ICardIndexColumnsDefinition.DescriptionName { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Field-like event: handlers added or removed are kept in this instance.
        /// </summary>
        public event EventHandler<QueryableSourceDataChangedEventArgs> DataChanged;

        List<ColumnDescriptionDTO> ICardIndexQueryableSource.DimensionsColumnDescriptions { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Both accessors throw, so assigning a filter fails just as reading one does.
        /// </summary>
        string ICardIndexQueryableSource.FilterString { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        DataTable ICardIndexQueryableSource.GetDataTable(string[] columns, string where, string[] columnsToSort, bool[] columnsSortedDescending)
        {
            throw new NotSupportedException();
        }

        DataTable ICardIndexQueryableSource.GetDataTable(string[] columns, string where, string[] columnsToSort, bool[] columnsSortedDescending, IEnumerable<DbParameter> queryParameters)
        {
            throw new NotSupportedException();
        }

        GridDescriptionDTO ICardIndexQueryableSource.GridDescription { get { throw new NotSupportedException(); } }

        IQueryable ICardIndexQueryableSource.Query { get { throw new NotSupportedException(); } }

        public event EventHandler<QueryableSourceQueryChangedEventArgs> QueryChanged;

        GridDecorationDTO[] ICardIndexQueryableSource.RowDecorations { get { throw new NotSupportedException(); } }

        void ICardIndexQueryableSource.SetParams(IDictionary<string, object> dictParams)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Releases nothing, as the class owns no resources; calling it repeatedly is harmless.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
