/*
 * DataTable named "GetTimeDataTable" holding a single DateTime column "DT", created by the
 * constructor.
 */
using System;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
  [DALExtendedProp(DalManaged = true, Persistent = false, ProvideHistory = HistoryType.None, Owner = true, Version = 1)]
  public class GetTimeDataTable : DataTable
  {
    public GetTimeDataTable()
      : base("GetTimeDataTable")
    {
      this.Columns.Add(new DataColumn("DT", typeof(DateTime)));
    }
  }
}
