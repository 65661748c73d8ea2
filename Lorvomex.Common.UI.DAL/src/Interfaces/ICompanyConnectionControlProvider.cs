/*
 * Contract for any type that builds a DaltedorUIControl from a given CConfiguredDatabaseInfo.
 */
using System.Data.SqlClient;

using Lorvomex.Common.DAL;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.UI.DAL.Interfaces
{
  public interface ICompanyConnectionControlProvider
  {
    DaltedorUIControl CreateConnectionDataControl(CConfiguredDatabaseInfo cdbi);
  }
}
