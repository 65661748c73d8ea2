/*
 * Shows a sugar-fee declaration (the `CUK` model) in a tabbed form and writes it back to XML. The
 * declaration comes either from the data adapter for a given year, month, purpose and office, or
 * from an XML file. Both `LoadData` overloads store the result in the shared `source` field and
 * then call `prepareBinding`. That method strips every existing binding in the control tree and
 * rebinds the header, declaration positions, taxpayer and analysis grid to the new object. The
 * save button works on whatever `source` holds at that moment, including edits the bindings have
 * already pushed into it.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Validation;
using EnumData = Lorvomex.PodatekCukrowy.Models.OidCodeNameModel;
using OfficeData = Lorvomex.PodatekCukrowy.Models.OfficeCodeModel;
using Lorvomex.PodatekCukrowy.Controls.Winforms;
using Lorvomex.PodatekCukrowy.DataAdapters._2_1_0E;
using Lorvomex.PodatekCukrowy.Interfaces;
using Lorvomex.PodatekCukrowy.Interfaces.Services;
using Lorvomex.PodatekCukrowy.Services;
using Lorvomex.PodatekCukrowy.Services._2_1_0E;
using Lorvomex.PodatekCukrowy.XML._2_1_0E;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Forms;

namespace Lorvomex.PodatekCukrowy.Controls._2_1_0E
{
    public partial class ControlPreviewCUK : ControlNavigation, ILoadDataCUK
    {
        /// <summary>
        /// Injected collaborators. The office-code and enum services feed the two lookup editors.
        /// The serializer reads and writes the XML. The data adapter builds a declaration from
        /// application data. `showMessage` and `shellNavigator` provide the warning, question and
        /// info dialogs.
        /// </summary>
        private readonly IOfficeCodeService officeCodeService;
        private readonly IEnumService enumService;
        private readonly IShowMessage showMessage;
        private readonly IShellNavigator shellNavigator;
        private readonly ICUKSerializerService cukSerializerService;
        private readonly CUKDataAdapter cukDataAdapter;

        /// <summary>
        /// The declaration currently shown and the object every binding points at. It is null
        /// before the first load. A failed XML load also sets it to null, and the save handler then
        /// refuses to write.
        /// </summary>
        private CUK source;

        /// <summary>
        /// Only stores the services and builds the controls. Nothing is bound until one of the
        /// `LoadData` overloads runs.
        /// </summary>
        public ControlPreviewCUK(
            IOfficeCodeService officeCodeService,
            IEnumService enumService,
            ICUKSerializerService cukSerializerService,
            CUKDataAdapter cukDataAdapter,
            IShowMessage showMessage,
            IShellNavigator shellNavigator
        )
        {
            this.officeCodeService = officeCodeService;
            this.enumService = enumService;
            this.cukSerializerService = cukSerializerService;
            this.cukDataAdapter = cukDataAdapter;
            this.showMessage = showMessage;
            this.shellNavigator = shellNavigator;
            this.InitializeComponent();
        }

        public void LoadData(int year, int month, enumDeclarationPurpose enumDeclarationPurpose, string office)
        {
            // The adapter assembles the declaration for the requested period, purpose and office
            // code. The result is used by `prepareBinding` without a null check.
            this.source = this.cukDataAdapter.GetData(
                year,
                month,
                enumDeclarationPurpose,
                office
            );

            // The bindings are built from the freshly loaded source. Each call replaces the
            // bindings on the same editors.
            this.prepareBinding();
        }

        public void LoadData(string xmlPath)
        {
            // A null result from the serializer means the file could not be read into a
            // declaration.
            this.source = this.cukSerializerService.LoadDataFromXml(new FileInfo(xmlPath));

            // On failure the method returns before rebinding, so the editors keep their existing
            // bindings and only the warning, which names the path, is shown.
            if (this.source == null)
            {
                this.showMessage.ShowWarning($"Nie udało się załadować poprawnie pliku z lokalizacji {xmlPath}");
                return;
            }

            this.prepareBinding();
        }

        /// <summary>
        /// Walks the whole control tree depth first. The bound editors sit several levels down,
        /// inside group controls, a scrollable panel and tab pages. Clearing only the top-level
        /// collection would leave their old bindings in place. WinForms then throws when the same
        /// `EditValue` property is bound a second time.
        /// </summary>
        private static void clearBindings(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                control.DataBindings.Clear();
                clearBindings(control.Controls);
            }
        }

        private void prepareBinding()
        {
            // Must run before any `DataBindings.Add` below. A second load would otherwise collide
            // with the bindings from the first one. It also leaves optional editors, such as
            // `P_ORDZU` or the unused taxpayer group, unbound when their branch is skipped.
            clearBindings(this.Controls);

            //Nagłówek
            this.lookUpEditOffice.Properties.DataSource = this.officeCodeService.OfficeCodes;
            // The office lookup stores the code and shows the name. The bound `KodUrzedu` value is
            // therefore matched against `Code` in the service's list.
            this.lookUpEditOffice.Properties.DisplayMember = nameof(OfficeData.Name);
            this.lookUpEditOffice.Properties.KeyMember = nameof(OfficeData.Code);
            this.lookUpEditOffice.Properties.ValueMember = nameof(OfficeData.Code);

            this.lookUpEditPurpose.Properties.DataSource = this.enumService.GetFromEnum(typeof(enumDeclarationPurpose));
            this.lookUpEditPurpose.Properties.DisplayMember = nameof(EnumData.Name);
            // The key member is a composite of `Oid` and `Code` joined by a semicolon. The stored
            // value is only the `Oid`, so `CelZlozenia.Value` must hold the enum's `Oid` to
            // display a name.
            this.lookUpEditPurpose.Properties.KeyMember = nameof(EnumData.Oid) + ";" + nameof(EnumData.Code);
            this.lookUpEditPurpose.Properties.ValueMember = nameof(EnumData.Oid);

            // Every binding enables formatting and uses `OnPropertyChanged`, so any change in an
            // editor is written into `source` at once, not on validation. The header editors are
            // read-only in the designer, so here this only matters for display.
            this.textEditSystemCode.DataBindings.Add("EditValue", this.source, "Naglowek.KodFormularza.KodSystemowy", true, DataSourceUpdateMode.OnPropertyChanged);
            this.textEditSchemaVersion.DataBindings.Add("EditValue", this.source, "Naglowek.KodFormularza.WersjaSchemy", true, DataSourceUpdateMode.OnPropertyChanged);
            this.lookUpEditPurpose.DataBindings.Add("EditValue", this.source, "Naglowek.CelZlozenia.Value", true, DataSourceUpdateMode.OnPropertyChanged);
            this.dateEditCreationDate.DataBindings.Add("EditValue", this.source, "Naglowek.DataWytworzeniaCUK", true, DataSourceUpdateMode.OnPropertyChanged);
            this.textEditVariant.DataBindings.Add("EditValue", this.source, "Naglowek.WariantFormularza", true, DataSourceUpdateMode.OnPropertyChanged);
            this.lookUpEditOffice.DataBindings.Add("EditValue", this.source, "Naglowek.KodUrzedu", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEditYear.DataBindings.Add("EditValue", this.source, "Naglowek.Rok", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEditMonth.DataBindings.Add("EditValue", this.source, "Naglowek.Miesiac", true, DataSourceUpdateMode.OnPropertyChanged);

            // Positions `P_11` to `P_41` are numeric amounts, volumes and sugar masses. Their
            // read-only spin editors apply the ml, g and zł masks set in the designer.
            this.spinEdit_P_11.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_11", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_12.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_12", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_13.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_13", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_14.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_14", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_15.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_15", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_16.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_16", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_17.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_17", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_18.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_18", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_19.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_19", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_20.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_20", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_21.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_21", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_22.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_22", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_23.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_23", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_24.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_24", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_25.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_25", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_26.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_26", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_27.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_27", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_28.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_28", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_29.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_29", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_30.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_30", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_31.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_31", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_32.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_32", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_33.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_33", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_34.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_34", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_35.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_35", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_36.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_36", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_37.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_37", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_38.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_38", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_39.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_39", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_40.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_40", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEdit_P_41.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_41", true, DataSourceUpdateMode.OnPropertyChanged);

            // The contact fields `P_42` to `P_44` are not read-only. Typed values go straight into
            // `source` and end up in the saved XML.
            this.textEdit_P_42.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_42", true, DataSourceUpdateMode.OnPropertyChanged);
            this.textEdit_P_43.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_43", true, DataSourceUpdateMode.OnPropertyChanged);
            this.textEdit_P_44.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_44", true, DataSourceUpdateMode.OnPropertyChanged);

            // A purpose value of 2 is the only case that binds and shows the `P_ORDZU`
            // justification field. For any other value the field and its label are hidden and stay
            // unbound. So loading a declaration with 1 after one with 2 hides the field again.
            if (this.source.Naglowek.CelZlozenia.Value == 2)
            {
                this.textEdit_P_ORDZU.DataBindings.Add("EditValue", this.source, "Deklaracja.PozycjeSzczegolowe.P_ORDZU", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textEdit_P_ORDZU.Visible = true;
                this.labelControl_P_ORDZU.Visible = true;
            }
            else
            {
                this.textEdit_P_ORDZU.Visible = false;
                this.labelControl_P_ORDZU.Visible = false;
            }

            // The non-natural-person branch is checked first, so if both subject variants are set,
            // only the non-natural one is shown. If neither is set, both groups are hidden and no
            // subject editor is bound.
            if (this.source.Podmiot1.OsobaNiefizyczna != null)
            {
                this.groupControlFizyczna.Visible = false;
                this.groupControlNiefizyczna.Visible = true;

                this.textEditNiefizycznaNIP.DataBindings.Add("EditValue", this.source, "Podmiot1.OsobaNiefizyczna.NIP", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textEditNiefizycznaPelnaNazwa.DataBindings.Add("EditValue", this.source, "Podmiot1.OsobaNiefizyczna.PelnaNazwa", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textEditNiefizycznaEmail.DataBindings.Add("EditValue", this.source, "Podmiot1.OsobaNiefizyczna.Email", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textEditNiefizycznaTel.DataBindings.Add("EditValue", this.source, "Podmiot1.OsobaNiefizyczna.Telefon", true, DataSourceUpdateMode.OnPropertyChanged);
            }
            else if (this.source.Podmiot1.OsobaFizyczna != null)
            {
                this.groupControlFizyczna.Visible = true;
                this.groupControlNiefizyczna.Visible = false;

                this.textEditFizycznaNIP.DataBindings.Add("EditValue", this.source, "Podmiot1.OsobaFizyczna.NIP", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textEditImiePierwsze.DataBindings.Add("EditValue", this.source, "Podmiot1.OsobaFizyczna.ImiePierwsze", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textEditNazwisko.DataBindings.Add("EditValue", this.source, "Podmiot1.OsobaFizyczna.Nazwisko", true, DataSourceUpdateMode.OnPropertyChanged);
                this.dateEditDataUrodzenia.DataBindings.Add("EditValue", this.source, "Podmiot1.OsobaFizyczna.DataUrodzenia", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textEditFizycznaEmail.DataBindings.Add("EditValue", this.source, "Podmiot1.OsobaFizyczna.Email", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textEditFizycznaTel.DataBindings.Add("EditValue", this.source, "Podmiot1.OsobaFizyczna.Telefon", true, DataSourceUpdateMode.OnPropertyChanged);
            }
            else
            {
                this.groupControlFizyczna.Visible = false;
                this.groupControlNiefizyczna.Visible = false;
            }

            //Analiza
            this.gridControl1.DataSource = this.source.Analiza.Dokument;
            // These view options are reapplied on each load with the same values: master-detail
            // off, group panel hidden, auto-filter row shown.
            this.gridViewDocuments.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewDocuments.OptionsView.ShowGroupPanel = false;
            this.gridViewDocuments.OptionsView.ShowAutoFilterRow = true;
        }

        /// <summary>
        /// Save flow, in order: require a loaded declaration, obtain acceptance of the legal
        /// notices if not yet given, ask for a target file, serialize, show any validation
        /// warnings, then confirm. Any exception along the way is reduced to an error message.
        /// </summary>
        private void barButtonItemSaveXML_ItemClick(
            object sender,
            DevExpress.XtraBars.ItemClickEventArgs e
        )
        {
            try
            {
                if (this.source == null)
                {
                    this.showMessage.ShowWarning("Nie wygenerowano poprawnego pliku, zapis niemożliwy!");
                    return;
                }

                // A `Pouczenia` value of `0m` means the notices were not accepted. Answering No
                // aborts before the file dialog. Answering yes sets `1m` on `source`, so later
                // saves of the same object skip the question, even if this save's dialog is
                // cancelled.
                if (this.source.Deklaracja.Pouczenia == 0m)
                {
                    string pouczenie = "W przypadku niewpłacenia w obowiązujących terminach kwoty z poz. 41 lub wpłacenia jej w niepełnej wysokości niniejsza informacja stanowi podstawę do wystawienia tytułu wykonawczego, zgodnie z przepisami ustawy z dnia 17 czerwca 1966 r.o postępowaniu egzekucyjnym w administracji(Dz.U.z 2020 r.poz. 1427, z późn. zm.).\nZa podanie nieprawdy lub zatajenie prawdy i przez to narażenie podatku na uszczuplenie grozi odpowiedzialność przewidziana w Kodeksie karnym skarbowym.";

                    if (this.shellNavigator.AskUser($"Czy akceptujesz treść poniższych pouczeń?\n{pouczenie}") == MessageBoxResult.No)
                    {
                        return;
                    }

                    this.source.Deklaracja.Pouczenia = 1m;
                }

                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.OverwritePrompt = true;
                    saveFileDialog.Filter = "Pliki XML (*.xml)|*.xml";
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.DefaultExt = "xml";
                    // The default name is built from month then year. For example, month 12 and
                    // year 2020 give `CUK_12_2020.xml`. `OverwritePrompt` asks before an existing
                    // file is replaced.
                    saveFileDialog.FileName = $"CUK_{this.source.Naglowek.Miesiac}_{this.source.Naglowek.Rok}.xml";

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The serializer writes the file and returns validation warnings. An empty
                        // list means nothing to report.
                        List<string> warnings = this.cukSerializerService.CUKSaveDataToXml(this.source, saveFileDialog.FileName);

                        // Warnings are shown for information only. The "file saved" message that
                        // follows still appears after them.
                        if (warnings.Count > 0)
                        {
                            this.showMessage.ShowValidationResultInfo(
                                "Wyniki walidacji deklaracji",
                                new ValidationResult
                                {
                                    Warnings = warnings
                                }
                            );
                        }

                        this.shellNavigator.ShowInfo("Plik został zapisany");
                    }
                }
            }
            catch (Exception ex)
            {
                this.showMessage.ShowError(ex.Message);
            }
        }
    }
}
