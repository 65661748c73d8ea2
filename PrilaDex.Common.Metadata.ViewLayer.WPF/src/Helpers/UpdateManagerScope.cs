using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
	/// <summary>
	/// Used with "using" (or manual) syntax to specify the scope to refresh 
	/// all calculating conditions and/or force the refresh calculating conditions after the scope.
	/// </summary>
	public class UpdateManagerScope : IDisposable
	{
		private ICalculatingConditionsManager Manager;
		private bool ForceRefresh;
		private bool RefreshAll;
		private bool DontUpdate;
		private object PreviousScope;

		/// <summary>
		/// Begins the scope and call "<see cref="ICalculatingConditionsManager.BeginUpdateData"/>" on the <paramref name="manager"/>.
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="forceRefresh">If specified the <see cref="ICalculatingConditionsManager.EndUpdateData(bool, bool, bool)"/> will be called on the <paramref name="manager"/> finishing the scope,
		/// regardless of the "onLoadingData" flag setting. If a "forceRefresh" is not specified the "<see cref="ICalculatingConditionsManager.EndUpdateData(bool, bool, bool)"/>" will be called only if "onLoadingData" was set to False.
		/// Please. do not to confuse the onLoadingData flag in "<see cref="ICalculatingConditionsManager.BeginUpdateData"/>" 
		/// in finishing with forceRefresh. Remember that "forceRefresh" is tha only way to refresh calculating conditions, if the
		/// onLoadingData was set to true.</param>
		/// <param name="refreshAll">if True then refresh all conditions.</param>
		/// <param name="dontUpdate">True - conditions will be just refreshed (enable/disable read-only decorations etc.), can be used just with <paramref name="forceRefresh"/> = true.</param>
		public UpdateManagerScope(ICalculatingConditionsManager manager, bool forceRefresh = false, bool refreshAll = false, bool dontUpdate = false)
		{
			Manager = manager;
			ForceRefresh = forceRefresh;
			RefreshAll = refreshAll;
			DontUpdate = dontUpdate;

			// The returned value is a bool for a single manager or an object[] of per-manager
			// values when the manager is a composite, and Dispose relies on that shape.
			PreviousScope = Manager.BeginUpdateData();
		}

		/// <summary>
		/// Finishes the scope, calling "<see cref="ICalculatingConditionsManager.EndUpdateData(bool, bool, bool)"/>" on the manager if specified. 
		/// Also restores previous refreshScope for all calculation conditions after the scope was finished.
		/// </summary>
		public void Dispose()
		{
			// A composite manager is treated as a sequence of managers paired by position with the
			// saved values.
			var managers = Manager as IEnumerable<ICalculatingConditionsManager>;
			if (managers == null && PreviousScope is bool previousScope)
			{
				// single manager
				EndUpdateData(Manager, previousScope);
				return;
			}
			// If the saved value has neither expected shape, nothing is ended.
			if (managers != null && PreviousScope is object[] previousScopes)
			{
				// multiple managers
				int idx = 0;
				foreach (var manager in managers)
				{
					// A non-bool entry becomes null, so that manager is refreshed only when
					// ForceRefresh is set.
					EndUpdateData(manager, previousScopes[idx] as bool?);
					idx++;
				}
			}
		}

		private void EndUpdateData(ICalculatingConditionsManager manager, bool? previousScope)
		{
			// Refreshes when forced or when this scope was outermost (previous value false). A
			// nested scope leaves the refresh to the outer one.
			if (ForceRefresh || (previousScope.HasValue && !previousScope.Value))
			{
				manager.EndUpdateData(raise: true, refreshAll: RefreshAll, dontUpdate: DontUpdate);
			}
		}
	}
}
