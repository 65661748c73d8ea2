using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Application
{
	/// <summary>
	/// Ładowarka modułów. Ładuje zestawy modułów wskazane na liście modułów do załadowania, tworzy
	/// ich obiekty (klasy implementujące <see cref="IModule"/>) i prowadzi cykl życia ich
	/// kontrolerów: inicjalizacja, odczyt/zapis konfiguracji, start, stop, deinicjalizacja,
	/// instalacja, aktualizacja i deinstalacja.
	/// </summary>
	/// <remarks>
	/// Lista modułów do załadowania, załadowane moduły i procedury obsługi zdarzeń są przechowywane
	/// osobno dla każdej sesji <see cref="FCommonServer.CurrentSession"/>.
	/// </remarks>
	public static class FModules
	{
		/// <summary>
		/// Klucz konfiguracji modułów (ModulesConfiguration: Guid modułu -> konfiguracja) w kontekście Global.
		/// </summary>
		private const string MODULES_CONFIGURATION_KEY = "FModules.ModulesConfiguration";

		#region Session data

		/// <summary>
		/// One loaded module: its instance, the load definition it came from and its runtime info.
		/// </summary>
		private class CLoadedModule
		{
			public IModule Module;
			public IModuleToLoad LoadDefinition;
			public ModuleRuntimeInfo RuntimeInfo;
		}

		private class CSessionData
		{
			public List<IModuleToLoad> ModulesToLoad = new List<IModuleToLoad>();
			public List<CLoadedModule> Modules = new List<CLoadedModule>();
			public bool ModulesStarted = false;

			public ModulesListToLoadCompletingEventHandler ModulesListToLoadCompletingHandlers = null;
			public EnabledModulesCodesEventHandler EnabledModulesCodesHandlers = null;
			public EventHandler<CancelExternalModuleEventArgs> CancelModuleHandlers = null;
			public EventHandler<ModuleUpgradeParamsEventArgs> UpgradeModulesEndHandlers = null;
		}

		private static CSessionData SessionData
		{
			get
			{
				string key = typeof(FModules).FullName;
				CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
				if (data == null)
				{
					data = new CSessionData();
					FCommonServer.CurrentSession[key] = data;
				}
				return data;
			}
		}

		#endregion

		#region Events and delegates

		/// <summary>
		/// Zdarzenie wywoływane przy przygotowaniu listy modułów do załadowania. Lista zwrócona przez
		/// procedurę obsługi zastępuje listę z konfiguracji (przy kilku procedurach obowiązuje lista ostatniej).
		/// </summary>
		public static event ModulesListToLoadCompletingEventHandler ModulesListToLoadCompleting
		{
			add
			{
				CSessionData data = SessionData;
				lock (data)
					data.ModulesListToLoadCompletingHandlers += value;
			}
			remove
			{
				CSessionData data = SessionData;
				lock (data)
					data.ModulesListToLoadCompletingHandlers -= value;
			}
		}

		/// <summary>
		/// Zdarzenie pobierające kody modułów włączonych w bazie danych. Moduł, którego kod nie jest
		/// na liście włączonych, nie jest uruchamiany.
		/// </summary>
		public static event EnabledModulesCodesEventHandler EnabledModulesCodes
		{
			add
			{
				CSessionData data = SessionData;
				lock (data)
					data.EnabledModulesCodesHandlers += value;
			}
			remove
			{
				CSessionData data = SessionData;
				lock (data)
					data.EnabledModulesCodesHandlers -= value;
			}
		}

		/// <summary>
		/// Zdarzenie pozwalające anulować załadowanie modułów zewnętrznych spoza zaufanego źródła.
		/// </summary>
		public static event EventHandler<CancelExternalModuleEventArgs> CancelModule
		{
			add
			{
				CSessionData data = SessionData;
				lock (data)
					data.CancelModuleHandlers += value;
			}
			remove
			{
				CSessionData data = SessionData;
				lock (data)
					data.CancelModuleHandlers -= value;
			}
		}

		/// <summary>
		/// Zdarzenie wywoływane po zakończeniu aktualizacji modułów, raz dla parametrów każdego
		/// aktualizowanego modułu danych.
		/// </summary>
		public static event EventHandler<ModuleUpgradeParamsEventArgs> UpgradeModulesEnd
		{
			add
			{
				CSessionData data = SessionData;
				lock (data)
					data.UpgradeModulesEndHandlers += value;
			}
			remove
			{
				CSessionData data = SessionData;
				lock (data)
					data.UpgradeModulesEndHandlers -= value;
			}
		}

		/// <summary>
		/// Weryfikacja stanu systemu wywoływana po zatrzymaniu modułów (np. kontrola otwartych połączeń).
		/// </summary>
		public static Func<IResult> VerifySystemStateDelegate { get; set; }

		/// <summary>
		/// Wymusza wywołanie konstruktora statycznego klasy.
		/// </summary>
		public static void StaticConstruct()
		{
		}

		#endregion

		#region Modules to load list

		/// <summary>
		/// Zwraca listę podstawowych modułów CMN (w wersji rdzenia).
		/// </summary>
		public static IResult GetCoreCMNModulesToLoad(out IList<IModuleToLoad> modulesToLoad)
		{
			CResult result = new CResult(Resource.FModules_GetCoreCritical);
			modulesToLoad = new List<IModuleToLoad>();
			try
			{
				string tail = ", Version = " + EVRIVIKUtility.GetCoreVersion() + ", Culture = neutral, PublicKeyToken = 94f0c0fc2739de1f";
				modulesToLoad.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.DAL" + tail), true));
				modulesToLoad.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Login" + tail), true));
				modulesToLoad.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Users" + tail), true));
				modulesToLoad.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Hierarchy" + tail), true));
				modulesToLoad.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Options" + tail), true));
				modulesToLoad.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Conflicts" + tail), true));
				modulesToLoad.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Company" + tail), true));
				modulesToLoad.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Subjects" + tail), false));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Dołącza moduły z konfiguracji do listy jako moduły zewnętrzne. Moduł o tej samej nazwie
		/// zestawu już obecny na liście jest zastępowany (późniejszy zakres konfiguracji wygrywa).
		/// </summary>
		public static void MergeModulesListsAsExternal(ref List<IModuleToLoad> target, ICollection<IModuleToLoad> modules)
		{
			if (target == null)
				target = new List<IModuleToLoad>();
			if (modules == null)
				return;

			foreach (IModuleToLoad module in modules)
			{
				if (module == null)
					continue;

				IModuleToLoad external = module.AssemblyName == null
					? module
					: new CModuleToLoad(module.AssemblyName, module.Required, true);

				int index = target.FindIndex(m => _SameModuleToLoad(m, module));
				if (index >= 0)
					target[index] = external;
				else
					target.Add(external);
			}
		}

		/// <summary>
		/// Przygotowuje listę modułów do załadowania. Gdy ktoś obsługuje zdarzenie
		/// <see cref="ModulesListToLoadCompleting"/>, lista pochodzi z procedury obsługi; w przeciwnym
		/// razie z konfiguracji, a przy pustej konfiguracji używana jest wbudowana lista modułów CMN.
		/// </summary>
		public static IResult PrepareModulesToLoad(IModuleToLoad[] configModules)
		{
			CResult result = new CResult(Resource.FModules_AddModuleToLoad);
			try
			{
				CSessionData data = SessionData;
				List<IModuleToLoad> list = new List<IModuleToLoad>();

				ModulesListToLoadCompletingEventHandler handlers;
				lock (data)
					handlers = data.ModulesListToLoadCompletingHandlers;

				if (handlers != null)
				{
					IEnumerable<IModuleToLoad> fromHandlers;
					handlers(out fromHandlers);
					if (fromHandlers != null)
						list.AddRange(fromHandlers.Where(m => m != null));
				}
				else if (configModules != null && configModules.Length > 0)
				{
					list.AddRange(configModules.Where(m => m != null));
				}
				else
				{
					IList<IModuleToLoad> core;
					result.CheckAndVerify(GetCoreCMNModulesToLoad(out core));
					list.AddRange(core);
					result.Add(new FModulesStartedWithBuiltInConfigurationWarning());
				}

				lock (data)
				{
					data.ModulesToLoad.Clear();
					foreach (IModuleToLoad module in list)
					{
						// Later duplicates of the same assembly are dropped.
						if (!data.ModulesToLoad.Any(m => _SameModuleToLoad(m, module)))
							data.ModulesToLoad.Add(module);
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Dodaje moduł do listy modułów do załadowania. Moduł już obecny na liście jest błędem.
		/// </summary>
		public static IResult AddModuleToLoadOnList(IModuleToLoad moduleToLoad)
		{
			CResult result = EVRIVIKParamsValidator.Validate(Resource.FModules_AddModuleToLoad,
				new CParamValidator("moduleToLoad", moduleToLoad, null));
			if (result.Error)
				return result;

			try
			{
				CSessionData data = SessionData;
				lock (data)
				{
					if (data.ModulesToLoad.Any(m => _SameModuleToLoad(m, moduleToLoad)))
						result.Add(new FModulesAlreadyOnListException(_ModuleToLoadName(moduleToLoad)));
					else
						data.ModulesToLoad.Add(moduleToLoad);
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Sprawdza, czy moduł jest na liście modułów do załadowania.
		/// </summary>
		public static IResult IsModuleToLoadOnList(IModuleToLoad moduleToLoad, out bool onList)
		{
			CResult result = new CResult(Resource.FModules_IsModuleOnLoadList);
			onList = false;
			try
			{
				CSessionData data = SessionData;
				lock (data)
					onList = moduleToLoad != null && data.ModulesToLoad.Any(m => _SameModuleToLoad(m, moduleToLoad));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Sprawdza, czy zestaw o podanej nazwie jest na liście modułów do załadowania.
		/// </summary>
		public static IResult IsModuleToLoadOnList(AssemblyName assemblyName, out bool onList)
		{
			CResult result = new CResult(Resource.FModules_IsModuleOnLoadList);
			onList = false;
			try
			{
				CSessionData data = SessionData;
				lock (data)
					onList = assemblyName != null && data.ModulesToLoad.Any(m => m.AssemblyName != null && _SameAssembly(m.AssemblyName, assemblyName));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		#endregion

		#region Loading and unloading

		/// <summary>
		/// Ładuje i inicjalizuje wszystkie moduły z listy modułów do załadowania.
		/// </summary>
		public static IResult Load()
		{
			CSessionData data = SessionData;
			IModuleToLoad[] toLoad;
			lock (data)
				toLoad = data.ModulesToLoad.ToArray();
			return _Load(toLoad);
		}

		/// <summary>
		/// Dołącza moduły do listy i ładuje je (wraz z inicjalizacją; gdy moduły są uruchomione - także startuje).
		/// </summary>
		public static IResult Load(IModuleToLoad[] modulesToLoad)
		{
			CResult result = EVRIVIKParamsValidator.Validate(Resource.LoadModules,
				new CParamValidator("modulesToLoad", modulesToLoad, null));
			if (result.Error)
				return result;

			CSessionData data = SessionData;
			lock (data)
			{
				foreach (IModuleToLoad module in modulesToLoad)
				{
					if (module != null && !data.ModulesToLoad.Any(m => _SameModuleToLoad(m, module)))
						data.ModulesToLoad.Add(module);
				}
			}
			result.Check(_Load(modulesToLoad));
			return result;
		}

		private static IResult _Load(IEnumerable<IModuleToLoad> modulesToLoad)
		{
			CResult result = new CResult(Resource.FModules_LoadModules);
			CSessionData data = SessionData;
			try
			{
				List<IModuleToLoad> candidates = new List<IModuleToLoad>();
				foreach (IModuleToLoad moduleToLoad in modulesToLoad)
				{
					// The marker entries (e.g. SuppressLoadingCommonDataModule) carry no assembly.
					if (moduleToLoad == null || moduleToLoad.AssemblyName == null)
						continue;
					bool loaded;
					lock (data)
						loaded = data.Modules.Any(m => m.LoadDefinition.AssemblyName != null && _SameAssembly(m.LoadDefinition.AssemblyName, moduleToLoad.AssemblyName));
					if (!loaded)
						candidates.Add(moduleToLoad);
				}

				// The others are created first: the modules manager (Lorvomex.Modules.ModulesManager), which answers the question about
				// the external modules, subscribes to CancelModule as it is created.
				List<IModuleToLoad> external = candidates.Where(m => m.External && !_IsTrustedAssemblyName(m.AssemblyName)).ToList();
				List<CLoadedModule> created = new List<CLoadedModule>();
				foreach (IModuleToLoad moduleToLoad in candidates.Where(m => !external.Contains(m)))
					created.AddRange(_LoadModuleAssembly(moduleToLoad, result));
				foreach (IModuleToLoad moduleToLoad in _AskForExternalModules(external, result))
					created.AddRange(_LoadModuleAssembly(moduleToLoad, result));

				// Modules are prepared in the dependency order of all modules of the session.
				List<CLoadedModule> all;
				lock (data)
				{
					data.Modules.AddRange(created);
					all = data.Modules.ToList();
				}

				List<CLoadedModule> ordered;
				if (!_OrderByDependency(all, result, out ordered))
				{
					foreach (CLoadedModule module in created)
						_ReleaseModule(module, result);
					return result;
				}
				lock (data)
				{
					data.Modules.Clear();
					data.Modules.AddRange(ordered);
				}

				bool started;
				lock (data)
					started = data.ModulesStarted;

				foreach (CLoadedModule module in ordered.Where(m => created.Contains(m)))
				{
					if (!_InitializeModule(module, result))
						continue;
					if (started)
						_StartModule(module, null, result);
				}

				// A required module that failed fails the load: the modules it loaded are unloaded again,
				// so that none stays loaded after a failed EnterInstance.
				if (result.Error)
					result.Check(_Unload(_ModulesSnapshot().Where(m => created.Contains(m)).ToList()));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Modules from outside the trusted source may be cancelled by the CancelModule handlers.
		/// </summary>
		private static List<IModuleToLoad> _AskForExternalModules(List<IModuleToLoad> notSigned, CResult result)
		{
			if (notSigned.Count == 0)
				return notSigned;

			EventHandler<CancelExternalModuleEventArgs> handlers;
			CSessionData data = SessionData;
			lock (data)
				handlers = data.CancelModuleHandlers;
			if (handlers == null)
				return notSigned;

			CancelExternalModuleEventArgs args = new CancelExternalModuleEventArgs(notSigned);
			handlers(null, args);

			List<IModuleToLoad> cancelled = args.ModList.Where(p => args.Cancel || p.Second).Select(p => p.First).ToList();
			foreach (IModuleToLoad module in cancelled)
			{
				result.Add(new FModulesWarning(Resource.CannotLoadCancelledException, _ModuleToLoadName(module)));
				CModuleToLoad record = module as CModuleToLoad;
				if (record != null)
					record.WarningList.Add(EVRIVIKUtility.FormatString(Resource.CannotLoadCancelledException, _ModuleToLoadName(module)));
			}
			return notSigned.Where(m => !cancelled.Contains(m)).ToList();
		}

		/// <summary>
		/// Loads the assembly and creates every public, non-abstract IModule class that has a
		/// parameterless constructor, then runs InternalPrepare.
		/// </summary>
		private static List<CLoadedModule> _LoadModuleAssembly(IModuleToLoad moduleToLoad, CResult result)
		{
			List<CLoadedModule> created = new List<CLoadedModule>();
			CModuleToLoad record = moduleToLoad as CModuleToLoad;
			CResult loadResult = CResult.New(Resource.FModules_LoadingAssembly, _ModuleToLoadName(moduleToLoad));

			Assembly assembly = _LoadAssembly(moduleToLoad.AssemblyName);
			if (assembly == null)
			{
				if (moduleToLoad.Required)
				{
					FModulesRequiredModuleNotFoundException ex = new FModulesRequiredModuleNotFoundException(moduleToLoad);
					loadResult.Add(ex);
					if (record != null)
						record.ErrorList.Add(ex.Message);
				}
				else
				{
					FModulesOptionalModuleNotFoundWarning warning = new FModulesOptionalModuleNotFoundWarning(moduleToLoad);
					loadResult.Add(warning);
					if (record != null)
						record.WarningList.Add(warning.Message);
				}
				if (record != null)
					record.Result = loadResult;
				result.Add(loadResult);
				return created;
			}

			if (record != null)
				record.Loaded = true;

			Type[] types;
			try
			{
				types = assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				types = ex.Types.Where(t => t != null).ToArray();
				loadResult.Add(new FModulesWarning(ex.Message));
			}

			foreach (Type type in types)
			{
				if (!type.IsClass || type.IsAbstract || !type.IsPublic || !typeof(IModule).IsAssignableFrom(type)
					|| type.GetConstructor(Type.EmptyTypes) == null)
					continue;

				CResult moduleResult = CResult.New(Resource.FModules_InternalPrepare, type.FullName);
				IModule module = null;
				try
				{
					module = (IModule)Activator.CreateInstance(type);

					IModule existing;
					CResult.Verify(GetModule(new Guid(module.Guid), out existing));
					if (existing != null)
					{
						moduleResult.Add(new FModulesAlreadyLoadedException(module));
					}
					else
					{
						ModuleRuntimeInfo info = new ModuleRuntimeInfo(moduleToLoad, module);
						IResult prepare = module.InternalPrepare();
						if (prepare.Error)
						{
							moduleResult.Add(new FModulesInternalPrepareException(new ModuleActionResultInfo(info, prepare)));
						}
						else
						{
							moduleResult.Check(prepare);
							created.Add(new CLoadedModule { Module = module, LoadDefinition = moduleToLoad, RuntimeInfo = info });
						}
					}
				}
				catch (Exception ex)
				{
					moduleResult.Add(ex);
				}

				if (record != null)
				{
					record.LoadedModules[type] = new Tuple<IModule, CResult>(module, moduleResult);
					if (moduleResult.Error)
						record.ErrorList.AddRange(moduleResult.Exceptions.Select(e => e.Message));
				}
				loadResult.Check(moduleResult);
			}

			if (record != null)
				record.Result = loadResult;
			// A failure of an optional module does not fail the whole load.
			if (loadResult.Error && !moduleToLoad.Required)
			{
				result.Add(new FModulesWarning(Resource.CannotLoadOptionalModule, _ModuleToLoadName(moduleToLoad)));
				FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Modules.Load", EVRIVIKUtility.FormatString(Resource.CannotLoadOptionalModule, _ModuleToLoadName(moduleToLoad)), loadResult);
			}
			else
			{
				result.Check(loadResult);
			}
			return created;
		}

		/// <summary>
		/// The full name is tried first. Built assemblies may not carry the version or public key
		/// given on the load list, so the code base and then the plain name are tried next.
		/// </summary>
		private static Assembly _LoadAssembly(AssemblyName assemblyName)
		{
			try
			{
				return Assembly.Load(assemblyName);
			}
			catch (Exception ex) when (ex is FileNotFoundException || ex is FileLoadException || ex is BadImageFormatException)
			{
			}

			if (!string.IsNullOrEmpty(assemblyName.CodeBase))
			{
				try
				{
					string path = assemblyName.CodeBase;
					if (!Path.IsPathRooted(path) && !path.Contains("://"))
						path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
					return Assembly.LoadFrom(path);
				}
				catch (Exception ex) when (ex is FileNotFoundException || ex is FileLoadException || ex is BadImageFormatException || ex is ArgumentException)
				{
				}
			}

			try
			{
				return Assembly.Load(new AssemblyName(assemblyName.Name));
			}
			catch (Exception ex) when (ex is FileNotFoundException || ex is FileLoadException || ex is BadImageFormatException)
			{
			}
			return null;
		}

		/// <summary>
		/// Sorts the modules so that every module comes after the modules it depends on. Missing
		/// required dependencies and dependency loops are errors.
		/// </summary>
		private static bool _OrderByDependency(List<CLoadedModule> modules, CResult result, out List<CLoadedModule> ordered)
		{
			ordered = new List<CLoadedModule>();

			Dictionary<Guid, CLoadedModule> byGuid = new Dictionary<Guid, CLoadedModule>();
			foreach (CLoadedModule module in modules)
				byGuid[new Guid(module.Module.Guid)] = module;

			Dictionary<IModule, ICollection<ModuleDependency>> missing = new Dictionary<IModule, ICollection<ModuleDependency>>();
			// module -> modules which must be handled before it
			Dictionary<CLoadedModule, List<CLoadedModule>> before = modules.ToDictionary(m => m, m => new List<CLoadedModule>());
			foreach (CLoadedModule module in modules)
			{
				IDependableModule dependable = module.Module as IDependableModule;
				if (dependable == null || dependable.DependsOn == null)
					continue;
				foreach (ModuleDependency dependency in dependable.DependsOn)
				{
					CLoadedModule other;
					if (!byGuid.TryGetValue(dependency.ModuleDependent, out other))
					{
						if (dependency.Presence != ModuleDependencyPresence.Optional)
						{
							ICollection<ModuleDependency> list;
							if (!missing.TryGetValue(module.Module, out list))
								missing[module.Module] = list = new List<ModuleDependency>();
							list.Add(dependency);
						}
						continue;
					}
					if (other == module)
						continue;
					if (dependency.Order == ModuleDependencyOrder.After)
						before[other].Add(module);
					else if (dependency.Order == ModuleDependencyOrder.Before)
						before[module].Add(other);
				}
			}

			if (missing.Count > 0)
			{
				result.Add(new FModulesDependencyMissingException(missing));
				return false;
			}

			// Stable topological sort: the load order decides among independent modules.
			List<CLoadedModule> sorted = new List<CLoadedModule>();
			List<CLoadedModule> remaining = modules.ToList();
			while (remaining.Count > 0)
			{
				CLoadedModule next = remaining.FirstOrDefault(m => before[m].All(b => sorted.Contains(b)));
				if (next == null)
				{
					result.Add(new FModulesCircularReferenceException(remaining.Select(m => m.Module).ToList()));
					return false;
				}
				sorted.Add(next);
				remaining.Remove(next);
			}
			ordered = sorted;
			return true;
		}

		private static bool _InitializeModule(CLoadedModule module, CResult result)
		{
			IResult init;
			try
			{
				init = module.Module.Controller.Initialize();
			}
			catch (Exception ex)
			{
				init = new CResult(Resource.FModules_LoadModules, ex);
			}

			if (init.Error)
			{
				ModuleActionResultInfo info = new ModuleActionResultInfo(module.RuntimeInfo, init);
				if (module.LoadDefinition.Required)
					result.Add(new FModulesInitializeException(info));
				else
					result.Add(new FModulesActionWarning(Resource.EX_FMOD_INITIALIZE, info));
				_ReleaseModule(module, result);
				return false;
			}
			result.Check(init);
			return true;
		}

		/// <summary>
		/// Removes the module from the session list and undoes its InternalPrepare.
		/// </summary>
		private static void _ReleaseModule(CLoadedModule module, CResult result)
		{
			CSessionData data = SessionData;
			lock (data)
				data.Modules.Remove(module);
			try
			{
				IResult unprepare = module.Module.InternalUnprepare();
				if (unprepare.Error)
					result.Add(new FModulesInternalUnprepareException(new ModuleActionResultInfo(module.RuntimeInfo, unprepare)));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
		}

		/// <summary>
		/// Deinicjalizuje i zwalnia wszystkie załadowane moduły (w kolejności odwrotnej do zależności).
		/// </summary>
		public static IResult Unload()
		{
			CSessionData data = SessionData;
			List<CLoadedModule> modules;
			lock (data)
				modules = data.Modules.ToList();
			CResult result = _Unload(modules);
			lock (data)
			{
				data.ModulesToLoad.Clear();
				data.ModulesStarted = false;
			}
			return result;
		}

		/// <summary>
		/// Zatrzymuje (gdy uruchomione), deinicjalizuje i zwalnia moduły o podanych identyfikatorach.
		/// </summary>
		public static IResult Unload(Guid[] moduleGuids)
		{
			CResult result = EVRIVIKParamsValidator.Validate(Resource.UnloadModules,
				new CParamValidator("moduleGuids", moduleGuids, null));
			if (result.Error)
				return result;

			CSessionData data = SessionData;
			List<CLoadedModule> modules;
			lock (data)
				modules = data.Modules.Where(m => moduleGuids.Contains(new Guid(m.Module.Guid))).ToList();
			result.Check(_Unload(modules));
			lock (data)
				data.ModulesToLoad.RemoveAll(l => l.AssemblyName != null && modules.Any(m => m.LoadDefinition.AssemblyName != null
					&& _SameAssembly(m.LoadDefinition.AssemblyName, l.AssemblyName)) && !data.Modules.Any(m => m.LoadDefinition == l));
			return result;
		}

		private static CResult _Unload(List<CLoadedModule> modules)
		{
			CResult result = new CResult(Resource.UnloadModules);
			try
			{
				for (int i = modules.Count - 1; i >= 0; i--)
				{
					CLoadedModule module = modules[i];
					if (module.Module.Controller.State == ModuleState.Started)
						_StopModule(module, result);

					IResult deinit;
					try
					{
						deinit = module.Module.Controller.Deinitialize();
					}
					catch (Exception ex)
					{
						deinit = new CResult(Resource.UnloadModules, ex);
					}
					if (deinit.Error)
						result.Add(new FModulesDeinitializeException(new ModuleActionResultInfo(module.RuntimeInfo, deinit)));
					else
						result.Check(deinit);

					_ReleaseModule(module, result);
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		#endregion

		#region Start / stop / configuration

		/// <summary>
		/// Wczytuje konfigurację modułów i uruchamia moduły (w kolejności zależności).
		/// </summary>
		public static IResult StartModules()
		{
			CResult result = new CResult(Resource.FModules_StartModules);
			try
			{
				CSessionData data = SessionData;
				List<CLoadedModule> modules;
				lock (data)
					modules = data.Modules.ToList();

				ModulesConfiguration configuration = _ReadModulesConfiguration(result);
				HashSet<string> enabledCodes = _GetEnabledModulesCodes();

				foreach (CLoadedModule module in modules)
				{
					IModuleCodeHolder codeHolder = module.Module as IModuleCodeHolder;
					if (enabledCodes != null && codeHolder != null && !enabledCodes.Contains(codeHolder.ModuleCode))
					{
						FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "Modules.Start",
							EVRIVIKUtility.FormatString("Moduł '{0}' (kod {1}) nie jest włączony w bazie danych i nie zostanie uruchomiony", module.Module.Name, codeHolder.ModuleCode));
						continue;
					}

					object moduleConfig = null;
					if (configuration != null)
						configuration.TryGetValue(module.Module.Guid, out moduleConfig);
					_StartModule(module, moduleConfig, result);
				}

				lock (data)
					data.ModulesStarted = true;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private static void _StartModule(CLoadedModule module, object configuration, CResult result)
		{
			IResult start;
			try
			{
				CResult moduleResult = CResult.New(Resource.FModules_LoadConfiguration, module.Module.Name);
				moduleResult.Check(module.Module.Controller.LoadConfiguration(configuration));
				if (moduleResult.Success)
					moduleResult.Check(module.Module.Controller.Start());
				start = moduleResult;
			}
			catch (Exception ex)
			{
				start = new CResult(Resource.FModules_StartModules, ex);
			}

			if (start.Error)
			{
				ModuleActionResultInfo info = new ModuleActionResultInfo(module.RuntimeInfo, start);
				if (module.LoadDefinition.Required)
					result.Add(new FModulesStartException(info));
				else
					result.Add(new FModulesActionWarning(Resource.EX_FMOD_START, info));
			}
			else
			{
				result.Check(start);
			}
		}

		/// <summary>
		/// Zapisuje konfigurację modułów i zatrzymuje uruchomione moduły (w kolejności odwrotnej).
		/// </summary>
		public static IResult StopModules()
		{
			CResult result = new CResult(Resource.FModules_StopModules);
			try
			{
				result.Check(SaveModulesConfig());

				CSessionData data = SessionData;
				List<CLoadedModule> modules;
				lock (data)
					modules = data.Modules.ToList();

				for (int i = modules.Count - 1; i >= 0; i--)
				{
					if (modules[i].Module.Controller.State == ModuleState.Started)
						_StopModule(modules[i], result);
				}

				lock (data)
					data.ModulesStarted = false;

				Func<IResult> verify = VerifySystemStateDelegate;
				if (verify != null)
					result.Check(verify());
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Zatrzymuje uruchomione moduły o podanych identyfikatorach (w kolejności odwrotnej do zależności).
		/// </summary>
		public static IResult StopModules(Guid[] moduleGuids)
		{
			CResult result = EVRIVIKParamsValidator.Validate(Resource.FModules_StopModules,
				new CParamValidator("moduleGuids", moduleGuids, null));
			if (result.Error)
				return result;

			try
			{
				List<CLoadedModule> modules = _ModulesSnapshot();
				for (int i = modules.Count - 1; i >= 0; i--)
				{
					if (moduleGuids.Contains(new Guid(modules[i].Module.Guid)) && modules[i].Module.Controller.State == ModuleState.Started)
						_StopModule(modules[i], result);
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private static void _StopModule(CLoadedModule module, CResult result)
		{
			IResult stop;
			try
			{
				stop = module.Module.Controller.Stop();
			}
			catch (Exception ex)
			{
				stop = new CResult(Resource.FModules_StopModules, ex);
			}
			if (stop.Error)
				result.Add(new FModulesStopException(new ModuleActionResultInfo(module.RuntimeInfo, stop)));
			else
				result.Check(stop);
		}

		/// <summary>
		/// Porządkuje moduły po błędzie otwierania firmy: zatrzymuje moduły pozostawione w stanie
		/// uruchomionym. Błędy są zbierane w rezultacie, bez przerywania.
		/// </summary>
		public static IResult CleanModulesAfterError()
		{
			CResult result = new CResult(Resource.FModules_StopModules);
			try
			{
				CSessionData data = SessionData;
				List<CLoadedModule> modules;
				lock (data)
					modules = data.Modules.ToList();

				for (int i = modules.Count - 1; i >= 0; i--)
				{
					if (modules[i].Module.Controller.State == ModuleState.Started)
						_StopModule(modules[i], result);
				}
				lock (data)
					data.ModulesStarted = false;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Pobiera konfigurację wszystkich modułów i zapisuje ją w kontekście Global (klucz: Guid modułu).
		/// </summary>
		public static IResult SaveModulesConfig()
		{
			CResult result = new CResult(Resource.FModules_SaveConfiguration);
			try
			{
				CSessionData data = SessionData;
				List<CLoadedModule> modules;
				lock (data)
					modules = data.Modules.ToList();
				if (modules.Count == 0)
					return result;

				ModulesConfiguration configuration = _ReadModulesConfiguration(result) ?? new ModulesConfiguration();
				foreach (CLoadedModule module in modules)
				{
					object moduleConfig;
					IResult save = module.Module.Controller.SaveConfiguration(out moduleConfig);
					result.Check(save);
					if (save.Success)
						configuration[module.Module.Guid] = moduleConfig;
				}
				result.Check(FContext.SetValue(MODULES_CONFIGURATION_KEY, configuration, ConfigEntryScope.Global.ToString()));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private static ModulesConfiguration _ReadModulesConfiguration(CResult result)
		{
			try
			{
				bool exists;
				IResult r = FContext.ValueExists(MODULES_CONFIGURATION_KEY, ConfigEntryScope.Global.ToString(), out exists);
				if (r.Error || !exists)
					return null;
				object value;
				r = FContext.GetValue(MODULES_CONFIGURATION_KEY, ConfigEntryScope.Global.ToString(), out value);
				if (r.Error)
					return null;
				return value as ModulesConfiguration;
			}
			catch (Exception ex)
			{
				FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Modules.Configuration", ex.Message, ex);
				return null;
			}
		}

		/// <summary>
		/// Null when nobody supplies the codes (then every module is started).
		/// </summary>
		private static HashSet<string> _GetEnabledModulesCodes()
		{
			EnabledModulesCodesEventHandler handlers;
			CSessionData data = SessionData;
			lock (data)
				handlers = data.EnabledModulesCodesHandlers;
			if (handlers == null)
				return null;

			HashSet<string> codes = new HashSet<string>();
			foreach (EnabledModulesCodesEventHandler handler in handlers.GetInvocationList())
			{
				IEnumerable<string> modulesCodes;
				handler(out modulesCodes);
				if (modulesCodes != null)
					codes.UnionWith(modulesCodes);
			}
			return codes.Count > 0 ? codes : null;
		}

		#endregion

		#region Install / upgrade / uninstall

		/// <summary>
		/// Instaluje moduły; parametry są indeksowane kodem modułu danych (<see cref="IModuleCodeHolder.ModuleCode"/>).
		/// </summary>
		public static IResult InstallModules(IModulesInstallParams modulesInstallParams)
		{
			CResult result = EVRIVIKParamsValidator.Validate("Instalacja modułów",
				new CParamValidator("modulesInstallParams", modulesInstallParams, null));
			if (result.Error)
				return result;

			try
			{
				foreach (CLoadedModule module in _ModulesSnapshot())
				{
					IModuleInstallParams installParams;
					if (!_TryGetParams(modulesInstallParams, module.Module, out installParams))
						continue;
					using (new InstallModuleScope(installParams))
					{
						result.CheckAndVerify(module.Module.Controller.Install(installParams));
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Aktualizuje moduły; parametry są indeksowane kodem modułu danych. Po aktualizacji
		/// wywoływane jest zdarzenie <see cref="UpgradeModulesEnd"/>.
		/// </summary>
		public static IResult UpgradeModules(IModulesUpgradeParams modulesUpgradeParams)
		{
			CResult result = EVRIVIKParamsValidator.Validate("Aktualizacja modułów",
				new CParamValidator("modulesUpgradeParams", modulesUpgradeParams, null));
			if (result.Error)
				return result;

			try
			{
				foreach (CLoadedModule module in _ModulesSnapshot())
				{
					IModuleUpgradeParams upgradeParams;
					if (!_TryGetParams(modulesUpgradeParams, module.Module, out upgradeParams))
						continue;
					result.CheckAndVerify(module.Module.Controller.Upgrade(upgradeParams));
				}

				EventHandler<ModuleUpgradeParamsEventArgs> handlers;
				CSessionData data = SessionData;
				lock (data)
					handlers = data.UpgradeModulesEndHandlers;
				if (handlers != null)
				{
					foreach (IModuleUpgradeParams upgradeParams in modulesUpgradeParams.Values)
						handlers(null, new ModuleUpgradeParamsEventArgs { ModuleUpgradeParams = upgradeParams });
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Deinstaluje moduły (pierwszy krok), w kolejności odwrotnej do zależności.
		/// </summary>
		public static IResult UninstallModules(IModulesInstallParams modulesUninstallParams)
		{
			return _Uninstall(modulesUninstallParams, false);
		}

		/// <summary>
		/// Kończy deinstalację modułów (drugi krok).
		/// </summary>
		public static IResult FinishUninstallModules(IModulesInstallParams modulesUninstallParams)
		{
			return _Uninstall(modulesUninstallParams, true);
		}

		private static IResult _Uninstall(IModulesInstallParams modulesUninstallParams, bool finish)
		{
			CResult result = EVRIVIKParamsValidator.Validate(finish ? "Zakończenie deinstalacji modułów" : "Deinstalacja modułów",
				new CParamValidator("modulesUninstallParams", modulesUninstallParams, null));
			if (result.Error)
				return result;

			try
			{
				List<CLoadedModule> modules = _ModulesSnapshot();
				for (int i = modules.Count - 1; i >= 0; i--)
				{
					IModuleInstallParams uninstallParams;
					if (!_TryGetParams(modulesUninstallParams, modules[i].Module, out uninstallParams))
						continue;
					IModuleController2 controller = modules[i].Module.Controller as IModuleController2;
					if (controller == null)
						continue;
					result.CheckAndVerify(finish ? controller.FinishUninstall(uninstallParams) : controller.Uninstall(uninstallParams));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private static bool _TryGetParams<T>(IDictionary<string, T> parameters, IModule module, out T moduleParams)
		{
			moduleParams = default(T);
			IModuleCodeHolder codeHolder = module as IModuleCodeHolder;
			if (codeHolder == null || codeHolder.ModuleCode == null)
				return false;
			return parameters.TryGetValue(codeHolder.ModuleCode, out moduleParams) && moduleParams != null;
		}

		#endregion

		#region Queries

		/// <summary>
		/// Zwraca załadowany moduł o podanym identyfikatorze lub null, gdy go nie ma.
		/// </summary>
		public static IResult GetModule(Guid moduleGuid, out IModule module)
		{
			CResult result = new CResult(Resource.FModules_GetModule);
			module = null;
			try
			{
				CLoadedModule found = _ModulesSnapshot().FirstOrDefault(m => new Guid(m.Module.Guid) == moduleGuid);
				if (found != null)
					module = found.Module;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Zwraca załadowane moduły (w kolejności zależności).
		/// </summary>
		public static IResult GetModules(out IModule[] modules)
		{
			return GetModulesByDependency(out modules, false);
		}

		/// <summary>
		/// Zwraca załadowane moduły w kolejności zależności; reverse - w kolejności odwrotnej.
		/// </summary>
		public static IResult GetModulesByDependency(out IModule[] modules, bool reverse)
		{
			CResult result = new CResult(Resource.GetModules);
			modules = new IModule[0];
			try
			{
				IEnumerable<IModule> list = _ModulesSnapshot().Select(m => m.Module);
				if (reverse)
					list = list.Reverse();
				modules = list.ToArray();
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Zwraca załadowane moduły implementujące interfejs T.
		/// </summary>
		public static List<T> GetModulesInterfaceImplementations<T>()
		{
			return _ModulesSnapshot().Select(m => m.Module).OfType<T>().ToList();
		}

		/// <summary>
		/// Zwraca informację o module, z którego zestawu pochodzi typ, lub null.
		/// </summary>
		public static ModuleRuntimeInfo GetModuleRuntimeInfo(Type type)
		{
			if (type == null || !FCommonServer.CurrentSessionOpened)
				return null;
			CLoadedModule found = _ModulesSnapshot().FirstOrDefault(m => m.Module.GetType().Assembly == type.Assembly);
			return found != null ? found.RuntimeInfo : null;
		}

		/// <summary>
		/// Zapisuje nieobsłużony błąd modułu na liście błędów jego definicji ładowania. Gdy moduł nie
		/// jest podany, jest ustalany z miejsca wystąpienia wyjątku.
		/// </summary>
		public static void LogModuleUnhandledError(IModule module, Exception ex)
		{
			try
			{
				if (ex == null || !FCommonServer.CurrentSessionOpened)
					return;
				CLoadedModule found = null;
				if (module != null)
					found = _ModulesSnapshot().FirstOrDefault(m => m.Module == module);
				else if (ex.TargetSite != null && ex.TargetSite.DeclaringType != null)
					found = _ModulesSnapshot().FirstOrDefault(m => m.Module.GetType().Assembly == ex.TargetSite.DeclaringType.Assembly);

				CModuleToLoad record = found != null ? found.LoadDefinition as CModuleToLoad : null;
				if (record != null)
				{
					lock (record.ErrorList)
						record.ErrorList.Add(ex.Message);
				}
			}
			catch
			{
				// logging an error must not raise another one
			}
		}

		/// <summary>
		/// Moduł wbudowany (zaufany): jego zestaw ma ten sam klucz publiczny co zestawy rdzenia.
		/// </summary>
		internal static bool _IsBuiltInModule(IModule instance)
		{
			if (instance == null)
				return false;
			return _IsTrustedAssemblyName(instance.GetType().Assembly.GetName());
		}

		#endregion

		#region Helpers

		private static List<CLoadedModule> _ModulesSnapshot()
		{
			CSessionData data = SessionData;
			lock (data)
				return data.Modules.ToList();
		}

		private static bool _IsTrustedAssemblyName(AssemblyName name)
		{
			if (name == null)
				return false;
			byte[] own = typeof(FModules).Assembly.GetName().GetPublicKeyToken() ?? new byte[0];
			byte[] other = name.GetPublicKeyToken() ?? new byte[0];
			return own.SequenceEqual(other);
		}

		private static bool _SameAssembly(AssemblyName a, AssemblyName b)
		{
			return string.Equals(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);
		}

		private static bool _SameModuleToLoad(IModuleToLoad a, IModuleToLoad b)
		{
			if (a == null || b == null)
				return false;
			if (a.AssemblyName == null || b.AssemblyName == null)
				return a.Equals(b);
			return _SameAssembly(a.AssemblyName, b.AssemblyName);
		}

		private static string _ModuleToLoadName(IModuleToLoad moduleToLoad)
		{
			return moduleToLoad.AssemblyName != null ? moduleToLoad.AssemblyName.Name : moduleToLoad.ToString();
		}

		#endregion
	}
}
