/*
 * Upgrade delegates; the table handler gets old and new table versions and may replace newTable by
 * ref.
 */
namespace Lorvomex.Common.DAL {
    using System;
    using System.Data;

    using Lorvomex.Common.Defs;

    public delegate void StartingUpgradeEventHandler(Object sender, StartingUpgradeEventArgs e);
    public delegate IResult TableUpgradeEventHandler(DataTable oldTable, ref DataTable newTable, int oldTableVersion, int newTableVersion);
}
