/*
 * Plugs the sugar tax features into a Prism host application. RegisterTypes puts the module's
 * helpers, mappers, and both CUK schema variants of the serializer and generator services into the
 * Unity container as singletons. OnInitialized then hooks the login event and adds two menu
 * entries. Services reached through Lazy fields are only built when their Value is first read, so
 * they can come from the registrations made in RegisterTypes. At each login the SQL connection is
 * opened and, for administrators only, the plugin updater runs. The menu entries open either the
 * CUK generator dialog or a preview filled from a chosen XML file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lorvomex.PodatekCukrowy.Controls;
using Lorvomex.PodatekCukrowy.Controls._2_1_0E;
using Lorvomex.PodatekCukrowy.Controls.Winforms;
using zaltelin.DalmeNia.HMFModularity.Controls.WPF;
using Prism.Ioc;
using Prism.Modularity;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Interfaces;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Users.Interfaces.Services;
using Lorvomex.PodatekCukrowy.Helpers;
using Lorvomex.PodatekCukrowy.Interfaces.Helpers;
using Lorvomex.PodatekCukrowy.Interfaces.Mappers;
using Lorvomex.PodatekCukrowy.Interfaces.Services;
using Lorvomex.PodatekCukrowy.Mappers;
using Lorvomex.PodatekCukrowy.Services;
using Unity;
using Unity.Lifetime;
using ISugarTaxDocumentMapper = Lorvomex.PodatekCukrowy.Interfaces.Mappers.ISugarTaxDocumentMapper;
using CUKGeneratorService_1_1_0E = Lorvomex.PodatekCukrowy.Services._1_1_0E.CUKGeneratorService;
using OfficeCodeService = Lorvomex.PodatekCukrowy.Services.OfficeCodeService;
using CUKSerializerService_1_1_0E = Lorvomex.PodatekCukrowy.Services._1_1_0E.CUKSerializerService;
using EnumService = Lorvomex.PodatekCukrowy.Services.EnumService;
using IOfficeCodeService = Lorvomex.PodatekCukrowy.Interfaces.Services.IOfficeCodeService;
using IEnumService = Lorvomex.PodatekCukrowy.Interfaces.Services.IEnumService;
using LogService = Lorvomex.PodatekCukrowy.Services.LogService;

namespace Lorvomex.PodatekCukrowy;

/// <summary>
/// Prism loads the class as a module under this name and calls RegisterTypes before OnInitialized.
/// </summary>
[Module(ModuleName = "SugarTaxModule")]
public class SugarTaxModule : IModule
{
  /// <summary>
  /// Version handed to the plugin updater at each administrator login.
  /// </summary>
  private const enumDBVersion pluginVersion = enumDBVersion.V007;
  private readonly IUnityContainer unityContainer;
  private readonly ILoginService loginService;
  /// <summary>
  /// Lazy wrappers defer creating these services until their Value is read, so nothing is built
  /// while the module itself is constructed.
  /// </summary>
  private readonly Lazy<IShellNavigator> shellNavigator;
  private readonly Lazy<IPermissionsManager> permissionsManager;
  private readonly Lazy<IAppNavigator> appNavigator;
  private readonly Lazy<IShowMessage> showMessage;
  private readonly Lazy<ISqlHelper> sqlHelper;
  private readonly Lazy<IPluginUpdater> pluginUpdater;

  public SugarTaxModule(IUnityContainer unityContainer, ILoginService loginService, Lazy<IShellNavigator> shellNavigator,
    Lazy<IPermissionsManager> permissionsManager, Lazy<IAppNavigator> appNavigator, Lazy<IShowMessage> showMessage,
    Lazy<ISqlHelper> sqlHelper, Lazy<IPluginUpdater> pluginUpdater)
  {

    this.unityContainer = unityContainer;
    this.loginService = loginService;
    this.shellNavigator = shellNavigator;
    this.permissionsManager = permissionsManager;
    this.appNavigator = appNavigator;
    this.showMessage = showMessage;
    this.sqlHelper = sqlHelper;
    this.pluginUpdater = pluginUpdater;

  }

  public void OnInitialized(IContainerProvider containerProvider)
  {
    // Subscribed once when the module is initialized; every later login raises the handler.
    loginService.UserLoggedOn += loginService_UserLoggedOn;

    initializeNavigation();

  }
  /// <summary>
  /// Registers on the injected Unity container rather than through containerRegistry.
  /// ContainerControlledLifetimeManager keeps one shared instance per container, so every resolve
  /// of the same interface returns the same object.
  /// </summary>
  public void RegisterTypes(IContainerRegistry containerRegistry)
  {
    unityContainer.RegisterType<ISqlHelper, SqlHelper>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<IClassificationInstaller, ClassificationInstaller>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<ILogService, LogService>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<Interfaces.Helpers.IMessageHelper, MessageHelper>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<IDBInstaller, DBInstaller>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<IPluginUpdater, PluginUpdater>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<IOfficeCodeService, OfficeCodeService>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<IEnumService, EnumService>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<Interfaces.Services.INavigationService, Lorvomex.PodatekCukrowy.Services.NavigationService>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<ISugarTaxDocumentMapper, SugarTaxDocumentMapper>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<ICompanyMapper, CompanyMapper>(new ContainerControlledLifetimeManager());
    // The 1_1_0E and 2_1_0E namespaces each define their own ICUKSerializerService, so both are
    // registered side by side and a caller picks the schema version by the interface it asks for.
    unityContainer.RegisterType<Services._1_1_0E.ICUKSerializerService, CUKSerializerService_1_1_0E>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<Services._2_1_0E.ICUKSerializerService, Services._2_1_0E.CUKSerializerService>(new ContainerControlledLifetimeManager());

    // Same pattern for the generator services: one singleton per schema variant.
    unityContainer.RegisterType<Services._1_1_0E.ICUKGeneratorService, CUKGeneratorService_1_1_0E>(new ContainerControlledLifetimeManager());
    unityContainer.RegisterType<Services._2_1_0E.ICUKGeneratorService, Services._2_1_0E.CUKGeneratorService>(new ContainerControlledLifetimeManager());




  }

  /// <summary>
  /// Runs on every logon and opens the database connection for all users first. It then returns
  /// unless the user is an administrator, so only administrators reach the plugin update.
  /// </summary>
  private void loginService_UserLoggedOn(object sender, EventArgs e)
  {
    this.sqlHelper.Value.GetConnectionStringAndOpenSqlConnection();

    if (!this.permissionsManager.Value.IsAdmin)
    {
      return;
    }
    pluginUpdater.Value.UpdatePlugin(pluginVersion);
  }

  /// <summary>
  /// Adds two entries to the same group: one opens the generator, the other loads a saved
  /// declaration. Each passes alwaysTrue for both predicate callbacks.
  /// </summary>
  private void initializeNavigation()
  {
    this.shellNavigator.Value.AddNavigationItem("SugarTax",
      "Podatek cukrowy",
      "Generuj CUK(2)",
      () =>
      {
        // Resolves the WPF host, which receives the WinForms generator control through its
        // constructor.
        var adjustControl = unityContainer.Resolve<HostNavigation<ControlGenerateCUK<ControlPreviewCUK>>>();

        // With SetMinSize the host takes the control's height and width as its minimum once
        // loaded, so the dialog cannot shrink below the form.
        adjustControl.SetMinSize = true;
        shellNavigator.Value.ShowDialog(adjustControl, "Generuj sprawozdanie CUK(2)",
          WindowLayoutType.NarrowDialog);
      },
      alwaysTrue,
      alwaysTrue,
      1000d);
    this.shellNavigator.Value.AddNavigationItem("SugarTax",
      "Podatek cukrowy",
      "Załaduj CUK(2) z XML",
      () =>
      {
        OpenFileDialog openFileDialog = new();
        openFileDialog.Filter = "XML Files (*.xml)|*.xml";
        openFileDialog.FilterIndex = 0;
        openFileDialog.DefaultExt = "xml";
        DialogResult result = openFileDialog.ShowDialog();

        // Cancel or any result other than OK leaves quietly, without a message.
        if (result != DialogResult.OK)
        {
          return;
        }

        // The filter alone does not bind the chosen name, so the extension is checked again. A
        // name with no extension gives an empty string and is rejected, while ".XML" passes thanks
        // to the case-insensitive compare.
        var extention = Path.GetExtension(openFileDialog.FileName);
        if (!extention.Equals(".xml", StringComparison.OrdinalIgnoreCase))
        {
          this.showMessage.Value.ShowWarning("Nie wybrano pliku o rozszerzeniu .xml", null);

          return;
        }

        // The navigation service opens the preview at 806 by 720 with openNewIfExists true and
        // returns the control, so the chosen path can be handed to LoadData.
        var navigationService = unityContainer.Resolve<Interfaces.Services.INavigationService>();
        var control = navigationService.ShowControl<ControlPreviewCUK>("Podgląd deklaracji", new Size(806, 720), true);
        control.LoadData(openFileDialog.FileName);
      },
      alwaysTrue,
      alwaysTrue,
      1000d);
  }

  /// <summary>
  /// Opens a view of T through the app navigator and returns the hosted WinForms control, or null
  /// if neither the factory nor the finished task yields one.
  /// </summary>
  public T ShowControl<T>(string title, Size defaultSize, bool openNewIfExists = false)
    where T : ControlNavigation
  {
    // Filled by the factory callback if the navigator runs it during ShowViewAsync; otherwise the
    // task result is used below.
    T wfControlToReturn = null;

    // The window adds 16 to the width and 69 to the height of the requested size, so an 806 by 720
    // request gets an 822 by 789 window.
    Task<HostNavigation<T>> navOperation = this.appNavigator.Value.ShowViewAsync(() =>
    {
      HostNavigation<T> wpfControlHost = unityContainer.Resolve<HostNavigation<T>>();
      wfControlToReturn = wpfControlHost.Control as T;
      // Unlike ShowForm, no minimum size is enforced, so the view can be resized below the
      // control's own size.
      wpfControlHost.SetMinSize = false;
      return wpfControlHost;
    }
      , new OpenViewParams
      {
        Size = new System.Windows.Size(defaultSize.Width + 16, defaultSize.Height + 69),// unika scruola
          ShowProgressControl = true,
        Title = title,
        OpenNewIfExists = openNewIfExists
      });

    // Reading Result blocks the calling thread until the navigation task completes. It is only
    // read when the factory did not already supply the control, and a null host leaves the method
    // returning null.
    if (wfControlToReturn == null)
    {
      if (navOperation.Result != null)
      {
        wfControlToReturn = navOperation.Result.Control as T;
      }
    }

    return wfControlToReturn;
  }

  /// <summary>
  /// Shows T in a dialog with the regular Dialog layout and the minimum size enforced. It then
  /// returns the hosted control cast to T, or null if the cast fails.
  /// </summary>
  public T ShowForm<T>(string title) where T : ControlNavigation
  {
    var adjustControl = unityContainer.Resolve<HostNavigation<T>>();

    adjustControl.SetMinSize = true;

    shellNavigator.Value.ShowDialog(adjustControl, title,
      WindowLayoutType.Dialog);

    return adjustControl.Control as T;
  }

  /// <summary>
  /// Used wherever the navigation API wants a predicate, so both callbacks of each entry always
  /// answer true.
  /// </summary>
  private bool alwaysTrue()
  {
    return true;
  }
}
