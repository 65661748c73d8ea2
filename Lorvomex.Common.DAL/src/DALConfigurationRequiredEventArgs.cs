#region Using Directives

using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

#endregion

namespace Lorvomex.Common.DAL {
	/// <summary>
	/// The argument of the DALConfigurationRequired event.
	/// Holds the list of plugins not initialized, the initialization result of the plugins
	/// and the DAL UI configuration.
	/// </summary>
	public class DALConfigurationRequiredEventArgs : EventArgs {
		/// <summary>
		/// Defined like a list of plugin registration info on the plugins not
		/// initialized at the end of the plugins initialization step
		/// </summary>
		List<IDALPluginRegistrationInfo> m_NotInitializedPlugins;

		/// <summary>
		/// Declared to grant public access to the result of the plugins initialization
		/// process
		/// </summary>
		IResult m_PluginsInitializationResult;

		/// <summary>
		/// Defined like a reference to the DAL UI configuration.
		/// </summary>
		DALUIConfiguration m_DALUIConfiguration;

		/// <summary>
		/// Define the only constructor of this class
		/// </summary>
		/// <param name="notInitializedPlugins">The list os not initialized plugins</param>
		/// <param name="pluginsInitializationResult">The plugins registration result</param>
		/// <param name="dALUIConfiguration">Teh UI db configuration</param>
		public DALConfigurationRequiredEventArgs(IEnumerable<IDALPluginRegistration> notInitializedPlugins, IResult pluginsInitializationResult, DALUIConfiguration dALUIConfiguration) {
			// The initialization result is copied into a new CResult, so later changes to the
			// caller's result do not show up here.
			m_PluginsInitializationResult = new CResult(pluginsInitializationResult);
			m_DALUIConfiguration = dALUIConfiguration;
			// A null plugin sequence leaves NotInitializedPlugins null, not empty. Each
			// registration is stored through its IDALPluginRegistrationInfo view.
			if(notInitializedPlugins != null) {
				m_NotInitializedPlugins = new List<IDALPluginRegistrationInfo>();
				foreach(IDALPluginRegistration reg in notInitializedPlugins) {
					m_NotInitializedPlugins.Add(reg);
				}
			}
		}

		/// <summary>
		/// Grants public access to the list of the plugins not initialized
		/// as result of the plugins initialization.
		/// </summary>
		public List<IDALPluginRegistrationInfo> NotInitializedPlugins {
			get { return m_NotInitializedPlugins; }
			set { m_NotInitializedPlugins = value; }
		}

		/// <summary>
		/// Grants public access to the result of the plugins registration process.
		/// </summary>
		public IResult PluginsInitializationResult {
			get { return m_PluginsInitializationResult; }
			set { m_PluginsInitializationResult = value; }
		}

		/// <summary>
		/// Grants public access to the dal ui configuration
		/// </summary>
		public DALUIConfiguration DALUIConfiguration {
			get { return m_DALUIConfiguration; }
			set { m_DALUIConfiguration = value; }
		}
	}
}
