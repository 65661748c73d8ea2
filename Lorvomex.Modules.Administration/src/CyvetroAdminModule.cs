using System;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Modules.Administration
{
	/// <summary>
	/// Moduł administracyjny modułu Cyvetro (np. zasoby HRF): tworzy swoją wtyczkę DAL (CreatePluginInstance), nadaje jej
	/// kod modułu i rejestruje ją w DAL, tak że instalacja i konwersja bazy wykonują jej skrypty dla tego kodu. Wtyczka
	/// pracuje na bazie głównej wtyczki: parametry połączenia bierze z jej rejestracji (jak wtyczka zasobów modułu
	/// MS SQL), ustawiane przy inicjalizacji modułu, gdy wszystkie moduły są już przygotowane.
	/// </summary>
	public abstract class CyvetroAdminModule : CModule
	{
		private CDALPluginRegistration m_PluginRegistration;

		/// <summary>
		/// Nazwa modułu Cyvetro.
		/// </summary>
		public abstract string CyvetroModuleName { get; }

		/// <summary>
		/// Tworzy wtyczkę DAL modułu.
		/// </summary>
		protected abstract IResult CreatePluginInstance(out IDALPlugin pluginInstance);

		public override IResult InternalPrepare()
		{
			CResult result = new CResult(base.InternalPrepare());
			if (result.Error)
				return result;
			try
			{
				IDALPlugin plugin;
				if (!result.Check(CreatePluginInstance(out plugin)) || plugin == null)
					return result;
				IModuleCodeHolder codeHolder = plugin as IModuleCodeHolder;
				if (codeHolder != null)
					codeHolder.ModuleCode = ModuleCode;
				CDALPluginRegistration registration = new CDALPluginRegistration(plugin, plugin.ServedCommands);
				if (result.Check(DALFRegistration.RegisterPlugin(registration)))
					m_PluginRegistration = registration;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		protected override IResult Controller_InitializeModule(IModuleController controller)
		{
			CResult result = new CResult(base.Controller_InitializeModule(controller));
			if (m_PluginRegistration == null)
				return result;
			try
			{
				IDALPluginRegistrationInfo main;
				if (result.Check(FDALPlugin.GetMainPluginRegistrationInfo(out main)) && main != null)
					m_PluginRegistration.ParamsRegUId = main.RuntimeRegUId;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		public override IResult InternalUnprepare()
		{
			CResult result = new CResult("InternalUnprepare");
			try
			{
				if (m_PluginRegistration != null)
				{
					result.Check(DALFRegistration.UnregisterPlugin(m_PluginRegistration));
					m_PluginRegistration = null;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			result.Add(base.InternalUnprepare());
			return result;
		}
	}
}
