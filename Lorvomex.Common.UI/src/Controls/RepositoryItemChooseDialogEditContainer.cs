using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.OGS;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Edytor komórki siatki z przyciskiem, który otwiera okno wyboru z listą (kontrolką DaltedorMasterGrid); wartością
    /// edytora jest identyfikator wybranego wiersza. Tekst wyświetlany w komórce dostarcza obsługa zdarzenia DisplayingText.
    /// </summary>
    public class RepositoryItemChooseDialogEditContainer : RepositoryItemButtonEdit
    {
        private readonly string title;
        private readonly DaltedorMasterGrid master;

        /// <summary>
        /// Przed otwarciem okna wyboru: Cancel blokuje otwarcie.
        /// </summary>
        public event EventHandler<CancelEventArgs> ShowingChooseDialog;

        /// <summary>
        /// Przed otwarciem okna wyboru: odświeżenie danych listy; Cancel - obsługa sama zadbała o dane (Read mówi,
        /// czy dane są odczytane), bez Cancel lista odczytuje dane sama.
        /// </summary>
        public event EventHandler<ReloadMasterControlDataEventArgs> ReloadingMasterData;

        /// <summary>
        /// Tekst wyświetlany w komórce dla wartości edytora.
        /// </summary>
        public event EventHandler<DisplayTextControlDataEventArgs> DisplayingText;

        public RepositoryItemChooseDialogEditContainer(string title, DaltedorMasterGrid master)
        {
            this.title = title;
            this.master = master;
            TextEditStyle = TextEditStyles.DisableTextEditor;
            ButtonClick += OnButtonClick;
        }

        /// <summary>
        /// Lista, z której wybierany jest wiersz.
        /// </summary>
        public DaltedorMasterGrid Master
        {
            get { return master; }
        }

        public override string GetDisplayText(object editValue)
        {
            DisplayTextControlDataEventArgs args = new DisplayTextControlDataEventArgs(base.GetDisplayText(editValue), editValue);
            if (DisplayingText != null)
                DisplayingText(this, args);
            return args.DisplayingText;
        }

        private void OnButtonClick(object sender, ButtonPressedEventArgs e)
        {
            CancelEventArgs showing = new CancelEventArgs(false);
            if (ShowingChooseDialog != null)
                ShowingChooseDialog(this, showing);
            if (showing.Cancel)
                return;

            ReloadMasterControlDataEventArgs reload = new ReloadMasterControlDataEventArgs(master, false);
            if (ReloadingMasterData != null)
                ReloadingMasterData(this, reload);
            if (!reload.Cancel)
                master.ReadDataHR();

            DialogResult result;
            using (DaltedorForm form = new DaltedorForm())
            {
                result = FOGS.RunControl(master, title, form, FOGS.RunState.Modal).ModalResult;
                // Lista służy kolejnym wyborom: nie jest niszczona razem z oknem.
                form.Controls.Remove(master);
            }
            if (result != DialogResult.OK)
                return;

            IIdentifiable row = master.CurrentRowData as IIdentifiable;
            BaseEdit editor = sender as BaseEdit;
            if (row != null && editor != null)
                editor.EditValue = row.Id;
        }
    }
}
