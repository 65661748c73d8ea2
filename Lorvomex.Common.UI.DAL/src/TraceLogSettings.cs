/*
 * Edits the trace log's record limit and lets the user clear the log. On Load the form reads the
 * stored limit into the numeric field. The Clear button and OK each call DALTraceListener and, on
 * success, raise LogsRefresh. OK also closes the dialog with DialogResult.OK. Any failure stays
 * inside the form and is handed to the ShowFailMessage subscriber, together with the CResult and a
 * message and title from DALResources.
 */
namespace Lorvomex.Common.UI.DAL
{
    using Lorvomex.Common.DAL;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.UI.Controls;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using AppResources = Lorvomex.Common.UI.DAL.DALResources;

    /// <summary>
    /// Okno ustawień dziennika zdarzeń (otwierane z listy zdarzeń przyciskiem "Ustawienia"): największa liczba
    /// zapisów dziennika (DALTraceListener.Get/SetMaxLogRecordsCount) i czyszczenie dziennika (DALTraceListener.ClearLog).
    /// Błędy nie są pokazywane tutaj, tylko przekazywane zdarzeniem ShowFailMessage do listy zdarzeń;
    /// po zmianie zapisów dziennika lista jest odświeżana zdarzeniem LogsRefresh.
    /// </summary>
    public class TraceLogSettings : DaltedorForm
    {
        /// <summary>
        /// Liczba zapisów, do której dziennik jest przycinany, gdy nie ustawiono żadnej.
        /// </summary>
        private const int DefaultMaxLogRecordsCount = 10000;

        /// <summary>
        /// The CResult carries the failed check's details; the subscriber decides how to show them.
        /// </summary>
        public delegate void FailEventHandler(CResult res, string message, string title);

        /// <summary>
        /// Błąd odczytu, zapisu ustawień lub czyszczenia dziennika.
        /// </summary>
        public event FailEventHandler ShowFailMessage;

        /// <summary>
        /// Zapisy dziennika się zmieniły (dziennik wyczyszczony lub przycięty do nowej liczby zapisów).
        /// </summary>
        public event Action LogsRefresh;

        private DaltedorLabel labelMaxCount;
        private NumericUpDown numericMaxCount;
        private DaltedorButton buttonClearLog;
        private DaltedorButton buttonOK;
        private DaltedorButton buttonCancel;

        public TraceLogSettings()
        {
            this.InitializeComponent();
        }

        private void TraceLogSettings_Load(object sender, EventArgs e)
        {
            CResult result = CResult.New("GetTraceLogSettings");
            // A null count means no limit is stored, so the field shows DefaultMaxLogRecordsCount
            // (10000).
            int? maxCount;
            if (result.Check(DALTraceListener.GetMaxLogRecordsCount(out maxCount)))
            {
                this.numericMaxCount.Value = maxCount ?? DefaultMaxLogRecordsCount;
            }
            else
            {
                this.OnShowFailMessage(result, AppResources.GetSettingsFailedMessage, AppResources.GetSettingsTitle);
            }
        }

        private void buttonClearLog_Click(object sender, EventArgs e)
        {
            CResult result = CResult.New("ClearTraceLog");
            // Clearing does not close the dialog, so the user can still change the limit or
            // cancel.
            if (result.Check(DALTraceListener.ClearLog()))
            {
                this.OnLogsRefresh();
            }
            else
            {
                this.OnShowFailMessage(result, AppResources.CleanLogFailedMessage, AppResources.CleanLogTitle);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            CResult result = CResult.New("SaveTraceLogSettings");
            // The cast fits in int because InitializeComponent caps the field's Maximum at
            // int.MaxValue.
            if (result.Check(DALTraceListener.SetMaxLogRecordsCount((int)this.numericMaxCount.Value)))
            {
                // Zapis przycina dziennik od razu do nowej liczby zapisów.
                this.OnLogsRefresh();
                // Setting DialogResult closes the modal form; on failure it stays open so the user
                // can retry or cancel.
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                this.OnShowFailMessage(result, AppResources.SaveSettingsFailedMessage, AppResources.SaveSettingsTitle);
            }
        }

        private void OnShowFailMessage(CResult result, string message, string title)
        {
            // With no subscriber the failure is dropped silently.
            if (this.ShowFailMessage != null)
            {
                this.ShowFailMessage(result, message, title);
            }
        }

        private void OnLogsRefresh()
        {
            if (this.LogsRefresh != null)
            {
                this.LogsRefresh();
            }
        }

        /// <summary>
        /// Cancel carries DialogResult.Cancel and is the CancelButton, so Esc closes without
        /// saving, while Enter triggers buttonOK_Click as the AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMaxCount = new DaltedorLabel();
            this.numericMaxCount = new NumericUpDown();
            this.buttonClearLog = new DaltedorButton();
            this.buttonOK = new DaltedorButton();
            this.buttonCancel = new DaltedorButton();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxCount)).BeginInit();
            base.SuspendLayout();
            this.labelMaxCount.AutoSize = true;
            this.labelMaxCount.Location = new Point(12, 15);
            this.labelMaxCount.Name = "labelMaxCount";
            this.labelMaxCount.TabIndex = 0;
            this.labelMaxCount.Text = "Maksymalna liczba zapisów dziennika:";
            this.numericMaxCount.Location = new Point(230, 12);
            this.numericMaxCount.Maximum = int.MaxValue;
            this.numericMaxCount.Name = "numericMaxCount";
            this.numericMaxCount.Size = new Size(100, 20);
            this.numericMaxCount.TabIndex = 1;
            this.buttonClearLog.Location = new Point(12, 50);
            this.buttonClearLog.Name = "buttonClearLog";
            this.buttonClearLog.Size = new Size(120, 0x17);
            this.buttonClearLog.TabIndex = 2;
            this.buttonClearLog.Text = "&Wyczyść dziennik";
            this.buttonClearLog.Click += new EventHandler(this.buttonClearLog_Click);
            this.buttonOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.buttonOK.Location = new Point(174, 90);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 0x17);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(255, 90);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 0x17);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Anuluj";
            base.AcceptButton = this.buttonOK;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(342, 125);
            base.Controls.Add(this.labelMaxCount);
            base.Controls.Add(this.numericMaxCount);
            base.Controls.Add(this.buttonClearLog);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "TraceLogSettings";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Ustawienia dziennika zdarzeń";
            base.Load += new EventHandler(this.TraceLogSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxCount)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
