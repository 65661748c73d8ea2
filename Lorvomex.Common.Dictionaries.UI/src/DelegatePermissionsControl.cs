/*
 * Builds the dictionary sharing panel: a grid of users who hold delegated permissions to one
 * dictionary fills the control, with a bottom row of buttons to add users, delete the selected
 * ones, save and close. Adding relies on the static SelectUsersHandler, which the host must assign
 * before the control is created for the Add button to start enabled. The grid control keeps the
 * pending rows and the deleted delegations, and Save asks it to write only when one of them shows
 * a change. The file also defines the exception for a denied dictionary modification.
 */
using System;
using System.Windows.Forms;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Dictionaries.UI
{
    /// <summary>
    /// Wybór użytkowników (okno wyboru dostarcza moduł, np. Hierarchie); null - nic nie wybrano.
    /// </summary>
    public delegate IUser[] SelectUsersDelegate();

    /// <summary>
    /// Udostępnianie słownika: lista użytkowników, którym delegowano uprawnienia do słownika (DelegatePermissionsMasterControl),
    /// z przyciskami dodania użytkowników (SelectUsersHandler), usunięcia zaznaczonych i zapisu.
    /// </summary>
    [DaltedorADMHelp(HelpKeyWord = "176180")]
    public class DelegatePermissionsControl : DaltedorUIControl
    {
        /// <summary>
        /// Okno wyboru użytkowników, wspólne dla programu; bez niego dodawanie użytkowników jest niedostępne.
        /// </summary>
        public static SelectUsersDelegate SelectUsersHandler;

        private readonly DelegatePermissionsMasterControl masterControl;
        private readonly DaltedorButton buttonAdd;
        private readonly DaltedorButton buttonDelete;
        private readonly DaltedorButton buttonSave;
        private readonly DaltedorButton buttonClose;

        public DelegatePermissionsControl(IDict dict)
        {
            Label = "Udostępnianie słownika";

            masterControl = new DelegatePermissionsMasterControl();
            masterControl.Dock = DockStyle.Fill;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;

            // Buttons are created Close first because the panel flows right to left, so Close ends
            // up rightmost and Add leftmost.
            buttonClose = CreateButton("&Zamknij", ButtonClose_Click);
            buttonSave = CreateButton("Za&pisz", ButtonSave_Click);
            buttonDelete = CreateButton("&Usuń", ButtonDelete_Click);
            buttonAdd = CreateButton("&Dodaj użytkowników", ButtonAdd_Click);
            // Checked only once, here; assigning SelectUsersHandler later does not enable the
            // button.
            buttonAdd.Enabled = SelectUsersHandler != null;
            buttons.Controls.AddRange(new Control[] { buttonClose, buttonSave, buttonDelete, buttonAdd });

            Controls.Add(masterControl);
            Controls.Add(buttons);
            MinimumSize = new System.Drawing.Size(400, 300);

            masterControl.Dict = dict;
        }

        private static DaltedorButton CreateButton(string text, EventHandler click)
        {
            DaltedorButton button = new DaltedorButton();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            return button;
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            if (SelectUsersHandler == null)
                return;
            // A null return means nothing was chosen, and the grid is left as it was.
            IUser[] users = SelectUsersHandler();
            if (users != null)
                masterControl.AddUsers(users);
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            masterControl.DeleteSelectedUsers();
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            // Deletions are tracked apart from HasChanges, so a save with only removed users still
            // writes; with neither pending, nothing is written.
            if (masterControl.HasChanges || masterControl.DeletedUserDelegations.Count > 0)
                masterControl.WriteDataHR(false);
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // Without a hosting form the click does nothing.
            if (ParentForm != null)
                ParentForm.Close();
        }
    }

    /// <summary>
    /// Brak uprawnienia do modyfikacji słownika.
    /// </summary>
    public class DictModifyPermissionDeniedException : EVRIVIKException
    {
        /// <summary>
        /// The dictionary name is formatted into the resource message.
        /// </summary>
        public DictModifyPermissionDeniedException(string dictName)
            : base(EVRIVIKUtility.FormatString(Resource.NoPermissionToModifyDictionary, dictName))
        {
        }
    }
}
