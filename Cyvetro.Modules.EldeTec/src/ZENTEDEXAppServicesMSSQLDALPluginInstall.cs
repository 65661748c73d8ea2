/*
 * Sets up an MSSQL DAL plugin: the constructor sets SqlNameSpace to "KD", and the overrides give
 * the base class resource managers for stored procedures, functions, local commands and upgrade
 * scripts.
 */
namespace Cyvetro.Modules.EldeTec;

using System.Data.SqlClient;
using System.Resources;
using Lorvomex.Modules.DALPlugin.MSSQL;

internal class ZENTEDEXAppServicesMSSQLDALPluginInstall : CyvetroAdminMSSQLServerDALPlugin
{

    public override string Name => "Zasoby HRF MS SQL DAL Plugin";

    public ZENTEDEXAppServicesMSSQLDALPluginInstall()
    {
        SqlNameSpace = "KD";
    }

    protected override ResourceManager StoredProceduresResourceManager => ZENTEDEXAppServicesMSSQLProcedures.ResourceManager;

    protected override ResourceManager FunctionsResourceManager => ZENTEDEXAppServicesMSSQLFunctions.ResourceManager;

    protected override ResourceManager LocalCommandsResourceManager => ZENTEDEXAppServicesMSSQLCommands.ResourceManager;

    protected override ResourceManager UpgradeResourceManager
    {
        // The getter always returns Upgrade.ResourceManager, whatever the setter has assigned to
        // the base property.
        get => Upgrade.ResourceManager;
        set => base.UpgradeResourceManager = value;
    }

    public SqlConnection GetConnection => Connection;
}
