/*
 * Orders DataTables for conversion by an execution number. The number comes from an int
 * "ExecutionOrder" extended property when present, then from the ExtendedAttribute's
 * ExecutionOrder, and int.MaxValue otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;
using System.Linq;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Klasa przechowuje tabele do przeprowadzenia konwersji
	/// </summary>
	internal class TablesToRun : SortedList<Int32, DataTable>
    {
        private TablesToRun()
            : base()
        { }

        public TablesToRun(DataTableCollection dtc) : this()
        {
            // Copies the non-generic collection into a typed array for Init.
            var ar = new System.Collections.ArrayList(dtc);
            Init((DataTable[])ar.ToArray(typeof(DataTable)));
        }

        public TablesToRun(IEnumerable<DataTable> dtc)
            : this()
        {
            Init(dtc);
        }

        private void Init(IEnumerable<DataTable> dtc)
        {
            foreach (var dataTable in dtc)
            {
                DALExtendedPropAttribute dalProps =
                    dataTable.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
                int indexKey = dataTable.ExtendedProperties.ContainsKey("ExecutionOrder") &&
                               dataTable.ExtendedProperties["ExecutionOrder"] is int
                    ? (int) dataTable.ExtendedProperties["ExecutionOrder"]
                    : dalProps == null ? int.MaxValue : dalProps.ExecutionOrder;

                // A taken key is moved downward until it is free. Two tables with order 5 get keys
                // 5 and 4, so the later table runs first.
                for (; ContainsKey(indexKey); indexKey--) ;
                Add(indexKey, dataTable);
            }
        }
    }
}
