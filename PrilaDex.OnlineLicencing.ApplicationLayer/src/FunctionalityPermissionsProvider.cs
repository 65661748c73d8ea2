/*
 * Serves as a facade over a permission-relations registry: registration, lookup and removal calls
 * are passed straight to the registry. The registry's change event is raised again from this
 * object. Available permissions are computed by matching the functionality service's
 * module-to-functionalities dictionary against the registered relations, so a permission is
 * reported only if its functionality is both available and registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
	public class FunctionalityPermissionsProvider : IFunctionalityPermissionsProvider
	{
		#region  Fields 

		private IFunctionalitiesService funcService;
		private IFunctionalityPermissionsRegistry funcPermRegistry;

		#endregion

		#region  Constructor 

		public FunctionalityPermissionsProvider(
			IFunctionalitiesService funcService,
			IFunctionalityPermissionsRegistry funcPermRegistry)
		{
			this.funcService = funcService;
			this.funcPermRegistry = funcPermRegistry;

			// subscribe to events
			this.funcPermRegistry.RelationsChanged += FuncPermRegistry_RelationsChanged;
		}

		/// <summary>
		/// Subscribed in the constructor; passes the registry's event args through unchanged but
		/// makes this provider the sender, so listeners see the provider rather than the registry.
		/// </summary>
		private void FuncPermRegistry_RelationsChanged(object sender, EventArgs e)
		{
			RelationsChanged?.Invoke(this, e);
		}

		#endregion

		#region IFunctionalityPermissionsProvider's implementation 

		public event EventHandler RelationsChanged;

		public void RegisterRelation(FunctionalityPermission relation)
		{
			funcPermRegistry.RegisterRelation(relation);
		}

		public void RegisterRelations(IEnumerable<FunctionalityPermission> relations)
		{
			funcPermRegistry.RegisterRelations(relations);
		}

		public FunctionalityPermission[] GetAllRelations()
		{
			return funcPermRegistry.GetAllRelations();
		}

		public FunctionalityPermission[] GetModuleRelations(string moduleCode, params string[] functionalityCodes)
		{
			return funcPermRegistry.GetModuleRelations(moduleCode, functionalityCodes);
		}

		public void RemoveAllRelations()
		{
			funcPermRegistry.RemoveAllRelations();
		}

		public void RemoveModuleRelations(string moduleCode, params string[] functionalityCodes)
		{
			funcPermRegistry.RemoveModuleRelations(moduleCode, functionalityCodes);
		}

		public void RemoveModuleRelations(IEnumerable<FunctionalityPermission> relations)
		{
			funcPermRegistry.RemoveModuleRelations(relations);
		}

		/// <summary>
		/// The query pairs each available functionality with every relation whose module code
		/// equals its dictionary key and whose functionality code equals its code. For example,
		/// {"M1": [F1, F2]} with relations (M1, F1, P1) and (M1, F3, P2) gives [P1]. The empty-key
		/// entry added here lets relations with an empty module code match when their functionality
		/// code equals that of Functionality.Empty.
		/// </summary>
		public PermissionId[] GetAllAvailablePermissions()
		{
			// retrieve all functionalities along with their modules
			Dictionary<string, List<Functionality>> availableFuncs = funcService.GetAvailableFunctionalitiesDict();

			// create an empty module for functionalities that don't belong to any module
			if (!availableFuncs.ContainsKey(String.Empty))
				availableFuncs.Add(String.Empty, new List<Functionality>() { Functionality.Empty });

			// retrieve functionalities permissions
			FunctionalityPermission[] allFuncPerms = funcPermRegistry.GetAllRelations();

			// return available functionalities that have their relations defined (are registered)
			PermissionId[] allAvailablePerms = (
					from dict 
						  in availableFuncs
					from vals
						  in dict.Value
					join rel
						  in allFuncPerms
						  on dict.Key equals rel.ModuleCode
					where vals.Code == rel.FunctionalityCode
					select
							rel.Permission
				).ToArray();

			// No de-duplication is done: each matching functionality-relation pair adds one entry,
			// so repeated relations give repeated permissions.
			return allAvailablePerms;
		}

		#endregion
	}
}
