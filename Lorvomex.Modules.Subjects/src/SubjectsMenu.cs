/*
 * Builds the module's menu with a single Persons item under Tools, keyed by MI_PERSONS. Its
 * handler brings an already open persons window to the front or else opens a new non-modal one.
 */
using System;

using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.Resources;

using Lorvomex.Common.Subjects.UI;
using Lorvomex.Common.Defs;
using Interfaces = Lorvomex.Common.UI.Controls.Interfaces;

namespace Lorvomex.Modules.Subjects
{
	class SubjectsMenu : CModuleMenu
	{
		#region constructor(s)
		public SubjectsMenu()
			: base(new Interfaces.IModuleMenuItem[] { })
		{
		    Add(new CModuleMenuItem(MI_PERSONS,
					MenuItemPredefinedLocation.Tools,
					new DaltedorToolStripMenuItem("&Osoby", DaltedorStandardIcons.User, OnInvokePersonsForm, true)));
		}
		#endregion

    /// <summary>
    /// SubjectsModule looks up this key to show the item when a user logs on and to hide it when
    /// the user logs off.
    /// </summary>
    internal const string MI_PERSONS = "COMMON_PERSONS";

    private void OnInvokePersonsForm(object sender, EventArgs args)
		{
			// An existing MDI child holding a PersonsControl is activated, so a second persons
			// window is not opened next to it.
			if (!FOGS.ActivateMdiChildWithControlOfType(typeof(PersonsControl)))
				EVRIVIKUtility.Verify(FOGS.RunControl(new PersonsControl(), "Osoby", FOGS.RunState.NonModal, DaltedorStandardIcons.User));
		}

		private void OnInvokeSubjectsForm(object sender, EventArgs args)
		{
			if (!FOGS.ActivateMdiChildWithControlOfType(typeof(SubjectsControl)))
				EVRIVIKUtility.Verify(FOGS.RunControl(new SubjectsControl(), "Podmioty", FOGS.RunState.NonModal, DaltedorStandardIcons.Contractors));
		}
	}
}
