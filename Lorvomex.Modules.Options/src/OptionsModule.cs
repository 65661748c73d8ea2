using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.UI.OGS;

namespace Lorvomex.Modules.Options
{
	/// <summary>
	/// Moduł ustawień programu: dokłada do menu głównego okna (FOGS) pozycję, która otwiera okno
	/// ustawień z opcjami wszystkich załadowanych modułów (IWinFormsConfigurableModule).
	/// </summary>
	public sealed class OptionsModule : CModule, IModuleMenuProvider
	{
		private const string MODULE_GUID = BuiltInConstants.Modules.OptionsModule;

		private const string MI_OPTIONS = "Options";

		protected override string ModuleGuid()
		{
			return MODULE_GUID;
		}

		protected override string ModuleName()
		{
			return "Ustawienia programu";
		}

		protected override string ModuleDesc()
		{
			return "Okno ustawień modułów programu";
		}

		#region IModuleMenuProvider Members

		private CModuleMenu PrepareModuleMenu()
		{
			CModuleMenu menu = new CModuleMenu();

			menu.Add(new CModuleMenuItem(
				OptionsModule.MI_OPTIONS,
				MenuItemPredefinedLocation.ApplicationSettings,
				new DaltedorToolStripMenuItem("&Ustawienia", DaltedorStandardIcons.Options, Menu_Options)
				));

			return menu;
		}

		public IModuleMenu Menu
		{
			get
			{
				return PrepareModuleMenu();
			}
		}

		#endregion

		/// <summary>
		/// Opens the options dialog over the main window with the modules loaded at that moment.
		/// </summary>
		private void Menu_Options(object sender, EventArgs args)
		{
			CResult result = CResult.New("Menu_Options");
			try
			{
				IModule[] modules;
				result.Add(FModules.GetModules(out modules));
				if (result.Success)
				{
					using (FormModulesOptions form = new FormModulesOptions(modules))
					{
						form.ShowDialog(FOGS.MainWindowHandle);
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			if (!result.Success)
			{
				UserInteraction.ShowResult(result);
			}
		}
	}
}
