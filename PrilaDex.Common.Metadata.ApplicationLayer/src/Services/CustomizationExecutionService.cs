/*
 * Runs user-defined customization code, compiled per root data path, and exposes it as data
 * operations and UI metadata hooks. Each public call reduces the requested data path to its root
 * and looks up or builds a CompilationCacheData entry under lockCompiler. A new entry loads its
 * definitions, turns the enabled functions into tagged operations, and compiles them on a
 * background task. Execution calls the compiled class's methods through reflection, highest
 * execution priority first, and ExecuteOperation maps the CustomizationResult and the wrapper's
 * change flags onto an OperationResult. SetModify marks an entry stale so the next lookup rebuilds
 * it, and logging off clears the cache and the cached company data.
 */
using Microsoft.Extensions.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Metadata.API.Const;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.DTO.Company;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Database.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using Unity;


namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class CustomizationExecutionService : IDataOperationsService, IUIMetadataService
    {
        private readonly IServiceFactory serviceFactory;

        private readonly ICustomizationParamsRepository customizationParamsRepository;
        private readonly ICompanyDataService companyDataService;
        private readonly ILoginService loginService;
        private readonly IApplicationInfo applicationInfo;
        private readonly IProductLineInfo productLineInfo;
        private readonly IDatabaseManager databaseManager;
        private readonly ILogger logger;

        private readonly CompilerHelper compilerHelper;
        private readonly ICustomizationTypesProvider customizationTypesProvider;

        /// <summary>
        /// Both flags re-read the parameters from the repository on every access, and a missing
        /// parameter object counts as false.
        /// </summary>
        private bool IsDebugMode => customizationParamsRepository.GetCustomizationParams()?.IsDebugMode ?? false;
        private bool ReportCompileAndRuntimeErrors => customizationParamsRepository.GetCustomizationParams()?.ReportCompileAndRuntimeErrors ?? false;

        private CompanyData companyData;
        /// <summary>
        /// Company data is fetched once and reused until logoff resets the backing field; the
        /// background compile reads the NIP through this property.
        /// </summary>
        private CompanyData CompanyData
        {
            get
            {
                if (companyData == null) { companyData = companyDataService.GetCompanyData(); }
                return companyData;
            }
        }

        /// <summary>
        /// Keyed by the root path that GetRootXPath returns, so every data path under one root
        /// shares a single compiled entry.
        /// </summary>
        private Dictionary<string, CompilationCacheData> CompilationCache = new Dictionary<string, CompilationCacheData>();

        /// <summary>
        /// Serializes cache lookups with the background compilations, which take the same lock, so
        /// a lookup waits while any compilation is running.
        /// </summary>
        private object lockCompiler = new object();

        public CustomizationExecutionService(IServiceFactory serviceFactory,
            ICustomizationParamsRepository customizationParamsRepository,
            ICompanyDataService companyDataService,
            ILoginService loginService,
            IApplicationInfo applicationInfo,
            IProductLineInfo productLineInfo,
            IDatabaseManager databaseManager,
            ILogger logger,
            CompilerHelper compilerHelper,
            [OptionalDependency] ICustomizationTypesProvider customizationTypesProvider)
        {
            this.serviceFactory = serviceFactory;

            this.customizationParamsRepository = customizationParamsRepository;
            this.companyDataService = companyDataService;
            this.loginService = loginService;
            this.databaseManager = databaseManager;
            this.applicationInfo = applicationInfo;
            this.productLineInfo = productLineInfo;
            this.logger = logger;

            this.compilerHelper = compilerHelper;
            this.customizationTypesProvider = customizationTypesProvider;

            // The cache holds per-user compiled state, so logging off drops it and the next user
            // rebuilds from fresh definitions.
            this.loginService.UserLoggedOff += LoginService_UserLoggedOff;
        }

        #region IDataOperationsService 
        /// <summary>
        /// Runs the same path as ExecuteOperation with the execute flag off; customization methods
        /// see IsExecute false, and ResultData ends up as a bool.
        /// </summary>
        public OperationResult CanExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            return ExecuteOperation(operationArgs, false);
        }

        public OperationResult ExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            return ExecuteOperation(operationArgs, true);
        }

        private CustomizationArgs GetArgs(ExecuteOperationArgs operationArgs, bool isExecutePhase)
        {
            //NXLPLACC-36106 Zabezpieczenie przed modyfikowaniem danych w kustomziacji
            if (operationArgs.Data is XDocument xDocument)
            {
                // Tworzymy głęboką kopię dokumentu 
                operationArgs.Data = new XDocument(xDocument);
            }

            // The login context is rebuilt on every call from the current database, product
            // information and current user, so customization code sees the live session.
            var currentDatabase = databaseManager.CurrentDatabase;
            var args = new CustomizationArgs(operationArgs)
            {
                LoginContext = new LoginContext()
                {
                    Company = companyData.Name,
                    Nip = companyData.Nip,
                    Version = applicationInfo.ProductVersion.ToString(),
                    UniqueName = currentDatabase.UniqueName,
                    DatabaseLocation = currentDatabase.Location,
                    DatabaseName = currentDatabase.DatabaseName,
                    ModuleCode = applicationInfo.ModuleCode,
                    ProductLine = productLineInfo.ProductLineName,
                    CurrentUser = loginService.CurrentUser.Login
                },
                IsDebugMode = IsDebugMode,
                IsExecute = isExecutePhase
            };
            return args;
        }

        private string GetRootXPath(string dataXPath)
        {
            // Only the first non-empty segment is used: for a path with segments A, B and C, the
            // result is JoinWithRoot(A); a path with no segments gives an empty string.
            var splitted = dataXPath.Split(new[] { XPathExtensions.Separator }, StringSplitOptions.RemoveEmptyEntries);

            if (splitted != null && splitted.Count() > 0)
            {
                return XPathExtensions.JoinWithRoot(splitted[0]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns null when no types provider was injected (it is an optional dependency) or when
        /// the root path is not supported. A cached entry is reused unless it is marked modified;
        /// otherwise a new entry replaces it, loads its definitions and operations synchronously,
        /// and starts compiling in the background. The caller already holds lockCompiler, so the
        /// task cannot compile until that lock is released. Until compilation finishes, the
        /// returned entry reports no valid compilation.
        /// </summary>
        private CompilationCacheData GetCustomizationData(string rootXPath)
        {
            if (customizationTypesProvider == null || !customizationTypesProvider.IsDataXPathSupported(rootXPath))
            {
                return null;
            }

            CompilationCacheData cd = null;

            if (CompilationCache.ContainsKey(rootXPath) && !CompilationCache[rootXPath].IsDefinitionModified)
            {
                cd = CompilationCache[rootXPath];
            }

            if (cd == null)
            {
                cd = serviceFactory.ConstructService(typeof(CompilationCacheData)) as CompilationCacheData;
                // The entry is stored before Initialize runs, so if Initialize throws, the entry
                // stays cached without a compilation until SetModify or logoff replaces it.
                CompilationCache[rootXPath] = cd;

                try
                {
                    cd.Initialize(rootXPath);

                    Task.Factory.StartNew(() =>
                    {
                        lock (lockCompiler)
                        {
                            cd.Compile(compilerHelper, CompanyData.Nip);
                            if (cd.Compilation?.HasErrors == true && ReportCompileAndRuntimeErrors)
                            {
                                logger.LogError($"Kompilacja obiektu biznesowego '{rootXPath}' zawiera błędy.{Environment.NewLine}{cd.Compilation.Error}");
                            }
                        }
                    });
                }
                catch (Exception exception)
                {
                    if (ReportCompileAndRuntimeErrors)
                    {
                        logger.LogError($"Błąd pobierania definicji kastomizacji dla '{rootXPath}'.{Environment.NewLine}{exception}");
                    }
                }
            }
            return cd;
        }

        /// <summary>
        /// A result marked false, returned before any customization runs, tells the caller the
        /// operation is not handled here; this covers an unsupported path and a compilation that is
        /// missing or not yet finished.
        /// </summary>
        private OperationResult ExecuteOperation(ExecuteOperationArgs args, bool isExecute)
        {
            #region Get Customization Data

            CompilationCacheData customizationData = null;

            lock (lockCompiler)
            {
                customizationData = GetCustomizationData(GetRootXPath(args.DataXPath));
                if ((customizationData == null) || (!customizationData.HasValidCompilation))
                {
                    return new OperationResult(args, false);
                }
            }

            #endregion

            OperationResult operationResult = new OperationResult(args, true)
            {
                IsCoreResult = false,
            };

            // The entry's instance and metadata wrapper are reused and reset by each Execute, so
            // calls on the same entry must not overlap.
            lock (customizationData)
            try
            {
                var result = customizationData.Execute(GetArgs(args, isExecute), ReportCompileAndRuntimeErrors);
                // In the execute phase, ResultData is chosen in this order: the message text of an
                // error-severity message, then false for a failed result, then a copy of the
                // wrapper's XML if UI metadata or data changed, otherwise only the instance's
                // change list is passed back.
                if (isExecute)
                {
                    operationResult.BreakOperationsSequence = result.BreakOperationsSequence;
                    operationResult.ResultValues = result.ResultValues;

                    if (result.OperationMessage != null)
                    {
                        operationResult.Messages.Add(result.OperationMessage);
                    }

                    //NXLPLACC-33195 Bład powodujący blokadę cofnięcia zmian w formularzu.
                    operationResult.Messages.AddRange(customizationData.metadataWrapper.ValidationMessages);

                    if (result.OperationMessage != null && result.OperationMessage.Severity == MessageSeverity.Error)
                    {
                        operationResult.ResultData = result.OperationMessage.Message;
                    }
                    else if (!result.OperationResult)
                    {
                        operationResult.ResultData = false;
                    }
                    //NXLPLACC-29718 Getter nie injektuje zmian wprowadzonych w metodzie grupowej Setter. Setter nie aktualizuje warości Getter.
                    else if (customizationData.metadataWrapper.IsUIMetadataChanged || customizationData.metadataWrapper.IsDataChanged)
                    {
                        operationResult.ResultData = new System.Xml.Linq.XDocument(customizationData.metadataWrapper.XmlData);
                        // Records which operation produced the changed document, together with the
                        // XML copy returned in ResultData.
                        operationResult["UIOperationTrigger"] = args.OperationName;
                    }
                    else
                    {
                        var changes = customizationData.Instance.Changes;
                        if (changes?.Count > 0)
                        {
                            operationResult.ChangedData = changes;
                        }
                    }
                }
                else
                {
                    // In the check phase only the bool answer from the customization is returned.
                    operationResult.ResultData = result.OperationResult;
                }
            }
            catch (Exception ex)
            {
                // A failure is reported as text in the execute phase and as a plain false in the
                // check phase, so a broken customization never answers a check with true.
                if (isExecute)
                {
                    operationResult.ResultData = ex.ToString() + "." + Environment.NewLine +
                        "Proszę sprawdzić definicje kustomizacji dla '" + args.DataXPath + "'.";
                }
                else
                {
                    operationResult.ResultData = false;
                }

                if (ReportCompileAndRuntimeErrors)
                {
                    logger.LogError(ex, $"Błąd uruchomienia operacji kastomizacji '{args.OperationName}' dla '{args.DataXPath}'.{Environment.NewLine}{ex}");
                }
            }
            return operationResult;
        }

        #endregion IDataOperationsService 

        #region OperationsService 
        /// <summary>
        /// Operations are built in Initialize, so they are listed even before compilation finishes.
        /// Only operations whose DataXPath equals the requested path exactly are returned, although
        /// the entry covers the whole root.
        /// </summary>
        public IList<DataOperation> GetOperations(string dataXPath)
        {
            CompilationCacheData customizationData = null;
            lock (lockCompiler)
            {
                customizationData = GetCustomizationData(GetRootXPath(dataXPath));
            }
            if (customizationData == null)
            {
                return new List<DataOperation>();
            }
            return customizationData.Operations.Where(x => dataXPath.Equals(x.DataXPath)).Cast<DataOperation>().ToList();
        }

        public DataOperation GetOperation(string dataXPath, string operationName)
        {
            return GetOperations(dataXPath).GetOperationByName(operationName);
        }
        #endregion OperationsService 

        #region UIMetadataService 
        /// <summary>
        /// A single path, built from the "Custom" segment.
        /// </summary>
        public static IList<string> DataXPaths => new[] { XPathExtensions.JoinWithRoot("Custom") };

        /// <summary>
        /// UI changes recorded by an earlier execute are applied to the incoming metadata first.
        /// The result is then stored as the wrapper's baseline and the change flags are cleared, so
        /// the same changes are not applied twice. Without a valid compilation the metadata passes
        /// through unchanged.
        /// </summary>
        public UIOperationResult GetUIMetadata(ExecuteUIOperationArgs args)
        {
            CompilationCacheData customizationData = null;

            lock (lockCompiler)
            {
                customizationData = GetCustomizationData(GetRootXPath(args.DataXPath));
            }

            var uiMetadata = args.UIMetadata;
            if (customizationData?.HasValidCompilation == true)
            {
                if (customizationData.metadataWrapper?.IsUIMetadataChanged == true)
                {
                    uiMetadata = customizationData.metadataWrapper.ApplyUIMetadataChanges(uiMetadata)?.ToString();
                }

                // copie metadanych operacji na obiekty wirtualne
                customizationData.metadataWrapper?.InitialXmlUiMetadata(uiMetadata);

                customizationData.metadataWrapper?.ClearChanges();
            }

            return new UIOperationResult(args, uiMetadata, null);
        }

        #endregion UIMetadataService

        /// <summary>
        /// The key must be in root-path form, as used by the cache; unknown keys are ignored.
        /// Marking an entry makes HasValidCompilation false at once and forces a rebuild on the
        /// next lookup.
        /// </summary>
        public void SetModify(string dataXPath)
        {
            if (CompilationCache.ContainsKey(dataXPath))
            {
                CompilationCache[dataXPath].IsDefinitionModified = true;
            }
        }

        #region Event Handling UserLoggedOff

        private void LoginService_UserLoggedOff(object sender, EventArgs e)
        {
            CompilationCache.Clear();
            companyData = null;
        }

        #endregion
    }

    /// <summary>
    /// Per-root cache entry holding the loaded definitions, the operations derived from them, the
    /// compiler result and one reused instance of the generated main class.
    /// </summary>
    internal class CompilationCacheData
    {
        private readonly ICustomizationDefinitionsRepository customizationDefinitionsRepository;

        public readonly DataAndUIMetadataWrapper metadataWrapper;


        /// <summary>
        /// Each operation carries the name of its compiled method as a tag made of this prefix
        /// followed by the name; Execute reads it back to find the method to invoke.
        /// </summary>
        private const string FuctionPrefixTag = "FuctionPrefixTag=\n";

        private string DataXPath { get; set; }
        public CompilerResult Compilation { get; internal set; }
        public bool IsDefinitionModified { get; set; }

        /// <summary>
        /// A modified definition invalidates the entry even though the old assembly is still
        /// present.
        /// </summary>
        public bool HasValidCompilation => (Compilation?.Assembly != null && !IsDefinitionModified);
        public ComplexTypeWrapper Instance { get; internal set; }

        private List<CustomizationDefinition> Definition { get; set; } = new List<CustomizationDefinition>();
        public List<UIDataOperationExt> Operations { get; internal set; } = new List<UIDataOperationExt>();


        public CompilationCacheData(
            ICustomizationDefinitionsRepository customizationDefinitionsRepository, DataAndUIMetadataWrapper metadataWrapper
            )
        {
            this.customizationDefinitionsRepository = customizationDefinitionsRepository;
            this.metadataWrapper = metadataWrapper;
        }

        public void Initialize(string dataXPath)
        {
            this.DataXPath = dataXPath;
            Definition = customizationDefinitionsRepository.GetCustomizationDefinitions(dataXPath, true).ToList();
            // Operations depend only on the definitions, so they are ready before compilation.
            LoadOperations();
        }

        /// <summary>
        /// Disabled definitions and disabled functions are skipped. A function of type "nowa"
        /// becomes a new operation named with its full method name and carries the display data.
        /// Any other type reuses an existing operation name with empty display name, icon and path,
        /// and is also tagged Override. Every operation loses the internal tags, gains the Custom
        /// tag, and gets the method-name tag.
        /// </summary>
        private void LoadOperations()
        {
            Operations.Clear();
            foreach (var customDefinition in Definition.Where(x => !x.Disabled))
            {
                foreach (var customFunction in customDefinition.Functions.Where(x => !x.Disabled))
                {
                    var operationMethodName = customFunction.GetFullName(customDefinition);
                    UIDataOperationExt oper;

                    if (customFunction.Type == "nowa")
                    {
                        oper = new UIDataOperationExt(customFunction.Operation.DataXPath, operationMethodName,
                            customFunction.Operation.DisplayName, customFunction.Operation.IconName,
                            customFunction.Operation.OperationPath, customFunction.Operation.Tags)
                        {
                            KeyGestureText = customFunction.Operation.KeyGestureText,
                            KeyGestureDisplayText = customFunction.Operation.KeyGestureDisplayText,
                            KeyGestureGroup = customFunction.Operation.KeyGestureGroup,
                            KeyGestureGroupOrder = customFunction.Operation.KeyGestureGroupOrder,
                            Description = customFunction.Operation.Description,
                            DisplayOrder = customFunction.Operation.DisplayOrder,
                            ExecutionPriority = customFunction.Operation.ExecutionPriority
                        };
                    }
                    else
                    {
                        oper = new UIDataOperationExt(customFunction.Operation.DataXPath,
                            customFunction.Operation.OperationName, string.Empty, string.Empty, string.Empty,
                            customFunction.Operation.Tags)
                        {
                            Description = customFunction.Operation.Description,
                            DisplayOrder = customFunction.Operation.DisplayOrder,
                            ExecutionPriority = customFunction.Operation.ExecutionPriority
                        };
                    }

                    oper.RemoveTags(OperationConst.InternalTags);
                    oper.AddTags("Custom");

                    if (customFunction.Type != "nowa")
                    {
                        oper.AddTags("Override");
                    }
                    SetOperationMethodeName(oper, operationMethodName);
                    Operations.Add(oper);
                }
            }
        }

        /// <summary>
        /// The flag stays true only if every definition with a non-empty DesignTargetId matches
        /// targetId; definitions without one do not affect it. For example, with one definition
        /// that has no id and one whose id differs from targetId, the flag is false. With no
        /// definitions nothing is compiled and an empty result is stored.
        /// </summary>
        public void Compile(CompilerHelper compiler, string targetId)
        {
            bool designOnTargetNipsValid = true;
            foreach (var definition in Definition)
            {
                if (!string.IsNullOrEmpty(definition.DesignTargetId))
                {
                    designOnTargetNipsValid &= CustomizationDefinition.AreNipsEqual(targetId, definition.DesignTargetId);
                }
            }

            Compilation = Definition?.Count > 0 ? compiler.Compile(this.DataXPath, Definition, designOnTargetNipsValid) : new CompilerResult { AssemblyPath = null };
        }

        /// <summary>
        /// HasTags stops once the predicate returns true, which happens at the first tag carrying
        /// the prefix; the rest of that tag is the method name. With no such tag the result is
        /// empty.
        /// </summary>
        private string GetOperationMethodeName(DataOperation oper)
        {
            var result = string.Empty;
            oper.HasTags(t =>
             {
                 if (t.StartsWith(FuctionPrefixTag))
                 {
                     result = t.Substring(FuctionPrefixTag.Length);
                 }
                 return !string.IsNullOrEmpty(result);
             });
            return result;
        }

        private void SetOperationMethodeName(DataOperation oper, string name)
        {
            oper.AddTags($"{FuctionPrefixTag}{name}");
        }



        /// <summary>
        /// Loads the operation's data into the wrapper and clears the previous changes before any
        /// customization method runs. The main class instance is created once with the wrapper;
        /// later calls bind it again through Create. Matching operations are run highest
        /// ExecutionPriority first. The loop stops when a method asks to break the sequence, or in
        /// the check phase once a method returns true; otherwise the last result is returned. For
        /// example, in a check with priorities 10 and 5, if 10 returns false and 5 returns true,
        /// the result comes from 5. With no matching operation the result is null.
        /// </summary>
        public CustomizationResult Execute(CustomizationArgs args, bool reportCompileAndRuntimeErrors = false)
        {
            metadataWrapper.InitialXmlData(args.OperationArgs.Data);
            metadataWrapper.ReportCompileAndRuntimeErrors = reportCompileAndRuntimeErrors;
            metadataWrapper.ClearChanges();

            var mainClassInfo = Compilation.Assembly.GetType(CustomizationClassesCreator.GetFullClassName(DataXPath));
            if (mainClassInfo == null)
            {
                throw new Exception($"Klasa '{CustomizationClassesCreator.GetFullClassName(DataXPath)}' nie istnieje.");
            }

            if (Instance == null)
            {
                Instance = Activator.CreateInstance(mainClassInfo, metadataWrapper) as ComplexTypeWrapper;
                if (Instance == null)
                {
                    throw new Exception("Błąd tworzenia podstawowego obiektu kustomizacji.");
                }
            }
            else
            {
                Instance.Create(metadataWrapper, null, DataXPath);
            }

            // An ExecutionPriority parameter, when present, limits the run to operations with
            // exactly that priority.
            var executionPriority = args.OperationArgs.GetParam<int?>("ExecutionPriority");

            var operations =
                Operations.Where(x => args.OperationArgs.DataXPath.Equals(x.DataXPath) && x.OperationName.Equals(args.OperationArgs.OperationName) && (!executionPriority.HasValue || x.ExecutionPriority.Equals(executionPriority.Value))).OrderByDescending(x => x.ExecutionPriority);
            CustomizationResult result = null;

            foreach (var oper in operations)
            {
                var name = GetOperationMethodeName(oper);


                // Type.GetMethod(string) searches public methods only. The error below names the
                // operation, not the method name taken from the tag.
                var method = mainClassInfo.GetMethod(name);
                if (method == null)
                {
                    throw new Exception($"Metoda '{args.OperationArgs.OperationName}' nie istnieje.");
                }

                // An exception thrown inside the method reaches ExecuteOperation wrapped in a
                // TargetInvocationException, and the text written to ResultData is built from that
                // wrapper.
                result = method.Invoke(Instance, new object[] { args }) as CustomizationResult;
                if (result == null)
                {
                    throw new Exception($"Błąd wykonania operacji '{args.OperationArgs.OperationName}'.");
                }

                if (result.BreakOperationsSequence)
                {
                    break;
                }

                if (!args.IsExecute && result.OperationResult)
                {
                    break;
                }
            }

            return result;
        }
    }
}
