/*
 * Builds the UI metadata XML for a data object. It loads a stored definition by data path and
 * merges overlay metadata into it. It then replaces custom-field placeholders with controls
 * generated from data metadata and field definitions, injects command elements for the operations
 * the operations service reports, and prunes command items whose operation is unavailable.
 * GetUIMetadata is the entry point, and GetNewUIMetadata runs ReadUIMetadata,
 * AttachCustomFieldsUIMetadata, AttachOperationsUIMetadata and RemoveEmptyOperationsUIMetadata in
 * that order, each parsing the previous step's XML string and returning a new one. Operation lists
 * are memoised per data path in a dictionary shared by all steps and emptied on log-off and on
 * data change notifications.
 */
namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;

using Microsoft.Extensions.Caching.Distributed;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

public class GenericUIMetadataService : IUIMetadataService
{
    private readonly IUIMetadataRepository iUIMetadataRepository;
    private readonly IRIMetadataRepository riMetadataRepository;
    private readonly IDataMetadataService dataMetadataService;
    private readonly ICustomFieldsService customFieldsService;
    private readonly IMainDataOperationsService dataOperationsService;
    private readonly IApplicationFolders applicationFolders;
    private readonly IDataNotificationsService notificationsService;
    /// <summary>
    /// Used here only to evict per-data UI metadata entries when a change notification lists data
    /// paths; nothing in this class reads from it.
    /// </summary>
    private readonly IDistributedCache distributedCache;
    /// <summary>
    /// Supplies the two switches that bypass the operation cache and builds the keys for
    /// distributed cache evictions.
    /// </summary>
    private readonly DistributedCacheHelper cacheHelper;
    private readonly ILoginService loginService;

    /// <summary>
    /// The dependencies are stored before the two subscriptions below, because both handlers use
    /// the stored services and the operation dictionary as soon as they fire.
    /// </summary>
    public GenericUIMetadataService(IUIMetadataRepository iUIMetadataRepository,
        IRIMetadataRepository riMetadataRepository,
        IDataMetadataService dataMetadataService,
        ICustomFieldsService customFieldsService,
        IMainDataOperationsService dataOperationsService,
        IApplicationFolders applicationFolders,
        IDataNotificationsService notificationsService,
        IDistributedCache distributedCache,
        DistributedCacheHelper cacheHelper,
        ILoginService loginService)
    {
        this.iUIMetadataRepository = iUIMetadataRepository;
        this.riMetadataRepository = riMetadataRepository;
        this.dataMetadataService = dataMetadataService;
        this.customFieldsService = customFieldsService;
        this.dataOperationsService = dataOperationsService;
        this.applicationFolders = applicationFolders;
        this.notificationsService = notificationsService;
        this.distributedCache = distributedCache;
        this.cacheHelper = cacheHelper;
        this.loginService = loginService;
        
        // Changes to WorkParameter and ClasificationDefinition data both route to
        // OnDataChangeNotification, which drops cached operations and may evict distributed UI
        // metadata entries.
        this.notificationsService.RegisterForDataNotifications(new string[] { "WorkParameter", "ClasificationDefinition" },
            OnDataChangeNotification);
        // Log-off empties the in-memory operation cache, so the first request after a new login
        // fetches every operation list again.
        this.loginService.UserLoggedOff += (s, e) =>
        {
            ClearCache();
        };
    }

    /// <summary>
    /// Operation lists keyed by the exact data XPath text, filled lazily by GetDataOperations and
    /// emptied under a lock by ClearCache. A null list returned by the service is stored too, so
    /// that path is not queried again until the cache is cleared.
    /// </summary>
    private Dictionary<string, IList<DataOperation>> cachedOperations = new Dictionary<string, IList<DataOperation>>();

    /// <summary>
    /// Returns the operations for a data path from the dictionary, unless either cache switch on
    /// the helper is set, in which case every call goes to the operations service and nothing is
    /// stored.
    /// </summary>
    private IList<DataOperation> GetDataOperations(string dataXPath)
    {
        if (cacheHelper.DisableCache || cacheHelper.DisableOperationsCache)
        {
            return dataOperationsService.GetOperations(dataXPath);
        }
        else
        {
            {
                IList<DataOperation> operations;
                // The default dictionary comparer is ordinal and case-sensitive, so two spellings
                // of the same path are cached and fetched separately.
                if (!cachedOperations.TryGetValue(dataXPath, out operations))
                {
                    operations = dataOperationsService.GetOperations(dataXPath);

                    cachedOperations.Add(dataXPath, operations);
                }

                return operations;
            }
        }
    }

    /// <summary>
    /// Finds the first operation whose name matches exactly (ordinal, case-sensitive); returns null
    /// when the path has no operation list or no operation of that name.
    /// </summary>
    private DataOperation GetDataOperation(string dataXPath, string operationName)
    {
        var operations = this.GetDataOperations(dataXPath);

        if (operations == null)
        {
            return null;
        }

        var operation = operations.FirstOrDefault(o => string.Equals(o.OperationName, operationName, StringComparison.Ordinal));

        return operation;
    }

    /// <summary>
    /// Used by RemoveEmptyOperationsUIMetadata to decide whether a command item stays in the
    /// document.
    /// </summary>
    private bool IsDataOperationAvailable(string dataXPath, string operationName)
    {
        return GetDataOperation(dataXPath, operationName) != null;
    }

    /// <summary>
    /// A request that already carries UIMetadata is passed through unchanged by ModifyUIMetadata;
    /// only a missing one triggers the full build.
    /// </summary>
    public UIOperationResult GetUIMetadata(ExecuteUIOperationArgs args)
    {
        if (args.UIMetadata == null)
        {
            return this.GetNewUIMetadata(args);
        }
        else
        {
            return this.ModifyUIMetadata(args);
        }
    }

    /// <summary>
    /// XML supplied in the UIMetadataXML parameter only gets custom fields attached. A definition
    /// read from the repositories also gets operation elements added and unavailable ones removed.
    /// </summary>
    private UIOperationResult GetNewUIMetadata(ExecuteUIOperationArgs args)
    {
        string uiMetadataXml = args.GetParam<string>("UIMetadataXML", null);
        // When DataMetadataXML is supplied it is used for every CustomFieldsFor group instead of
        // asking the data metadata service per group.
        string dataMetadataXml = args.GetParam<string>("DataMetadataXML", null);

        if (string.IsNullOrEmpty(uiMetadataXml))
        {
            uiMetadataXml = this.ReadUIMetadata(args.DataXPath);
            // odczyt i przetwarzanie definicji CustomFields jest zaimplementowane w taki sposób, by przepływ był zgodny ze starym silnikiem,
            // czyli najpierw odczytywany jest ma definicja UI, a następnie uaktualniana jest definicja CustomFields
            // należy zwrócić uwagę na parametr dataMetadataXml - tylko z niego pobierane/odczytywane są definicje CustomFields, chociaż w przepływie dane metadata zdążyły być ustawione na argumentach
            uiMetadataXml = this.AttachCustomFieldsUIMetadata(uiMetadataXml, dataMetadataXml);

            // Operations are attached before pruning, so the pruning pass also checks the command
            // elements just added.
            uiMetadataXml = this.AttachOperationsUIMetadata(uiMetadataXml);
            uiMetadataXml = this.RemoveEmptyOperationsUIMetadata(uiMetadataXml);
        }
        else
        {
            uiMetadataXml = this.AttachCustomFieldsUIMetadata(uiMetadataXml, dataMetadataXml);
        }

        // generuj plik jeżeli w konfiguracji ustawiony jest odpowienik parametr
        try
        {
            // A missing setting counts as false. A value that is not a boolean makes
            // Convert.ToBoolean throw, which the catch below absorbs, so no file is written in
            // that case.
            bool debugValue = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["UIMetadadaOperations_Debug"] ?? "false");

            if (debugValue)
            {
                // create directory

                if (!Directory.Exists(this.applicationFolders.WindowsUserApplicationDataFolder))
                {
                    Directory.CreateDirectory(this.applicationFolders.WindowsUserApplicationDataFolder);
                }

                // The dump goes to a UIMetadadaOperations_Debug subfolder of the per-user
                // application data folder; both folders are created on demand.
                var xDirectory = Path.Combine(this.applicationFolders.WindowsUserApplicationDataFolder, "UIMetadadaOperations_Debug");

                if (!Directory.Exists(xDirectory))
                {
                    Directory.CreateDirectory(xDirectory);
                }

                // The file name is the sanitised data name followed by UIMetadata.xml, so each
                // data path overwrites its own file on every build.
                var xPath = Path.Combine(xDirectory, DataNameHelper.GetValidDataName(args.DataXPath) + "UIMetadata.xml");

                File.WriteAllText(xPath, uiMetadataXml);
            }
        }
        catch (Exception)
        {

        }

        // Any failure while creating the folders or writing the debug file is swallowed by the
        // empty catch above, and the built XML is returned either way.
        return new UIOperationResult(args, uiMetadataXml, null);
    }

    /// <summary>
    /// Returns the caller's metadata untouched, with no error.
    /// </summary>
    private UIOperationResult ModifyUIMetadata(ExecuteUIOperationArgs args)
    {
        return new UIOperationResult(args, args.UIMetadata, null);
    }

    /// <summary>
    /// Loads the UI definition for a data name. An empty name yields null, which every later step
    /// passes through unchanged, so the result XML is null.
    /// </summary>
    private string ReadUIMetadata(string dataName)
    {
        if (string.IsNullOrEmpty(dataName))
        {
            return null;
        }

        // The same sanitised name is used for the primary repository, the overlay repository and
        // the error message.
        dataName = DataNameHelper.GetValidDataName(dataName);

        string xMetadataXml = null;

        // A FileNotFoundException from the repository is treated like an empty result, so the
        // overlay repository's full definition is tried next.
        try
        {
            xMetadataXml = this.iUIMetadataRepository.GetUIMetadata(dataName);
        }
        catch (FileNotFoundException)
        {
        }

        if (string.IsNullOrEmpty(xMetadataXml))
        {
            // Fallback source: the Metadata text of the full overlay record for this name, if
            // there is one.
            var metadata = this.riMetadataRepository.ReadFullRIMetadata("UIMetadata", dataName)?.Metadata;

            if (string.IsNullOrEmpty(metadata))
            {
                // When neither repository yields a definition, the request fails with an exception
                // naming the sanitised data name.
                throw new Exception("Nie odnaleziono definicji UI o nazwie " + dataName + ".");
            }

            xMetadataXml = metadata;
        }

        var xMetadata = XDocument.Parse(xMetadataXml);

        // All overlays for the same name are merged onto the base document. A null merge result is
        // returned as an empty string rather than null.
        var rIMetadatas = this.riMetadataRepository.ReadRIMetadata("UIMetadata", dataName);
        xMetadata = RIMetadataHelper.MergeRIMetadata(xMetadata, rIMetadatas, "UIMetadata");

        if (xMetadata == null)
        {
            return string.Empty;
        }
        else
        {
            return xMetadata.ToString();
        }
    }

    /// <summary>
    /// Removes each command item that names an operation not available for its resolved data path.
    /// Items without an OperationName, and nodes whose name is not a command item in
    /// UIMetadataNodes, are kept.
    /// </summary>
    private string RemoveEmptyOperationsUIMetadata(string uiMetadataXml)
    {
        if (uiMetadataXml == null)
        {
            return uiMetadataXml;
        }

        var xMetadata = XDocument.Parse(uiMetadataXml);
        if (xMetadata == null)
        {
            return uiMetadataXml;
        }

        // Candidate elements come from UIMetadataHelper, starting at the document root.
        var commandItemNodes = UIMetadataHelper.GetAllCommandItemNodes(xMetadata.Root);

        foreach (var xNode in commandItemNodes)
        {
            if (Enum.TryParse(xNode.Name.LocalName, out UIMetadataNodes xNodeName) && xNodeName.IsCommandItem())
            {
                // The availability lookup uses the path resolved through the parents by
                // GetDataXPath, not the raw attribute text.
                if (!string.IsNullOrEmpty(xNode.Attribute("OperationName")?.Value))
                {
                    // The element's DataXPath is resolved against its parents before the lookup.
                    if (!this.IsDataOperationAvailable(this.GetDataXPath(xNode), xNode.Attribute("OperationName")?.Value))
                    {
                        // operacja nie istnieje - usuń operację z pobranych metadanych
                        xNode.Remove();
                    }
                }
            }
        }

        // The pruned document is serialised back to a string for the caller.
        return xMetadata.ToString();
    }

    #region Dołączanie metadanych operacji

    /// <summary>
    /// Tag added to every parsed exclusion list, so operations tagged Hidden are dropped whenever a
    /// container specifies tags. Containers without a tags attribute skip filtering and keep them.
    /// </summary>
    const string tagsDefaultExcluded = "Hidden";
    readonly string[] TagsExcludedByDefault = new[] { tagsDefaultExcluded };
    /// <summary>
    /// Empty fallback used when a parsed tag set is null, so the filter always works on arrays.
    /// </summary>
    readonly string[] NoTags = new string[0];

    /// <summary>
    /// Tags starting with this prefix are domain tags and are filtered by separate rules in
    /// FilterOperationsByTags.
    /// </summary>
    readonly string DomainTagPrefix = '#'.ToString();

    /// <summary>
    /// Adds operation elements to every command container, choosing an operation path under Form by
    /// container kind: Toolbar, Buttons (plus FieldButtons for ButtonContainer), ContextMenu, Form
    /// itself for ContextButton, and Form/Toolbar/&lt;its OperationName&gt; for a MenuItem. The
    /// container list is collected before any change, so MenuItem elements created during the walk
    /// are not visited themselves.
    /// </summary>
    private string AttachOperationsUIMetadata(string uiMetadataXml)
    {
        if (uiMetadataXml == null)
        {
            return uiMetadataXml;
        }

        var xMetadata = XDocument.Parse(uiMetadataXml);
        if (xMetadata == null)
        {
            return uiMetadataXml;
        }

        // The search starts below the root, so the root element itself never receives operations.
        var commandContainerNodes = GetAllCommandContainerNodes(xMetadata.Root);

        foreach (var xNode in commandContainerNodes)
        {
            // Nodes whose name is not a UIMetadataNodes value are skipped.
            if (Enum.TryParse(xNode.Name.LocalName, out UIMetadataNodes xNodeName))
            {
                // Toolbar reads its filter from TagsForToolbar; every other kind reads
                // TagsForButtons.
                if (xNodeName == UIMetadataNodes.Toolbar)
                {
                    // dodaj operacje dla paska narzędzi
                    AddOperationNodes(xNode, XPathExtensions.Join("Form", "Toolbar"), xNode.Attribute("TagsForToolbar")?.Value);
                }
                else if (xNodeName == UIMetadataNodes.ButtonContainer)
                {
                    // dodaj operacje dla ButtonContainer
                    AddOperationNodes(xNode, XPathExtensions.Join("Form", "Buttons"), xNode.Attribute("TagsForButtons")?.Value);
                    // A ButtonContainer gets both the Form/Buttons and Form/FieldButtons
                    // operations, appended in that order.
                    AddOperationNodes(xNode, XPathExtensions.Join("Form", "FieldButtons"), xNode.Attribute("TagsForButtons")?.Value);
                }
                else if (xNodeName == UIMetadataNodes.SingleValue)
                {
                    // dodaj operacje dla pojedynczej wartości
                    if (Enum.TryParse(xNode.Parent.Name.LocalName, out UIMetadataNodes xNodeParentName))
                    {
                        // A SingleValue gets Form/Buttons operations only when its parent parses
                        // as a complex node. Any other parent, including one not named in
                        // UIMetadataNodes, leaves it unchanged.
                        if (xNodeParentName.IsComplex())
                        {
                            AddOperationNodes(xNode, XPathExtensions.Join("Form", "Buttons"), xNode.Attribute("TagsForButtons")?.Value);
                        }
                        else if (xNodeParentName.IsServerModeDropDownList()
                            || !xNodeParentName.IsStandardDropDownList())
                        {
                            continue;
                        }
                    }
                }
                else if (xNodeName == UIMetadataNodes.ContextMenu)
                {
                    // dodaj operacje dla menu kontekstowego
                    AddOperationNodes(xNode, XPathExtensions.Join("Form", "ContextMenu"), xNode.Attribute("TagsForButtons")?.Value);
                }
                else if (xNodeName == UIMetadataNodes.ContextButton)
                {
                    // dodaj operacje dla przycisków kontekstowych
                    AddOperationNodes(xNode, "Form", xNode.Attribute("TagsForButtons")?.Value);
                }
                else if (xNodeName == UIMetadataNodes.MenuItem)
                {
                    // dodaj operacje dla menu wywołujących określoną operację w toolbarze
                    AddOperationNodes(xNode, XPathExtensions.Join("Form", "Toolbar", xNode.Attribute("OperationName")?.Value), xNode.Attribute("TagsForButtons")?.Value);
                }
            }
        }

        return xMetadata.ToString();
    }

    /// <summary>
    /// Dodaje dzieci do elementu zgodnie z pobranymi operacjami.
    /// </summary>
    /// <param name="xNode">Narzędzie do którego dodajemy operacje. Spodziewane nazwy to:
    /// Narzędzie dodające operacje do paska narzędzi Toolbar, Dodające operacje do ButtonContainer - nazwa FieldButtons / Buttons, InputContainer, CheckBoxFieldFor
    /// narzędzie dodające operacje do menu kontekstowych - nazwaContextMenu,
    /// narzędzie dodające operacje do przycisków w ramce danych - ContextButton,
    /// narzędzie dodający operacje do innych narzędzi jak SingleValue, ImageControl - TextCalendarEditor, czyli innych niż ButtonContainer.
    /// </param>
    /// <param name="operationPath">Przetworzona ścieżka narzędzia</param>
    /// <param name="tags">Tagi pochodzące z atrybutu operacji w głównym elemencie.</param>
    private void AddOperationNodes(XElement xNode, string operationPath, string tags = "")
    {
        // nazwa operacji

        if (!Enum.TryParse(xNode.Name.LocalName, out UIMetadataNodes xNodeName))
        {
            // Only nodes named after a UIMetadataNodes value get operations; the same name decides
            // below which element kind is created.
            return;
        }

        // xPath oper
        string dataXPath = this.GetDataXPath(xNode);

        string commandControlName;

        // Nothing is added when the node's resolved data path or the requested operation path is
        // empty.
        if (string.IsNullOrEmpty(dataXPath) || string.IsNullOrEmpty(operationPath))
        {
            return;
        }

        // Only UIDataOperationExt entries can be rendered. They are sorted by DisplayOrder with a
        // stable sort, so equal orders keep the service's order, and materialised once because the
        // loop queries the list repeatedly.
        IEnumerable<UIDataOperationExt> operations = (this.GetDataOperations(dataXPath) ?? new List<DataOperation>()).Where(o => o is UIDataOperationExt).Cast<UIDataOperationExt>()
            .OrderBy(o => o?.DisplayOrder ?? 0)
            .ToList();

        // Filtering runs only for a non-empty tags string; without one, every operation, including
        // those tagged Hidden, is eligible.
        if (!string.IsNullOrEmpty(tags))
        {
            operations = FilterOperationsByTags(operations, tags);
        }

        // Top-level entries are operations whose OperationPath equals the requested path exactly;
        // for Form/Toolbar, an operation Save filed under Form/Toolbar is top-level.
        foreach (var oper in operations.Where(o => !string.IsNullOrEmpty(o.OperationPath) && o.OperationPath.Equals(operationPath)))
        {
            // Suboperations are those filed one level below the entry, e.g. OperationPath
            // Form/Toolbar/Save for Save under Form/Toolbar. They come from the same filtered
            // list, so tag filtering applies to them as well.
            var suboperations = operations.Where(o => !string.IsNullOrEmpty(o.OperationPath) 
                && o.OperationPath.Equals(XPathExtensions.Join(operationPath, oper.OperationName)));

            XElement xOperationNode;

            // Set only when a new container element is built for an operation with suboperations,
            // so that element is added to the node after its children are filled in.
            bool appendOperations = false;

            // operacja nie posiada suboperacji

            if (suboperations is null || suboperations.Count() == 0)
            {
                // Without suboperations the element kind depends on the host: DropDownMenuItem
                // under ContextMenu or MenuItem, ContextButtonItem under ContextButton, and
                // CommandButton everywhere else.
                if (xNodeName == UIMetadataNodes.ContextMenu)
                {
                    // dla menu kontekstowego dodawane są operacje wejściowe
                    commandControlName = UIMetadataNodes.DropDownMenuItem.ToString();
                }
                else if (xNodeName == UIMetadataNodes.ContextButton)
                {
                    commandControlName = UIMetadataNodes.ContextButtonItem.ToString();
                }
                else if (xNodeName == UIMetadataNodes.MenuItem)
                {
                    commandControlName = UIMetadataNodes.DropDownMenuItem.ToString();
                }
                else
                {
                    commandControlName = UIMetadataNodes.CommandButton.ToString();
                }

                // An existing child of that kind with the same DataXPath and an equal, non-empty
                // OperationName is reused, so a hand-written element or one added by an earlier
                // container is not duplicated. DataXPath is compared as raw text, not resolved.
                xOperationNode = xNode.Elements(commandControlName)
                        .Where(b =>
                              b.Attribute("DataXPath")?.Value == oper.DataXPath &&
                              b.Attribute("OperationName")?.Value == oper.OperationName &&
                              !string.IsNullOrEmpty(b.Attribute("OperationName")?.Value))
                        .FirstOrDefault();

                // A new element gets its attributes first and is then appended at once as the
                // node's last child.
                if (xOperationNode == null)
                {
                    // nie znaleziono aktualnie istniejącego narzędzia dla danej operacji (na podstawie atrybutów żródłowego xml-a lub dodanego, gdy brak w definicji pasującego elementu)
                    xOperationNode = new XElement(commandControlName);

                    this.AddOperationAttributes(xOperationNode, oper);

                    xNode.Add(xOperationNode);
                }
            }
            else // operacja zawiera suboperacje
            {
                // With suboperations, a ContextMenu host gets a DropDownMenu and any other host a
                // MenuItem; each suboperation becomes a DropDownMenuItem inside it.
                if (xNodeName == UIMetadataNodes.ContextMenu)
                {
                    commandControlName = UIMetadataNodes.DropDownMenu.ToString();
                }
                else
                {
                    commandControlName = UIMetadataNodes.MenuItem.ToString();
                }

                xOperationNode = xNode.Elements(commandControlName)
                        .Where(b =>
                              b.Attribute("DataXPath")?.Value == oper.DataXPath &&
                              b.Attribute("OperationName")?.Value == oper.OperationName &&
                              !string.IsNullOrEmpty(b.Attribute("OperationName")?.Value))
                        .FirstOrDefault();

                // A reused container is already in the tree and is filled in place; a new one is
                // held back and appended at the end of this iteration.
                if (xOperationNode == null)
                {
                    xOperationNode = new XElement(commandControlName);

                    this.AddOperationAttributes(xOperationNode, oper);

                    // dodamy na podstawie stworzonego elementu
                    appendOperations = true;
                }

                XElement xSubOperationNode;
                foreach (var subOp in suboperations)
                {
                    // operacje dla MenuItem lub DropDownMenu
                    commandControlName = UIMetadataNodes.DropDownMenuItem.ToString();

                    // Each suboperation is matched against the container's existing children by
                    // the same DataXPath and OperationName rule, so only missing ones are created.
                    xSubOperationNode = xOperationNode.Elements(commandControlName)
                            .Where(b =>
                                  b.Attribute("DataXPath")?.Value == subOp.DataXPath &&
                                  b.Attribute("OperationName")?.Value == subOp.OperationName &&
                                  !string.IsNullOrEmpty(b.Attribute("OperationName")?.Value))
                            .FirstOrDefault();

                    if (xSubOperationNode == null)
                    {
                        xSubOperationNode = new XElement(commandControlName);

                        this.AddOperationAttributes(xSubOperationNode, subOp);

                        xOperationNode.Add(xSubOperationNode);
                    }
                }
            }

            // dodaj element
            if (appendOperations)
            {
                xNode.Add(xOperationNode);
            }
        }
    }

    /// <summary>
    /// Copies the operation to attributes, leaving out null references, empty display texts, false
    /// flags and zero numbers. StartupState is written whenever HasState is true, even when it is
    /// false. KeyGestureText is written under the name KeyGesture, and LinkType as its string form
    /// under LinkTypeString.
    /// </summary>
    private void AddOperationAttributes(XElement xElement, UIDataOperationExt uiDataOperation)
    {
        // attributes

        if (uiDataOperation.DataXPath != null)
        {
            xElement.Add(new XAttribute("DataXPath", uiDataOperation.DataXPath));
        }

        if (uiDataOperation.OperationName != null)
        {
            xElement.Add(new XAttribute("OperationName", uiDataOperation.OperationName));
        }

        if (uiDataOperation.OperationPath != null)
        {
            xElement.Add(new XAttribute("OperationPath", uiDataOperation.OperationPath));
        }

        if (!string.IsNullOrEmpty(uiDataOperation.DisplayName))
        {
            xElement.Add(new XAttribute("DisplayName", uiDataOperation.DisplayName));
        }
        if (!string.IsNullOrEmpty(uiDataOperation.IconName))
        {
            xElement.Add(new XAttribute("IconName", uiDataOperation.IconName));
        }
        if (uiDataOperation.Style != null)
        {
            xElement.Add(new XAttribute("Style", uiDataOperation.Style));
        }
        if (uiDataOperation.KeyGestureDisplayText != null)
        {
            xElement.Add(new XAttribute("KeyGestureDisplayText", uiDataOperation.KeyGestureDisplayText));
        }
        if (uiDataOperation.KeyGestureText != null)
        {
            xElement.Add(new XAttribute("KeyGesture", uiDataOperation.KeyGestureText));
        }
        if (uiDataOperation.KeyGestureGroup != null)
        {
            xElement.Add(new XAttribute("KeyGestureGroup", uiDataOperation.KeyGestureGroup));
        }
        if (uiDataOperation.KeyGestureGroupOrder != 0)
        {
            xElement.Add(new XAttribute("KeyGestureGroupOrder", uiDataOperation.KeyGestureGroupOrder));
        }
        if (!string.IsNullOrEmpty(uiDataOperation.Description))
        {
            xElement.Add(new XAttribute("Description", uiDataOperation.Description));
        }
        if (uiDataOperation.HasState)
        {
            xElement.Add(new XAttribute("HasState", uiDataOperation.HasState));
        }

        if (uiDataOperation.StateParameterName != null)
        {
            xElement.Add(new XAttribute("StateParameterName", uiDataOperation.StateParameterName));
        }

        if (uiDataOperation.HasState || uiDataOperation.StartupState) // W NEO ta property jest zawsze zapisywana jeżeli HasState == true.
        {
            xElement.Add(new XAttribute("StartupState", uiDataOperation.StartupState));
        }

        if (uiDataOperation.DisplayName2 != null)
        {
            xElement.Add(new XAttribute("DisplayName2", uiDataOperation.DisplayName2));
        }
        if (uiDataOperation.AlignToRight)
        {
            xElement.Add(new XAttribute("AlignToRight", uiDataOperation.AlignToRight));
        }
        if (uiDataOperation.HideWhenDisabled)
        {
            xElement.Add(new XAttribute("HideWhenDisabled", uiDataOperation.HideWhenDisabled));
        }
        // DisplayOrder of zero counts as unset here, matching the zero fallback used when sorting
        // operations.
        if (uiDataOperation.DisplayOrder != 0)
        {
            xElement.Add(new XAttribute("DisplayOrder", uiDataOperation.DisplayOrder));
        }
        if (uiDataOperation.NeedsBusyIndicator)
        {
            xElement.Add(new XAttribute("NeedsBusyIndicator", uiDataOperation.NeedsBusyIndicator));
        }
        if (uiDataOperation.UseUserSettings)
        {
            xElement.Add(new XAttribute("UseUserSettings", uiDataOperation.UseUserSettings));
        }
        if (uiDataOperation.RelativeSource != null)
        {
            xElement.Add(new XAttribute("RelativeSource", uiDataOperation.RelativeSource));
        }
        if (uiDataOperation.Tags != null)
        {
            xElement.Add(new XAttribute(nameof(uiDataOperation.Tags), uiDataOperation.Tags));
        }
        if (uiDataOperation.LinkType is not null)
        {
            xElement.Add(new XAttribute("LinkTypeString", uiDataOperation.LinkType.ToString()));
        }
    }

    /// <summary>
    /// Narrows operations by a comma-separated tag expression. Entries starting with - are
    /// exclusions; others are inclusions with a leading + removed; # marks domain tags. Entries are
    /// not trimmed, so only a - directly after a comma marks an exclusion.
    /// </summary>
    private IList<UIDataOperationExt> FilterOperationsByTags(
        IEnumerable<UIDataOperationExt> operations,
        string tags)
    {
        if (operations is null)
        {
            return new List<UIDataOperationExt>();
        }

        // Parsowanie tagów

        IEnumerable<string> excludeTags, excludeDomainTags;
        IEnumerable<string> includeTags, includeDomainTags;

        // Reached only with a whitespace-only string, because the caller skips empty ones; then
        // only Hidden is excluded and the no-domain branch below applies.
        if (string.IsNullOrWhiteSpace(tags))
        {
            excludeTags = TagsExcludedByDefault;

            includeDomainTags = excludeDomainTags = null;
            includeTags = null;
        }
        else
        {
            // Example Edit,-Print,+#Sales: exclusions are Print and Hidden (Union also removes
            // duplicates), and inclusions are Edit and #Sales.
            excludeTags = tags
                .Split(',')
                .Where(x => x.StartsWith("-"))
                .Select(x => x.TrimStart('-'))
                .Union(TagsExcludedByDefault)
            ;
            includeTags = tags
                .Split(',')
                .Where(x => !x.StartsWith("-"))
                .Select(x => x.TrimStart('+'))
            ;

            // For the example the domain split leaves plain inclusion Edit, domain inclusion
            // #Sales and no domain exclusion; a -#X entry becomes domain exclusion #X.
            excludeDomainTags = excludeTags.Where(x => x.StartsWith(DomainTagPrefix));
            includeDomainTags = includeTags.Where(x => x.StartsWith(DomainTagPrefix));
            // Domain tags are removed from the plain lists only when some exist. All these queries
            // are lazy and are fixed into arrays below.
            if (excludeDomainTags.FirstOrDefault() != null)
            {
                excludeTags = excludeTags.Where(x => !x.StartsWith(DomainTagPrefix));
            }
            if (includeDomainTags.FirstOrDefault() != null)
            {
                includeTags = includeTags.Where(x => !x.StartsWith(DomainTagPrefix));
            }
        }

        string[] excludeTags_ = excludeTags?.ToArray() ?? NoTags,
            excludeDomainTags_ = excludeDomainTags?.ToArray() ?? NoTags,
            includeTags_ = includeTags?.ToArray() ?? NoTags,
            includeDomainTags_ = includeDomainTags?.ToArray() ?? NoTags
        ;

        IEnumerable<UIDataOperationExt> result = operations;

        // With domain inclusions, an operation must pass HasTags for them and, if any domain
        // exclusions exist, fail HasTags for those.
        if (includeDomainTags_.Length != 0)
        {
            result = result
                .Where(x => x.HasTags(includeDomainTags_));

            if (excludeDomainTags_.Length != 0)
            {
                result = result
                    .Where(x => !x.HasTags(excludeDomainTags_));
            }
        }
        else
        {
            // With no domain inclusions, every operation carrying any #-prefixed tag is dropped,
            // so domain exclusions make no further difference.
            result = result
                .Where(x => !x.HasTags(t => t.StartsWith(DomainTagPrefix)));
        }

        // Plain inclusions and exclusions are applied after the domain rules. For the example, an
        // operation must pass HasTags for #Sales and for Edit and fail it for Print and Hidden.
        if (includeTags_.Length != 0)
        {
            result = result
                .Where(x => x.HasTags(includeTags_));
        }

        if (excludeTags_.Length != 0)
        {
            result = result
                .Where(x => !x.HasTags(excludeTags_));
        }
        
        // Materialised so the chained lazy filters run once instead of on each enumeration by the
        // caller.
        return result.ToList();
    }

    /// <summary>
    /// Collects, depth-first with each element before its descendants, every element named as a
    /// command container or MenuItem. Matching elements are searched further, so nested containers
    /// are found too; the starting element itself is not tested.
    /// </summary>
    private List<XElement> GetAllCommandContainerNodes(XElement xElement)
    {
        var commandContainerNodes = new List<XElement>();

        foreach (var x in xElement.Elements())
        {
            if (Enum.TryParse(x.Name.LocalName, out UIMetadataNodes xName))
            {
                if (xName.IsCommandContainer()
                    || xName == UIMetadataNodes.MenuItem
                    )
                {
                    commandContainerNodes.Add(x);
                }
            }

            // dodaj CommandContainer znalezione o poziom niżej
            commandContainerNodes.AddRange(this.GetAllCommandContainerNodes(x));
        }

        return commandContainerNodes;
    }

    /// <summary>
    /// Resolves an element's data path. A DataXPath starting with XPathExtensions.Root is returned
    /// as is. Otherwise the relative path, or an empty one when the attribute is missing, is joined
    /// to the parent's resolved path, recursing upward until a null parent yields an empty string.
    /// </summary>
    private string GetDataXPath(XElement xElement)
    {
        if (xElement == null)
        {
            return "";
        }

        var xPath = xElement.Attribute("DataXPath")?.Value;

        if (!string.IsNullOrEmpty(xPath) && xPath.StartsWith(XPathExtensions.Root))
        {
            return xPath;
        }
        else
        {
            return XPathExtensions.JoinWithRoot(this.GetDataXPath(xElement.Parent), xPath ?? "");
        }
    }

    #endregion

    /// <summary>
    /// Replaces custom-field placeholders in the UI XML. Marked elements are grouped by their
    /// CustomFieldsFor value. For each name, controls are generated from its data metadata, and
    /// FreeField placeholders are swapped for the visible control at their 1-based
    /// CustomFieldIndex. Controls not used that way are appended to the group's first non-FreeField
    /// element.
    /// </summary>
    private string AttachCustomFieldsUIMetadata(string uiMetadataXml, string dataMetadata = null)
    {
        if (uiMetadataXml == null)
        {
            return uiMetadataXml;
        }

        var xMetadata = XDocument.Parse(uiMetadataXml);
        if (xMetadata == null)
        {
            return uiMetadataXml;
        }

        // The list is taken before any replacement, so it keeps referring to the original
        // placeholders even after they are swapped out of the tree.
        var xCustomFields = xMetadata.Root.Descendants().Where(x => x.Attribute("CustomFieldsFor") != null)
            .ToList();

        foreach (var cfDataName in xCustomFields.GroupBy(x => x.Attribute("CustomFieldsFor").Value).Select(x => x.Key))
        {
            // A supplied dataMetadata string is used for every group; otherwise the data metadata
            // for the root-joined name is fetched, and a group without metadata is left untouched.
            var metadata = dataMetadata ?? this.dataMetadataService.GetDataMetadataXml(XPathExtensions.JoinWithRoot(cfDataName));

            if (metadata == null)
            {
                continue;
            }

            var xCfMetadata = XDocument.Parse(metadata);
            if (xCfMetadata == null)
            {
                continue;
            }

            // ustawienie flagi rowDefinitionParent na TRUE powoduje zwiększenie ilości kolumn w tytule grupy
            var withoutCustomFieldsContainer = xCustomFields.Where(x => x.Attribute("CustomFieldsFor")?.Value == cfDataName)
                .All(x => x.Name.LocalName == UIMetadataNodes.GridViewColumn.ToString());

            // generowanie metadanych na podstawie definicji CustomFields dla całego loada
            var cfControlsMetadatas = this.CreateCustomFieldsUIMetadataElements(xCfMetadata, withoutCustomFieldsContainer);

            // Generated controls use row-definition variants when every marked element for this
            // name is a GridViewColumn. Visibility is compared case-insensitively with True, which
            // also matches the lowercase true that XAttribute writes for a bool.
            var visibleCustomFields = cfControlsMetadatas.Where(x => x.Attribute("IsVisible")?.Value.Equals(bool.TrueString, StringComparison.CurrentCultureIgnoreCase) == true)
                .ToList();

            // dodaj utworzone definicje
            var customFields = xCustomFields.Where(x => x.Attribute("CustomFieldsFor").Value.Equals(cfDataName)
            && x.Name.LocalName.Equals(UIMetadataNodes.FreeField.ToString()));
            // FreeField placeholders for this name are resolved in document order against the same
            // visible list.
            foreach (var customField in customFields)
            {
                int index = -1;
                // A placeholder without a parseable CustomFieldIndex is removed from the document.
                if (!int.TryParse(customField.Attribute("CustomFieldIndex")?.Value, out index))
                {
                    customField.Remove();
                    continue;
                }

                // The index is 1-based into the visible controls: with three visible controls,
                // index 2 picks the second, while 0 or 4 picks none.
                var cfControl = index > 0 && index <= visibleCustomFields.Count ? visibleCustomFields[index - 1] : null;

                // The chosen control takes the placeholder's index as both Order and
                // CustomFieldIndex (index 2 gives 2 and 2). It replaces the placeholder and is
                // dropped from the generated list, so it is not appended to the container again.
                if (cfControl != null)
                {
                    // nadpisuj istniejące atrybuty Order i CustomFieldIndex
                    if (cfControl.Attribute("Order") != null)
                    {
                        cfControl.Attribute("Order").Value = index.ToString();
                    }
                    else
                    {
                        cfControl.Add(new XAttribute("Order", index.ToString()));
                    }

                    if (cfControl.Attribute("CustomFieldIndex") != null)
                    {
                        cfControl.Attribute("CustomFieldIndex").Value = index.ToString();
                    }
                    else
                    {
                        cfControl.Add(new XAttribute("CustomFieldIndex", index.ToString()));
                    }

                    // zastąp wyzerowany LibreControl
                    customField.ReplaceWith(cfControl);
                    // usuń z był gotowych kontrolek

                    cfControlsMetadatas.Remove(cfControl);
                }
                else
                {
                    // With no control for the index, the placeholder is removed when
                    // RemoveCustomFieldIfNotDefined is True in any case. Otherwise it stays, and
                    // if it lacks a VisibleName it gets the default label with its index, e.g.
                    // Pole własne 4.
                    if (customField.Attribute("RemoveCustomFieldIfNotDefined")?.Value
                        .Equals(bool.TrueString, StringComparison.CurrentCultureIgnoreCase)
                    == true)
                    {
                        customField.Remove();
                    }
                    else
                    {
                        if (customField.Attribute("VisibleName") == null)
                        {
                            customField.Add(new XAttribute("VisibleName", string.Format("Pole własne {0}", index)));
                        }
                    }
                }

            }

            // na wszelki wypadek utwórz metadane nadmiarowych kontrolek do grida danych
            var customFieldsContainer = xCustomFields.Where(x => x.Attribute("CustomFieldsFor").Value.Equals(cfDataName)
                && !x.Name.LocalName.Equals(UIMetadataNodes.FreeField.ToString())).FirstOrDefault();
            // Without such an element, the controls still left in the generated list are not added
            // anywhere.
            if (customFieldsContainer != null)
            {
                // A missing ShowCustomFields counts as showing. Any other value than True (any
                // case) marks every control still in the generated list as invisible; controls
                // already placed into FreeField slots were removed from it and keep their
                // visibility.
                if (!(customFieldsContainer.Attribute("ShowCustomFields")?.Value
                    .Equals(bool.TrueString, StringComparison.CurrentCultureIgnoreCase)
                    ?? true) == true)
                {
                    cfControlsMetadatas.ForEach(x =>
                    {
                        if (x.Attribute("IsVisible") != null)
                        {
                            x.Attribute("IsVisible").Value = "false";
                        }
                        else
                        {
                            x.Add(new XAttribute("IsVisible", "false"));
                        }
                    });
                }

                // Checked before the generated controls are appended. A container with no static
                // children becomes visible only if a remaining generated control is visible, so
                // hiding them all through ShowCustomFields also hides the container.
                if (customFieldsContainer.Elements().Count() == 0)
                {
                    string showCustomFieldContainer = cfControlsMetadatas.Where(x => x.Attribute("IsVisible")?.Value
                        .Equals(bool.TrueString, StringComparison.CurrentCultureIgnoreCase) == true)
                        .Count() > 0 ? "true" : "false";

                    // atrybut jest wymagany w przypadku braku żadnej statycznej kontrolki w ContainerLoada CustomFields
                    if (customFieldsContainer.Attribute("IsVisible") != null)
                    {
                        customFieldsContainer.Attribute("IsVisible").Value = showCustomFieldContainer;
                    }
                    else
                    {
                        customFieldsContainer.Add(new XAttribute("IsVisible", showCustomFieldContainer));
                    }
                }

                // Every remaining control, visible or not, is appended after the container's
                // existing children.
                cfControlsMetadatas.ForEach(x => customFieldsContainer.Add(x));
            }
        }

        return xMetadata.ToString();
    }

    /// <summary>
    /// Metoda definiuje (tworzy) metadane dla wszystkich wolnych pól Loada CustomFields, ustalając ich parametry (zwłaszcza widoczność i nazwy) zgodnie z przesłaną definicją dodatkowych pól.
    /// </summary>
    private List<XElement> CreateCustomFieldsUIMetadataElements(XDocument xMetadata, bool rowDefinitionParent)
    {
        var customFields = new List<XElement>();

        // The definition set is chosen by the data metadata root's CustomFieldsDefinitionId
        // attribute, which may be absent.
        var definitionId = xMetadata.Root.Attribute("CustomFieldsDefinitionId")?.Value;

        var clasificationDefitions = this.customFieldsService.GetCustomFieldsDefinitions(definitionId);

        // Without definitions no controls are generated, so every placeholder of the group finds
        // no control.
        if (clasificationDefitions == null)
        {
            return customFields;
        }

        // Candidates are all descendants whose GroupName attribute is exactly CustomField; those
        // without a non-empty Name child element are skipped below.
        var customFieldMetadatas = xMetadata.Root.Descendants().Where(e => string.Equals(e.Attribute("GroupName")?.Value, "CustomField", StringComparison.Ordinal));

        foreach (var xCustomFieldMetadata in customFieldMetadatas)
        {
            var fieldName = xCustomFieldMetadata.Element("Name")?.Value;

            if (string.IsNullOrEmpty(fieldName))
            {
                continue;
            }

            bool isRelationalField = false;
            bool serverMode = false;

            var cfTypeStr = xCustomFieldMetadata.Attribute("DataType")?.Value ?? "";

            // The definition is matched by XmlSymbol equal to the field name; SingleOrDefault
            // throws if two definitions share a symbol.
            var cfDefinition = clasificationDefitions.SingleOrDefault(f => string.Equals(f.XmlSymbol, fieldName, StringComparison.Ordinal));

            // Relation flags are set only for fields with a definition: a DataRelation child makes
            // it a dictionary field, and a DataSource under it selects server mode.
            if (cfDefinition != null)
            {
                isRelationalField = xCustomFieldMetadata.Element("DataRelation") != null;
                serverMode = xCustomFieldMetadata.Element("DataRelation")?.Element("DataSource") != null;
            }

            // na podstawie typu danych dotemplatki
            var controlItemName = this.GetCustomFieldNameFromType(isRelationalField ? cfDefinition.Type.ToString() : cfTypeStr, isRelationalField, serverMode, rowDefinitionParent);

            // Dictionary fields take their type from the definition's Type, whose text for int is
            // System.Int32 and matches typeof(int).FullName. Other fields use the DataType
            // attribute text, which must be a full type name of that form to match.
            var customField = new XElement(controlItemName.ToString());

            // A field without a definition still yields a bare element with no attributes. Lacking
            // IsVisible, it never fills a FreeField slot but is appended to the container.
            customFields.Add(customField);

            if (cfDefinition != null)
            {
                // A read-only field is always invisible whatever its definition says. Width is *
                // for strings and dictionary fields and 0.3* for everything else.
                customField.Add(new[] {
                    new XAttribute("Name", fieldName),
                    new XAttribute("DataXPath", fieldName),
                    new XAttribute("Order", cfDefinition.Order),
                    new XAttribute("IsReadOnly", cfDefinition.IsReadOnly),
                    new XAttribute("IsVisible", cfDefinition.IsVisible && !cfDefinition.IsReadOnly),
                    new XAttribute("Width", cfDefinition.Type == typeof(string) || isRelationalField ? "*" : "0.3*"),
                    new XAttribute("GroupName", "CustomField")
                });

                if (isRelationalField)
                {
                    // Dictionary fields list only active entries sorted by Title, offer an empty
                    // row and do not allow free text.
                    var dropDownListOptions = new XElement("DropDownListOptions",
                                                            new XAttribute("ShowEmptyRow", true),
                                                            new XAttribute("IsTextEditable", false),
                                                            new XAttribute("AutoPopup", false),
                                                            new XAttribute("SortByField", "Title"),
                                                            new XElement("Filters", new XElement("Filter", "IsActive eq true")));

                    // Server-mode lists show Title, Shortcut and Description columns. Other
                    // dictionary fields instead get a SingleValue holding a CommandButton that
                    // runs OpenDictionary on the root DictionaryElement data.
                    if (xCustomFieldMetadata.Element("DataRelation").Element("DataSource") != null)
                    {
                        dropDownListOptions.Add(new XElement("Columns",
                            new XElement("DropDownColumn",
                                new XAttribute("FieldName", "Title"),
                                new XAttribute("DisplayName", "Nazwa")
                            ),
                            new XElement("DropDownColumn",
                                new XAttribute("FieldName", "Shortcut"),
                                new XAttribute("DisplayName", "Kod")
                            ),
                            new XElement("DropDownColumn",
                                new XAttribute("FieldName", "Description"),
                                new XAttribute("DisplayName", "Opis")
                            )
                        ));
                    }
                    else
                    {
                        var dictionaryCommand = new XElement(UIMetadataNodes.CommandButton.ToString(),
                                                            new XAttribute("DataXPath", XPathExtensions.JoinWithRoot("DictionaryElement")),
                                                            new XAttribute("OperationName", "OpenDictionary"),
                                                            new XAttribute("OperationPath", "/DropDown/Buttons"),
                                                            new XAttribute("DisplayName", "Słownik"));

                        var dropDownButtons = new XElement(UIMetadataNodes.SingleValue.ToString(),
                                                            dictionaryCommand);

                        customField.Add(dropDownButtons);
                    }

                    customField.Add(dropDownListOptions);
                }
                else if (cfDefinition.Type == typeof(double))
                {
                    // Number masks follow the definition's Type and apply only to non-dictionary
                    // fields; bool, string and DateTime fields get none.
                    customField.Add(new XAttribute("Mask", "#####,0.00#######"));
                }
                else if (cfDefinition.Type == typeof(decimal))
                {
                    customField.Add(new XAttribute("Mask", "###########,0.00"));
                }
                else if (cfDefinition.Type == typeof(long))
                {
                    customField.Add(new XAttribute("Mask", "###################"));
                }
                else if (cfDefinition.Type == typeof(int))
                {
                    customField.Add(new XAttribute("Mask", "##########"));
                }
                else if (cfDefinition.Type == typeof(short))
                {
                    customField.Add(new XAttribute("Mask", "#####"));
                }
            }
        }

        return customFields;
    }

    /// <summary>
    /// Maps a type name and flags to a control kind; row-definition hosts get the matching For,
    /// RowDefColumn or RowDefinition variant. Unmatched types, such as a plain string field, keep
    /// the default LabelControl or CustomFieldControl.
    /// </summary>
    private UIMetadataNodes GetCustomFieldNameFromType(string typeName, bool isDictionary, bool isServerMode, bool isRowDefinitionParent)
    {
        var controlItemName = isRowDefinitionParent ? UIMetadataNodes.LabelControl : UIMetadataNodes.CustomFieldControl;

        // For dictionaries, server mode takes precedence over the type. int, double and decimal
        // get numeric dropdown editors, and every other type, including long and short, gets the
        // string one.
        if (isDictionary)
        {
            // Słowniki - wszystkie

            if (isServerMode)
            {
                //  *DropDownList
                //  *DropDownListRowDefinition
                controlItemName = isRowDefinitionParent ? UIMetadataNodes.DropDownListRowDefColumn : UIMetadataNodes.DropDownList;

            }
            else if (typeName == typeof(int).FullName)
            {
                //  *TextEditorIntegralNumbersDictionaryDropDown
                //  *TextEditorIntegralNumbersDictionaryDropDownRowDefinition

                controlItemName = isRowDefinitionParent ? UIMetadataNodes.TextEditorIntegralNumbersDictionaryDropDownRowDefColumn : UIMetadataNodes.TextEditorIntegralNumbersDictionaryDropDown;
            }
            else if (typeName == typeof(double).FullName)
            {
                //  *TextEditorDoubleNumbersDictionaryDropDown
                //  *TextEditorDoubleNumbersDictionaryDropDownRowDefinition
                controlItemName = isRowDefinitionParent ? UIMetadataNodes.TextEditorDoubleNumbersDictionaryDropDownRowDefColumn : UIMetadataNodes.TextEditorDoubleNumbersDictionaryDropDown;
            }
            else if (typeName == typeof(decimal).FullName)
            {
                //  *TextEditorDecimalNumbersDictionaryDropDown
                //  *TextEditorDecimalNumbersDictionaryDropDownRowDefColumn
                controlItemName = isRowDefinitionParent ? UIMetadataNodes.TextEditorDecimalNumbersDictionaryDropDownRowDefColumn : UIMetadataNodes.TextEditorDecimalNumbersDictionaryDropDown;
            }
            else // reszta typów jako string
            {
                //  *TextEditorStringDictionaryDropDown
                //  *TextEditorStringDictionaryDropDownRowDefinition
                controlItemName = isRowDefinitionParent ? UIMetadataNodes.TextEditorStringDictionaryDropDownRowDefinition : UIMetadataNodes.TextEditorStringDictionaryDropDown;
            }
        }
        else if (typeName == typeof(bool).FullName)
        {
            //  *CheckBoxField
            //  *CheckBoxFieldFor
            controlItemName = isRowDefinitionParent ? UIMetadataNodes.CheckBoxFieldFor : UIMetadataNodes.CheckBoxField;
        }
        else if (typeName == typeof(short).FullName)
        {
            //  *TextEditorShortNumber
            //  *TextEditorShortNumberFor
            controlItemName = isRowDefinitionParent ? UIMetadataNodes.TextEditorShortNumberFor : UIMetadataNodes.TextEditorShortNumber;
        }
        else if (typeName == typeof(int).FullName)
        {
            //  *TextEditorIntegralNumbers
            //  *TextEditorIntegralNumbersRowDefinition
            controlItemName = isRowDefinitionParent ? UIMetadataNodes.TextEditorIntegralNumberFor : UIMetadataNodes.TextEditorIntegralNumber;
        }
        else if (typeName == typeof(long).FullName)
        {
            //  *TextEditorLongIntegralNumbers
            //  *TextEditorLongIntegralNumbersRowDefinition
            controlItemName = isRowDefinitionParent ? UIMetadataNodes.TextEditorLongIntegralNumbersFor : UIMetadataNodes.TextEditorLongIntegralNumbers;
        }
        else if (typeName == typeof(double).FullName)
        {
            //  *TextEditorDoubleNumbersUnlimitedField
            //  *TextEditorDoubleNumbersUnlimitedFieldRowDefinition
            controlItemName = isRowDefinitionParent ? UIMetadataNodes.TextEditorDoubleNumbersUnlimitedFieldFor : UIMetadataNodes.TextEditorDoubleNumbersUnlimitedField;
        }
        else if (typeName == typeof(decimal).FullName)
        {
            //  *TextEditorDecimalNumbersUnlimitedField
            //  *TextEditorDecimalNumbersUnlimitedFieldRowDefinition
            controlItemName = isRowDefinitionParent ? UIMetadataNodes.TextEditorDecimalNumbersUnlimitedFieldFor : UIMetadataNodes.TextEditorDecimalNumbersUnlimitedField;
        }
        else if (typeName == typeof(DateTime).FullName)
        {
            //  *TextCalendarEditorField
            //  *TextCalendarEditorFieldRowDefinition
            controlItemName = isRowDefinitionParent ? UIMetadataNodes.TextCalendarEditorFieldFor : UIMetadataNodes.TextCalendarEditorField;
        }

        return controlItemName;
    }

    #region DataMetadataChanges

    /// <summary>
    /// Builds a new single-entry array on every access, holding the root-joined Generic path.
    /// </summary>
    public static IList<string> DataXPaths => new string[]
        {
            XPathExtensions.JoinWithRoot("Generic"),
        };

    /// <summary>
    /// Any notification for the registered data names empties the operation cache. When the related
    /// data is named DataXPath and is a string sequence, the distributed UI metadata entry for each
    /// listed path is also evicted, keyed by its sanitised name and UIMetadata.
    /// </summary>
    private void OnDataChangeNotification(DataNotificationEventArgs e)
    {
        this.ClearCache();

        // The name comparison is ordinal and case-sensitive, so only the exact text DataXPath
        // triggers evictions.
        if (e.RelatedDataName.Equals("DataXPath"))
        {
            var enumerable = e.RelatedData as IEnumerable<string>;
            if (enumerable != null)
                foreach (var item in enumerable)
                {
                    distributedCache.Remove(cacheHelper.GetCacheKey(DataNameHelper.GetValidDataName(item), "UIMetadata"));
                }
        }
    }

    /// <summary>
    /// Locks on the dictionary itself while clearing, since it is called from the notification and
    /// log-off handlers.
    /// </summary>
    private void ClearCache()
    {
        lock (this.cachedOperations)
        {
            this.cachedOperations.Clear();
        }
    }

    #endregion

}
