/*
 * Collects a year, a month, a declaration purpose and a tax office code in a four-row table and
 * hands them to a control of type T. The year and month start at the previous month and the
 * purpose at FirstTime, while the office has no default. The click handler requires an office and
 * converts the editor values to int, enumDeclarationPurpose and string. It then shows T through
 * INavigationService, calls LoadData on it and closes the host. The constraint on T lets one type
 * be shown as navigation content and also loaded through ILoadDataCUK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorvomex.PodatekCukrowy.Controls.Winforms;
using Lorvomex.PodatekCukrowy.Interfaces;
using Lorvomex.PodatekCukrowy.Interfaces.Services;
using Lorvomex.PodatekCukrowy.Models;
using Lorvomex.PodatekCukrowy.Services;

namespace Lorvomex.PodatekCukrowy.Controls
{
    /// <summary>
    /// Asks for the period, the submission purpose and the tax office of a declaration, then opens the preview
    /// control T with the declaration generated for them and closes itself.
    /// </summary>
    public class ControlGenerateCUK<T> : ControlNavigation where T : ControlNavigation, ILoadDataCUK
    {
        private readonly INavigationService navigationService;
        private readonly SpinEdit spinEditYear = new SpinEdit();
        private readonly SpinEdit spinEditMonth = new SpinEdit();
        private readonly LookUpEdit lookUpEditPurpose = new LookUpEdit();
        private readonly LookUpEdit lookUpEditOffice = new LookUpEdit();
        private readonly SimpleButton buttonGenerate = new SimpleButton();

        public ControlGenerateCUK(INavigationService navigationService, IEnumService enumService, IOfficeCodeService officeCodeService)
        {
            this.navigationService = navigationService;
            // The previous month is the usual period of a monthly declaration.
            DateTime period = DateTime.Today.AddMonths(-1);

            spinEditYear.Properties.MinValue = 2020;
            spinEditYear.Properties.MaxValue = 2030;
            // In January the period falls in the previous year, so the year editor shows one less
            // than the current year and the month editor shows 12.
            spinEditYear.EditValue = (decimal)period.Year;
            spinEditMonth.Properties.MinValue = 1;
            spinEditMonth.Properties.MaxValue = 12;
            spinEditMonth.EditValue = (decimal)period.Month;

            // Items are matched by Oid, so the FirstTime default is set as its int value, and the
            // handler reads it back as an int before casting it to the enum.
            lookUpEditPurpose.Properties.DataSource = enumService.GetFromEnum(typeof(enumDeclarationPurpose));
            lookUpEditPurpose.Properties.DisplayMember = nameof(OidCodeNameModel.Name);
            lookUpEditPurpose.Properties.ValueMember = nameof(OidCodeNameModel.Oid);
            lookUpEditPurpose.EditValue = (int)enumDeclarationPurpose.FirstTime;

            // No office is preselected, so EditValue stays null until one is picked, and the click
            // handler checks for that.
            lookUpEditOffice.Properties.DataSource = officeCodeService.OfficeCodes;
            lookUpEditOffice.Properties.DisplayMember = nameof(OfficeCodeModel.Name);
            lookUpEditOffice.Properties.ValueMember = nameof(OfficeCodeModel.Code);

            buttonGenerate.Text = "Generuj";
            buttonGenerate.Click += buttonGenerate_Click;

            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5 };
            addRow(layout, "Rok", spinEditYear);
            addRow(layout, "Miesiąc", spinEditMonth);
            addRow(layout, "Cel złożenia", lookUpEditPurpose);
            addRow(layout, "Urząd skarbowy", lookUpEditOffice);
            layout.Controls.Add(buttonGenerate, 1, 4);
            Controls.Add(layout);
            Size = new Size(420, 180);
        }

        private static void addRow(TableLayoutPanel layout, string caption, Control editor)
        {
            // Each call adds a label and an editor, so half the current count is the next free
            // row: the third call sees 4 controls and fills row 2. The button is added after all
            // rows and gets its cell (1, 4) explicitly.
            int row = layout.Controls.Count / 2;
            layout.Controls.Add(new LabelControl { Text = caption, AutoSize = true }, 0, row);
            editor.Dock = DockStyle.Fill;
            layout.Controls.Add(editor, 1, row);
        }

        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            if (lookUpEditOffice.EditValue == null)
            {
                MessageBox.Show("Wybierz urząd skarbowy.", ModuleInfo.ApplicationName);
                return;
            }

            int year = Convert.ToInt32(spinEditYear.EditValue);
            int month = Convert.ToInt32(spinEditMonth.EditValue);
            enumDeclarationPurpose purpose = (enumDeclarationPurpose)Convert.ToInt32(lookUpEditPurpose.EditValue);
            string office = Convert.ToString(lookUpEditOffice.EditValue);

            // Size 806x720 is the preview's inner client size, as when it is loaded from XML.
            T preview = navigationService.ShowControl<T>("Podgląd deklaracji", new Size(806, 720), true);
            // LoadData runs only after the control is shown; if ShowControl returns null nothing
            // is loaded, but the host is still closed.
            preview?.LoadData(year, month, purpose, office);
            Host?.Close(true);
        }
    }
}
