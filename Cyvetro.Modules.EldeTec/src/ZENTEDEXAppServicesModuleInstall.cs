/*
 * Describes the module to the administration base class: its code, GUID, names and the two modules
 * it requires. It also creates the DAL plugin and keeps a reference to it in a field. Each
 * lifecycle override calls the base implementation and wraps or nests its result in a new CResult,
 * adding no behavior of its own.
 */
namespace Cyvetro.Modules.EldeTec;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Modules.Administration;
using Lorvomex.Modules.DALPlugin.MSSQL;
using System;
using System.Collections.Generic;
using System.Reflection;

public class ZENTEDEXAppServicesModuleInstall : CyvetroAdminModule
    {
    /// <summary>
    /// CreatePluginInstance sets this to the same object it hands back. It stays null until that
    /// method succeeds.
    /// </summary>
    private ZENTEDEXAppServicesMSSQLDALPluginInstall dalPlugin;

    private const string MODULE_CODE = "KIP";
    private const string CYVETRO_MODULE_NAME = "Cyvetro HRF";

    public const string NAME = "HRF MSSQL DAL Plugin";

    public override string ModuleCode => MODULE_CODE;

    protected override string ModuleGuid() => "{6E90A971-CAD2-413a-B6DF-022EB1DF86E1}";
    protected override string ModuleName() => "Zasoby HRF";
    protected override string ModuleDesc() => "Zasoby HRF";
    public override string CyvetroModuleName => CYVETRO_MODULE_NAME;

    /// <summary>
    /// Reads the version of the assembly that holds this code.
    /// </summary>
    public static Version GetCoreVersion()
    {
        return Assembly.GetExecutingAssembly().GetName().Version;
    }

    /// <summary>
    /// Both dependencies are Required. The second also passes the default ModuleDependencyOrder
    /// explicitly.
    /// </summary>
    protected override ICollection<ModuleDependency> GetDependentOnModules() {
        return new ModuleDependency[]{

            new ModuleDependency(this, "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}", ModuleDependencyPresence.Required),
            new ModuleDependency(this, "{0367CF4A-EA1B-4c60-95B6-E9FDA9EA16FC}", default(ModuleDependencyOrder), ModuleDependencyPresence.Required)
       };
    }

    protected override IResult InitializeServices()
    {
        return new CResult(base.InitializeServices());
    }

    protected override IResult DeinitializeServices()
    {
        return new CResult(base.DeinitializeServices());
    }

    protected override IResult InstallModule(IModuleInstallParams args)
    {
        return new CResult(base.InstallModule(args));
    }

    protected override IResult UpgradeModule(IModuleUpgradeParams args)
    {
        return new CResult(base.UpgradeModule(args));
    }

    /// <summary>
    /// An exception from the plugin constructor is added to the returned result instead of being
    /// thrown, and pluginInstance stays null. Callers must check the result before using the
    /// instance.
    /// </summary>
    protected override IResult CreatePluginInstance(out IDALPlugin pluginInstance)
    {
        pluginInstance = null;
        var result = new CResult("Stworzenie instancji plugin'u HRF");
        try
        {
            var dallPlugin = this.dalPlugin = new ZENTEDEXAppServicesMSSQLDALPluginInstall();
            pluginInstance = dallPlugin;
        }
        catch (Exception e)
        {
            result.Add(e);
        }

        return result;
    }

    public override IResult InternalPrepare()
    {
        var result = new CResult("InternalPrepare");
        // Nests the base result inside a result named after this method.
        result.Add(base.InternalPrepare());
        var error = result.Error;

        return result;
    }

    public override IResult InternalUnprepare()
    {
        var result = new CResult("InternalUnprepare");
        result.Add(base.InternalUnprepare());
        return result;

    }

    /// <summary>
    /// Returns a new result that carries only the handler's name and does no other work.
    /// </summary>
    private IResult FApplication_FirmLoggedOn(object sender, System.EventArgs args)
    {
        return new CResult("ZENTEDEXAppServicesModuleInstall.FApplication_FirmLoggedOn");
    }

    private IResult FApplication_FirmLoggingOff(object sender, System.EventArgs args)
    {
        return new CResult("ZENTEDEXAppServicesModuleInstall.FApplication_FirmLoggingOff");
    }
}
