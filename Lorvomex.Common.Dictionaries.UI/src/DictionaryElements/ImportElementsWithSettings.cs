/*
 * Base for element imports that carry an ImportElemsSettings object. The constructor keeps a
 * default settings instance when given null. The class can show a modal settings dialog that hosts
 * a supplied control, and it exposes the ID/foreign-key import flag read from the settings.
 */
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Dictionaries.UI.DictionaryElements
{
    public class ImportElementsWithSettings : ImportWithIdKf
    {
        protected ImportElemsSettings settings = new ImportElemsSettings();

        public ImportElementsWithSettings(ImportElemsSettings settings)
        {
            if (settings != null)
                this.settings = settings;
        }

        internal virtual DialogResult ShowSettingDialog(DaltedorUIControl settingsCtrl)
        {
            // A missing control yields Cancel without opening any form.
            if (settingsCtrl == null)
                return DialogResult.Cancel;
            using (ImportElementsSettingsForm settingsForm = new ImportElementsSettingsForm())
            {
                settingsForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                // The form is sized to the control's minimum size so the hosted control fits.
                settingsForm.ClientSize = settingsCtrl.MinimumSize;
                settingsForm.StartPosition = FormStartPosition.CenterParent;

                // The dialog result comes from the modal run and is returned once the form is
                // disposed.
                return FOGS.RunControl(settingsCtrl, "Ustawienia importu", settingsForm, null, FOGS.RunState.Modal, DaltedorStandardIcons.Settings).ModalResult;
            }
        }

        public bool ImportIdFk
        {
            // This is guarded against null because a subclass can reassign the protected field.
            get { return settings != null && settings.ImportIdFk; }  
        }

    }
}
