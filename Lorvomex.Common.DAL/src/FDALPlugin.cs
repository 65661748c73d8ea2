/*
 * Exposes the data-access plugin layer through static calls that each return an IResult, with
 * errors collected rather than thrown. Nearly every public entry point first calls Initialize,
 * which runs plugin registration once per current session. State is kept per session in a
 * CSessionData object: the init flags, delegates that turn a configured database into plugin
 * parameters, the last parameter map set by instance name, and trigger configurations by table.
 * The main plugin is the first entry of DALRegistry.DefaultPlugins. The loaded
 * IMainDALPluginModule handles configured-database lists and edits.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL.Validation;

namespace Lorvomex.Common.DAL
{
	public static class FDALPlugin
	{
		/// <summary>
		/// Has an empty body; calling it runs the class's empty static constructor if it has not
		/// run yet.
		/// </summary>
		public static void StaticConstruct()
		{
		}

		static FDALPlugin()
		{
		}

		/// <summary>
		/// Runs DALFRegistration.Initialize at most once per session. If registration fails,
		/// Initialized stays false, so the next call tries again.
		/// </summary>
		public static IResult Initialize()
		{
			CResult result = new("Initialize");

			try
			{
				// The lock object comes from the current session's data, so each session is
				// serialized separately.
				lock (SessionData.Initialized)
				{
					// C# lock is re-entrant, so a call on the same thread during registration gets
					// through the lock. The Initializing flag then makes it return at once instead
					// of recursing into registration.
					if (SessionData.Initializing || SessionData.Initialized)
						return result;

					try
					{
						SessionData.Initializing = true;

						if (!result.Check(DALFRegistration.Initialize()))
							return result;

						SessionData.Initialized.State = true;
					}
					finally
					{
						// Cleared in finally so a thrown registration does not leave the session
						// stuck in the initializing state.
						SessionData.Initializing = false;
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
		/// Only clears the Initialized flag. Registrations are left as they are, and the next
		/// Initialize call runs registration again.
		/// </summary>
		public static IResult Deinitialize()
		{
			CResult result = new("Deinitialize");

			try
			{
				lock (SessionData.Initialized)
				{
					if (SessionData.Initializing || !SessionData.Initialized)
						return result;

					try
					{
						SessionData.Initializing = true;

						SessionData.Initialized.State = false;
					}
					finally
					{
						SessionData.Initializing = false;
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
		/// Fetches this class's state from the current session under the key "FDALPlugin". On first
		/// access it creates the state and stores it, so each session starts with fresh flags and
		/// empty dictionaries.
		/// </summary>
		private static CSessionData SessionData
		{
			get
			{
				string key = typeof(FDALPlugin).Name;
				CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
				if (data == null)
				{
					data = new CSessionData();
					FCommonServer.CurrentSession[key] = data;
				}

				return data;
			}
		}

		/// <summary>
		/// Returns null when the registry has no default-plugin list. Otherwise it returns the
		/// runtime ids in the same order as the list, so element 0 is the main plugin's id.
		/// </summary>
		public static Guid[] DefaultPluginsRuntimeGuids
		{
			get
			{
				var defRegs = DALRegistry.DefaultPlugins;
				if (defRegs == null)
					return null;

				var list = new List<Guid>(defRegs.Count);
				foreach (IDALPluginRegistration reg in defRegs)
					list.Add(reg.RuntimeRegUId);

				return list.ToArray();
			}
		}

		/// <summary>
		/// Scans the loaded modules and returns the first one implementing IMainDALPluginModule. If
		/// none is found, dalPlugMod stays null and no error is added.
		/// </summary>
		internal static IResult GetMainDALPluginModule(out IMainDALPluginModule dalPlugMod)
		{
			CResult result = CResult.New(nameof(GetMainDALPluginModule));
			dalPlugMod = null;

			try
			{
				EVRIVIKUtility.Verify(FModules.GetModules(out IModule[] loadedModules));
				if (loadedModules != null)
				{
					foreach (IModule loadedModule in loadedModules)
					{
						if (loadedModule is IMainDALPluginModule module)
						{
							dalPlugMod = module;
							return result;
						}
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
		/// configsList stays null when no main module is loaded; callers must handle null as well
		/// as an empty list.
		/// </summary>
		public static IResult GetMainPluginConfiguredDatabasesInfos(out IList<IConfiguredDatabaseInfo> configsList)
		{
			CResult result = CResult.New(nameof(GetMainPluginConfiguredDatabasesInfos));

			configsList = null;

			if (!result.Check(Initialize()))
				return result;

			try
			{
				if (!result.Check(GetMainDALPluginModule(out IMainDALPluginModule dalPlugMod)))
					return result;

				if (dalPlugMod != null)
				{
					if (!result.Check(dalPlugMod.GetConfiguredDatabasesInfos(out configsList)))
						return result;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Stores one delegate per plugin id. Registering again for the same id replaces the
		/// earlier delegate.
		/// </summary>
		public static IResult RegisterPluginConfiguredDatabaseParametersDelegate(
			Guid pluginGuid, ConfiguredDatabaseParametersDelegate deleg)
		{
			CResult result = EVRIVIKParamsValidator.Validate(nameof(RegisterPluginConfiguredDatabaseParametersDelegate),
				new CParamValidator(nameof(pluginGuid), pluginGuid, Guid.Empty),
				new CParamValidator(nameof(deleg), deleg, null)
			);

			try
			{
				SessionData.PluginsConfiguredDatabaseParametersDelegates[pluginGuid] = deleg;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		public static IResult UnregisterPluginConfiguredDatabaseParametersDelegate(Guid pluginGuid,
			ConfiguredDatabaseParametersDelegate deleg)
		{
			CResult result = EVRIVIKParamsValidator.Validate(nameof(UnregisterPluginConfiguredDatabaseParametersDelegate),
				new CParamValidator(nameof(pluginGuid), pluginGuid, Guid.Empty),
				new CParamValidator(nameof(deleg), deleg, null)
			);

			try
			{
				// Removes the entry only if it still holds the same delegate. A caller passing a
				// stale delegate cannot drop a newer registration.
				if (SessionData.PluginsConfiguredDatabaseParametersDelegates.ContainsKey(pluginGuid) &&
					SessionData.PluginsConfiguredDatabaseParametersDelegates[pluginGuid] == deleg)
				{
					SessionData.PluginsConfiguredDatabaseParametersDelegates.Remove(pluginGuid);
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Asks the delegate registered for the main plugin's runtime id to produce parameters for
		/// confDBInfo. With no delegate, pluginParams stays null and no error is added.
		/// </summary>
		internal static IResult GetMainPluginParametersFromConfiguredDatabases(IConfiguredDatabaseInfo confDBInfo,
			out DALPluginParameterHolderList pluginParams)
		{
			CResult result = CResult.New(nameof(GetMainPluginParametersFromConfiguredDatabases));

			pluginParams = null;

			if (!result.Check(Initialize()))
				return result;

			try
			{
				if (!result.Check(GetMainPluginRegistrationInfo(out var mainPluginRegInfo)))
					return result;

				if (!SessionData.PluginsConfiguredDatabaseParametersDelegates.TryGetValue(mainPluginRegInfo.RuntimeRegUId, out var configuredDatabaseParametersDelegate)
					|| configuredDatabaseParametersDelegate == null)
				{
					return result;
				}

				// The delegate receives a container whose parameter list starts as null. The
				// result is read from its PluginParams after the call.
				var configuredDatabaseParameters = new CConfiguredDatabaseParameters(confDBInfo, null);
				if (!result.Check(configuredDatabaseParametersDelegate(configuredDatabaseParameters)))
					return result;

				pluginParams = configuredDatabaseParameters.PluginParams;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		public static IResult SetMainPluginParametersFromConfiguredDatabases(IConfiguredDatabaseInfo confDBInfo)
		{
			CResult result = CResult.New(nameof(SetMainPluginParametersFromConfiguredDatabases));

			if (!result.Check(Initialize()))
				return result;

			try
			{
				if (!result.Check(GetMainPluginRegistrationInfo(out IDALPluginRegistrationInfo plugRegInfo)))
					return result;

				if (!result.Check(GetMainPluginParametersFromConfiguredDatabases(confDBInfo, out DALPluginParameterHolderList pluginParams)))
					return result;

				// A null list here means no delegate was registered or it produced nothing. This
				// is reported as both an exception and an info message naming the server and
				// database.
				if (pluginParams == null)
				{
					string message = EVRIVIKUtility.FormatString(DALResource.DataBaseConnectionParametersNotConfigured, confDBInfo.ServerAndDatabaseName);
					result.Add(new DALException(message));
					result.AddInfo(message);
					return result;
				}

				result.Check(SetPluginParameters(plugRegInfo.RuntimeRegUId, pluginParams));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Resolves the main plugin and applies pluginParams to it by runtime id through the guid
		/// overload of SetPluginParameters.
		/// </summary>
		public static IResult SetMainPluginParameters(DALPluginParameterHolderList pluginParams)
		{
			CResult result = CResult.New(DALResource.SetPluginParameters);

			if (!result.Check(Initialize()))
				return result;

			if (!result.Check(GetMainPluginRegistrationInfo(out IDALPluginRegistrationInfo plugRegInfo)))
				return result;

			result.Check(SetPluginParameters(plugRegInfo.RuntimeRegUId, pluginParams));

			return result;
		}

		/// <summary>
		/// Hands confDBInfo with pluginParams to the main module to store. If no main module is
		/// loaded, it does nothing and reports no error.
		/// </summary>
		public static IResult AddParametersToMainPluginConfiguredDatabases(
			IConfiguredDatabaseInfo confDBInfo, DALPluginParameterHolderList pluginParams)
		{
			CResult result = CResult.New($"{nameof(AddParametersToMainPluginConfiguredDatabases)}");

			if (!result.Check(Initialize()))
				return result;

			try
			{
				if (!result.Check(GetMainDALPluginModule(out IMainDALPluginModule dalPlugMod)))
					return result;

				if (dalPlugMod != null)
				{
					var configuredDatabaseParameters = new CConfiguredDatabaseParameters(confDBInfo, pluginParams);
					if (!result.Check(dalPlugMod.AddConfiguredDatabaseParameters(configuredDatabaseParameters)))
						return result;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		public static IResult RemoveConfiguredDatabaseFromMainPlugin(IConfiguredDatabaseInfo confDBInfo)
		{
			CResult result = CResult.New(nameof(RemoveConfiguredDatabaseFromMainPlugin));

			if (!result.Check(Initialize()))
				return result;

			try
			{
				if (!result.Check(GetMainDALPluginModule(out IMainDALPluginModule dalPlugMod)))
					return result;

				if (dalPlugMod != null)
				{
					if (!result.Check(dalPlugMod.RemoveDatabaseConfiguration(confDBInfo)))
						return result;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// The new info and parameters go to the module as one container. The old info identifies
		/// the entry being replaced.
		/// </summary>
		public static IResult ReplaceConfiguredDatabaseFromMainPlugin(IConfiguredDatabaseInfo oldConfDBInfo,
			IConfiguredDatabaseInfo newConfDBInfo, DALPluginParameterHolderList pluginParams)
		{
			CResult result = CResult.New(nameof(ReplaceConfiguredDatabaseFromMainPlugin));

			if (!result.Check(Initialize()))
				return result;

			try
			{
				if (!result.Check(GetMainDALPluginModule(out IMainDALPluginModule dalPlugMod)))
					return result;

				if (dalPlugMod != null)
				{
					var configuredDatabaseParameters = new CConfiguredDatabaseParameters(newConfDBInfo, pluginParams);
					if (!result.Check(dalPlugMod.ReplaceDatabaseConfiguration(oldConfDBInfo, configuredDatabaseParameters)))
						return result;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Treats the first default plugin as the main one. An empty or missing list is reported as
		/// an exception plus an info message, and regInfo stays null.
		/// </summary>
		public static IResult GetMainPluginRegistrationInfo(out IDALPluginRegistrationInfo regInfo)
		{
			CResult result = CResult.New(DALResource.GetMainPluginRegistrationInfo);

			regInfo = null;

			if (!result.Check(Initialize()))
				return result;

			try
			{
				var plugins = DALRegistry.DefaultPlugins;
				if (plugins == null || plugins.Count == 0)
				{
					result.Add(new DALException(DALResource.NoMainDALPlugin));
					result.AddInfo(DALResource.NoMainDALPlugin);
					return result;
				}

				regInfo = new CDALPluginRegistration(plugins[0]);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Returns a Clone() of the plugin's current parameters, not the list the plugin holds. A
		/// null plugin leaves pluginParams null without an error.
		/// </summary>
		public static IResult GetCurrentParameters(IDALPlugin plugin, out DALPluginParameterHolderList pluginParams)
		{
			var result = CResult.New(DALResource.GetPluginParameters);

			pluginParams = null;

			if (!result.Check(Initialize()))
				return result;

			try
			{
				if (plugin != null)
					pluginParams = plugin.CurrentParameters.Clone();
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		public static IResult SetPluginParameters(IDALPlugin plugin, DALPluginParameterHolderList pluginParams)
		{
			CResult result = CResult.New(DALResource.SetPluginParameters);

			if (!result.Check(Initialize()))
				return result;

			try
			{
				if (plugin != null)
					result.Check(plugin.SetParameters(pluginParams));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// An unknown guid fails at the registration lookup, before any plugin is touched.
		/// </summary>
		public static IResult GetCurrentParameters(Guid guid, out DALPluginParameterHolderList pluginParams)
		{
			CResult result = CResult.New(DALResource.GetPluginParameters);

			pluginParams = null;

			if (!result.Check(Initialize()))
				return result;

			result.Check(DALFRegistration.GetPluginRegistration(guid, out var plugReg));
			if (!result)
				return result;

			result.Check(GetCurrentParameters(plugReg.Instance, out pluginParams));

			return result;
		}

		public static IResult SetPluginParameters(Guid guid, DALPluginParameterHolderList pluginParams)
		{
			CResult result = CResult.New(DALResource.SetPluginParameters);

			if (!result.Check(Initialize()))
				return result;

			if (!result.Check(DALFRegistration.GetPluginRegistration(guid, out IDALPluginRegistration plugReg)))
				return result;

			result.Check(SetPluginParameters(plugReg.Instance, pluginParams));

			return result;
		}

		/// <summary>
		/// Reads the plugin's parameters, resets them to attribute defaults, and writes them back.
		/// Each step stops the chain on failure.
		/// </summary>
		public static IResult SetPluginParametersAttributeDefault(Guid guid)
		{
			CResult result = CResult.New(DALResource.SetPluginParametersAttributeDefault);

			if (!result.Check(Initialize()))
				return result;

			if (!result.Check(GetCurrentParameters(guid, out DALPluginParameterHolderList paramsList)))
				return result;

			if (!result.Check(paramsList.SetAttributeDefaultValues()))
				return result;

			result.Check(SetPluginParameters(guid, paramsList));

			return result;
		}

		public static IResult SetPluginParametersEmpty(Guid guid)
		{
			CResult result = CResult.New(DALResource.SetPluginParametersEmpty);

			if (!result.Check(Initialize()))
				return result;

			try
			{
				if (!result.Check(DALFRegistration.GetPluginRegistration(guid, out IDALPluginRegistration plugReg)))
					return result;

				// Uses the plugin's RequiredParameters list itself, not a clone, as the list to
				// blank and apply.
				var pluginParams = plugReg.Instance.RequiredParameters;

				if (!result.Check(pluginParams.SetEmptyValues()))
					return result;

				result.Check(SetPluginParameters(plugReg.Instance, pluginParams));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

        public static IResult SetPluginParametersDefault(Guid guid)
        {
            CResult result = CResult.New(nameof(SetPluginParametersDefault));

            if (!result.Check(Initialize()))
                return result;

            try
            {
                // The registration lookup makes an unknown guid fail before default values are
                // computed.
                if (!result.Check(DALFRegistration.GetPluginRegistration(guid, out IDALPluginRegistration plugReg)))
                    return result;

                if (!result.Check(GetDefaultParameters(guid, out DALPluginParameterHolderList pluginParams)))
                    return result;

                result.Check(SetPluginParameters(guid, pluginParams));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Applies defaults to the main plugin by resolving its runtime id and calling the guid
        /// overload.
        /// </summary>
        public static IResult SetPluginParametersDefault()
        {
            CResult result = CResult.New(nameof(SetPluginParametersDefault) + "()");

            if (!result.Check(Initialize()))
                return result;

            try
            {
                if (!result.Check(GetMainPluginRegistrationInfo(out IDALPluginRegistrationInfo plugRegInfo)))
                    return result;

                result.Check(SetPluginParametersDefault(plugRegInfo.RuntimeRegUId));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// For each registered plugin, blanks its required parameters and applies them. A
        /// SetEmptyValues failure ends the whole loop, but failures from SetParameters are recorded
        /// and the loop goes on.
        /// </summary>
        public static IResult SetPluginsParametersEmpty()
		{
			CResult result = CResult.New(DALResource.SetPluginsParametersEmpty);

			if (!result.Check(Initialize()))
				return result;

			try
			{
				foreach (IDALPluginRegistration plugReg in DALRegistry.RegisteredPlugins.Values)
				{
					var paramsList = plugReg.Instance.RequiredParameters;

					if (!result.Check(paramsList.SetEmptyValues()))
						return result;

					result.Check(SetPluginParameters(plugReg.Instance, paramsList));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Builds a map of runtime id to each plugin's CurrentParameters, without cloning, unlike
		/// the single-plugin overload. A failing plugin adds its exception and the others are still
		/// collected.
		/// </summary>
		public static IResult GetCurrentParameters(out DALPluginsParametersByGuid pluginsParameters)
		{
			var result = CResult.New(DALResource.GetPluginsParameters);

			pluginsParameters = new DALPluginsParametersByGuid();

			if (!result.Check(Initialize()))
				return result;

			foreach (IDALPluginRegistration plugReg in DALRegistry.RegisteredPlugins.Values)
			{
				try
				{
					pluginsParameters.Add(plugReg.RuntimeRegUId, plugReg.Instance.CurrentParameters);
				}
				catch (Exception ex)
				{
					result.Add(ex);
				}
			}

			return result;
		}

		/// <summary>
		/// Only registered plugins with an entry in the map are updated. Entries for unknown ids
		/// are ignored, and plugins missing from the map keep their parameters.
		/// </summary>
		public static IResult SetPluginsParameters(DALPluginsParametersByGuid pluginsParameters)
		{
			CResult result = CResult.New(DALResource.SetPluginsParameters);

			if (!result.Check(Initialize()))
				return result;

			foreach (IDALPluginRegistration plugReg in DALRegistry.RegisteredPlugins.Values)
			{
				if (pluginsParameters.ContainsKey(plugReg.RuntimeRegUId))
				{
					try
					{
						result.Check(plugReg.Instance.SetParameters(pluginsParameters[plugReg.RuntimeRegUId]));
					}
					catch (Exception ex)
					{
						result.Add(ex);
					}
				}
			}

			return result;
		}

		public static IResult GetCurrentParameters(out DALPluginsParametersByName pluginsParameters)
		{
			var result = CResult.New(DALResource.GetPluginsParameters);

			pluginsParameters = new DALPluginsParametersByName();

			if (!result.Check(Initialize()))
				return result;

			foreach (IDALPluginRegistration plugReg in DALRegistry.RegisteredPlugins.Values)
			{
				try
				{
					pluginsParameters.Add(plugReg.InstanceName, plugReg.Instance.CurrentParameters);
				}
				catch (Exception ex)
				{
					result.Add(ex);
				}
			}

			return result;
		}

		public static IResult SetPluginsParameters(DALPluginsParametersByName pluginsParameters)
		{
			CResult result = CResult.New(DALResource.SetPluginsParameters);

			if (!result.Check(Initialize()))
				return result;

			// The whole map is stored as the session's saved configuration, replacing any earlier
			// one. ApplySavedParameters later uses it for a single registration.
			SessionData.SavedConfig = pluginsParameters;

			foreach (IDALPluginRegistration plugReg in DALRegistry.RegisteredPlugins.Values)
			{
				if (pluginsParameters.ContainsKey(plugReg.InstanceName))
				{
					try
					{
						result.Check(plugReg.Instance.SetParameters(pluginsParameters[plugReg.InstanceName]));
					}
					catch (Exception ex)
					{
						result.Add(ex);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the main plugin's parameters as a clone, through the guid overload of
		/// GetCurrentParameters.
		/// </summary>
		public static IResult GetMainPluginCurrentParameters(out DALPluginParameterHolderList paramsList)
		{
			CResult result = CResult.New(nameof(GetMainPluginCurrentParameters));

			paramsList = null;

			try
			{
				if (!result.Check(GetMainPluginRegistrationInfo(out IDALPluginRegistrationInfo plugRegInfo)) || plugRegInfo == null)
					return result;

				result.Check(GetCurrentParameters(plugRegInfo.RuntimeRegUId, out paramsList));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		public static IResult GetMainPluginCurrentParameter(string paramName, out DALPluginParameterHolder paramHolder)
		{
			var result = EVRIVIKParamsValidator.Validate("GetMainPluginCurrentParameterValue",
				new CParamValidator(nameof(paramName), paramName, !string.IsNullOrEmpty(paramName))
			);

			paramHolder = null;

			if (!result)
				return result;

			try
			{
				// For these two names the method returns null instead of a result, and paramHolder
				// stays null, so callers must handle a null IResult.
				if (string.Equals(paramName, "Password") ||
					string.Equals(paramName, "SAPwd"))
				{
					return null;
				}

				if (!result.Check(GetMainPluginCurrentParameters(out DALPluginParameterHolderList paramsList)) || paramsList == null)
					return result;

				paramHolder = paramsList.GetHolder(paramName);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Reapplies the parameters saved by the last by-name SetPluginsParameters call to one
		/// plugin, matched by InstanceName. If there is no entry, nothing changes.
		/// </summary>
		public static IResult ApplySavedParameters(IDALPluginRegistration plugreg)
		{
			CResult result = CResult.New(DALResource.ApplySavedParameters);

			if (!result.Check(Initialize()))
				return result;

			if (SessionData.SavedConfig.ContainsKey(plugreg.InstanceName))
			{
				try
				{
					result.Check(plugreg.Instance.SetParameters(SessionData.SavedConfig[plugreg.InstanceName]));
				}
				catch (Exception ex)
				{
					result.Add(ex);
				}
			}

			return result;
		}

		[Obsolete("Funkcjonalność wyłączona ze względu na zapisywanie parametrów w konfiguracji globalnej, dostępnej dla " +
			"każdej aplikacji. Powodowało to przenoszenie parametrów pomiędzy klientami. Patrz Bug #23813")]
		public static IResult SetDefaultParameters(Guid guid, params KeyValuePair<string, object>[] paramPairs)
		{
			// This overload and the two after it do nothing beyond creating and returning a new
			// result.
			CResult result = CResult.New(DALResource.SetDefaultParameters);
			return result;
		}

		[Obsolete("Funkcjonalność wyłączona ze względu na zapisywanie parametrów w konfiguracji globalnej, dostępnej dla " +
			"każdej aplikacji. Powodowało to przenoszenie parametrów pomiędzy klientami. Patrz Bug #23813")]
		public static IResult SetDefaultParameters(Guid guid, DALPluginParameterHolderList pluginParams)
		{
			CResult result = CResult.New(DALResource.SetDefaultParameters);

			return result;
		}
		[Obsolete("Funkcjonalność wyłączona ze względu na zapisywanie parametrów w konfiguracji globalnej, dostępnej dla " +
			"każdej aplikacji. Powodowało to przenoszenie parametrów pomiędzy klientami. Patrz Bug #23813")]
		public static IResult SetDefaultParameters(string instanceName, DALPluginParameterHolderList pluginParams)
		{
			CResult result = CResult.New(DALResource.SetDefaultParameters);

			return result;
		}

		/// <summary>
		/// Resolves the guid to an instance name and defers to the name overload, so both overloads
		/// give the same output.
		/// </summary>
		public static IResult GetDefaultParameters(Guid guid, out DALPluginParameterHolderList pluginParams)
		{
			var result = CResult.New(DALResource.GetDefaultParameters);

			pluginParams = null;

			if (!result.Check(Initialize()))
				return result;

			result.Check(DALFRegistration.GetPluginRegistration(guid, out IDALPluginRegistration plugReg));
			if (!result)
				return result;

			return GetDefaultParameters(plugReg.InstanceName, out pluginParams);
		}

		public static IResult GetDefaultParameters(string instanceName, out DALPluginParameterHolderList pluginParams)
		{
			var result = CResult.New(DALResource.GetDefaultParameters);

			pluginParams = null;

			if (!result.Check(Initialize()))
				return result;


			result.Check(DALFRegistration.GetPluginRegistration(instanceName, out IDALPluginRegistration plugReg));
			if (!result)
				return result;

			// The defaults are built on a clone of the current parameters with attribute defaults
			// set. The plugin's own parameters are left unchanged.
			result.Check(GetCurrentParameters(plugReg.Instance, out pluginParams));
			if (!result)
				return result;

			pluginParams.SetAttributeDefaultValues();

			return result;
		}

		/// <summary>
		/// Once initialization succeeds, it reports true for any instanceName.
		/// </summary>
		public static IResult HasDefaultParameters(string instanceName, out bool hasDefaultParams)
		{
			CResult result = CResult.New(DALResource.HasDefaultParameters);

			hasDefaultParams = false;

			if (!result.Check(Initialize()))
				return result;

			try
			{
				hasDefaultParams = true;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Odpalone, gdy ktoś tworzy bazę
		/// </summary>
		[Obsolete]
		[ObsoleteFrom("11.0.2.0")]
		public static IResult SomeoneCreatedNewBase()
		{
			// Wraps the result of FApplication.FirmCreateSuccess in a new result.
			var result = new CResult("FDALPlugin.SomeoneCreatedNewBase");
			result.Add(FApplication.FirmCreateSuccess());
			return result;
		}

		/// <summary>
		/// Odpalone, gdy ktoś podczepia się pod istniejącą bazę
		/// </summary>
		[Obsolete]
		[ObsoleteFrom("11.0.2.0")]
		public static IResult SomeoneAttachedExistingBase()
		{
			// Wraps the result of FApplication.FirmAttachSuccess in a new result.
			var result = new CResult("FDALPlugin.SomeoneCreatedNewBase");
			result.Add(FApplication.FirmAttachSuccess());
			return result;
		}

		/// <summary>
		/// The first configuration registered for a table is kept. Later registrations for the same
		/// table name are ignored without an error.
		/// </summary>
		public static IResult RegisterTriggerIODConfiguration(string tableName, TriggerIODConfiguration configuration)
		{
			var result = EVRIVIKParamsValidator.Validate(nameof(RegisterTriggerIODConfiguration),
				new CParamValidator(nameof(tableName), tableName, string.Empty),
				new CParamValidator(nameof(configuration), configuration, null)
			);
			if (!result.Check(Initialize()))
				return result;

			try
			{
				if (!SessionData.TriggerIODConfigDict.ContainsKey(tableName))
					SessionData.TriggerIODConfigDict.Add(tableName, configuration);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// When the table has no configuration, registered is false and empty stays true. Otherwise
		/// empty reflects the stored configuration's Empty flag.
		/// </summary>
		public static IResult IsTriggerIODConfigurationRegistered(string tableName, out bool registered, out bool empty)
		{
			registered = false;
			empty = true;
			var result = EVRIVIKParamsValidator.Validate(nameof(RegisterTriggerIODConfiguration),
				new CParamValidator(nameof(tableName), tableName, string.Empty)
			);
			if (!result.Check(Initialize()))
				return result;

			try
			{
				registered = SessionData.TriggerIODConfigDict.ContainsKey(tableName);
				if (registered)
					empty = SessionData.TriggerIODConfigDict[tableName].Empty;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// configuration stays null when nothing is registered for tableName.
		/// </summary>
		public static IResult FindTriggerIODConfiguration(string tableName, out TriggerIODConfiguration configuration)
		{
			configuration = null;
			var result = EVRIVIKParamsValidator.Validate(nameof(FindTriggerIODConfiguration),
				new CParamValidator(nameof(tableName), tableName, string.Empty)
			);
			if (!result.Check(Initialize()))
				return result;

			try
			{
				if (SessionData.TriggerIODConfigDict.ContainsKey(tableName))
					configuration = SessionData.TriggerIODConfigDict[tableName];
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		[Obsolete("Ze względu na wydajność nie jest zalecane używanie tej metody WI#193198")]
		[ObsoleteFrom("21.1.1.0")]
		public static IResult GetMainPluginOnlyAvailableConfiguredDatabasesInfos(out IEnumerable<IConfiguredDatabaseInfo> configs)
		{
			// First filters by database type, then keeps only databases reachable and not in
			// error. On failure or a null list, callers get an empty array, never null.
			var result = GetMainPluginConfiguredDatabasesInfos(out var configuredDatabases);
			if (result.Success && configuredDatabases != null)
				configs = ExtractOnlyAvailableDatabases(ExtractOnlyMyTypeDatabasesIfINeedOnes(configuredDatabases));
			else
				configs = new IConfiguredDatabaseInfo[0];
			return result;
		}

		private static IEnumerable<IConfiguredDatabaseInfo> ExtractOnlyAvailableDatabases(IEnumerable<IConfiguredDatabaseInfo> configuredDatabases)
		{
			var infos = new List<IConfiguredDatabaseInfo>();
			// Groups by server name without regard to case, so "SRV1" and "srv1" form one group
			// and their server is queried once.
			var dbGroups = configuredDatabases.GroupBy(c => c.ServerName, StringComparer.InvariantCultureIgnoreCase);
			foreach (var group in dbGroups)
			{
				List<IConfiguredDatabaseInfo> databasesOnServer = null;
				try
				{
					// If the server query returns an error or throws, every database in that group
					// is dropped.
					var res = FDatabase.UpdateServerDatabasesInformations(group.Key, group, out databasesOnServer);
					if (res.Error) // Database Server Status unavailable no db found on server (db gorup) in available databases
						continue;
				}
				catch
				{
					continue;
				}

				// If the server returns a list, only entries whose status is not Error are kept.
				// If it returns null, the group is kept as configured.
				if (databasesOnServer != null)
					infos.AddRange(databasesOnServer.Where(x => GeDatabaseStatus(x) != DatabaseStatus.Error));
				else
					infos.AddRange(group);
			}
			return infos.ToArray();
		}

		/// <summary>
		/// Checks IConfiguredDatabaseCompanyInfo before IConfiguredDatabaseInfo2. Infos
		/// implementing neither count as Actual, so the availability filter always keeps them.
		/// </summary>
		private static DatabaseStatus GeDatabaseStatus(IConfiguredDatabaseInfo configuredDatabaseInfo)
		{
			if (configuredDatabaseInfo is IConfiguredDatabaseCompanyInfo databaseCompanyInfo)
				return databaseCompanyInfo.DataBaseStatus;
			if (configuredDatabaseInfo is IConfiguredDatabaseInfo2 configuredDatabaseInfo2)
				return configuredDatabaseInfo2.DataBaseStatus;

			return DatabaseStatus.Actual;
		}

		private static IEnumerable<IConfiguredDatabaseInfo> ExtractOnlyMyTypeDatabasesIfINeedOnes(IEnumerable<IConfiguredDatabaseInfo> configuredDatabases)
		{
			// Filtering happens only when the SeeSageDatabaseTypes app setting exists and is
			// non-empty. Otherwise all databases pass.
			if (!ConfigurationManager.AppSettings.AllKeys.Contains("SeeSageDatabaseTypes") ||
				string.IsNullOrEmpty(ConfigurationManager.AppSettings["SeeSageDatabaseTypes"]))
				return configuredDatabases;

			return ExtractOnlyMyTypeDatabases(configuredDatabases);
		}

		/// <summary>
		/// Lazy iterator, run when the caller enumerates. Databases without
		/// IConfiguredDatabaseInfo2 or with a blank type are always kept. Others are kept if the
		/// setting text contains their type as a substring: with setting "X;Y", type "Y" is kept
		/// and "Z" is dropped.
		/// </summary>
		private static IEnumerable<IConfiguredDatabaseInfo> ExtractOnlyMyTypeDatabases(IEnumerable<IConfiguredDatabaseInfo> configuredDatabases)
		{
			foreach (var configuredDatabase in configuredDatabases)
			{
				if (!(configuredDatabase is IConfiguredDatabaseInfo2 configuredDatabaseInfo2) ||
					string.IsNullOrEmpty(configuredDatabaseInfo2.SageDatabaseType) ||
					ConfigurationManager.AppSettings["SeeSageDatabaseTypes"].Contains(configuredDatabaseInfo2.SageDatabaseType))
					yield return configuredDatabase;
			}
		}

		/// <summary>
		/// Per-session state created by the SessionData getter. Initialized also serves as the lock
		/// object for Initialize and Deinitialize.
		/// </summary>
		private class CSessionData
		{
			public bool Initializing;
			public BoolLock Initialized = new(false);
			public Dictionary<Guid, ConfiguredDatabaseParametersDelegate> PluginsConfiguredDatabaseParametersDelegates = new();

			public DALPluginsParametersByName SavedConfig = new DALPluginsParametersByName();
			public Dictionary<string, TriggerIODConfiguration> TriggerIODConfigDict = new();
		}
	}
}
