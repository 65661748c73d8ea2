namespace Lorvomex.PodatekCukrowy.Controls._2_1_0E
{
    partial class ControlPreviewCUK
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPreviewCUK));
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditYear = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditMonth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlKodSystemowy = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCelZlozenia = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDataWytorzeniaJPK = new DevExpress.XtraEditors.LabelControl();
            this.labelControlWersjaSchemy = new DevExpress.XtraEditors.LabelControl();
            this.labelControlWariantFormularza = new DevExpress.XtraEditors.LabelControl();
            this.dateEditCreationDate = new DevExpress.XtraEditors.DateEdit();
            this.textEditSystemCode = new DevExpress.XtraEditors.TextEdit();
            this.textEditSchemaVersion = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditPurpose = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditVariant = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditOffice = new DevExpress.XtraEditors.LookUpEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControlNiefizyczna = new DevExpress.XtraEditors.GroupControl();
            this.textEditNiefizycznaTel = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlNIP = new DevExpress.XtraEditors.LabelControl();
            this.textEditNiefizycznaEmail = new DevExpress.XtraEditors.TextEdit();
            this.textEditNiefizycznaNIP = new DevExpress.XtraEditors.TextEdit();
            this.labelControlEmail = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPelnaNazwa = new DevExpress.XtraEditors.LabelControl();
            this.textEditNiefizycznaPelnaNazwa = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.dateEditDataUrodzenia = new DevExpress.XtraEditors.DateEdit();
            this.textEditNazwisko = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEditFizycznaTel = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEditFizycznaEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.textEditImiePierwsze = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlImie = new DevExpress.XtraEditors.LabelControl();
            this.textEditFizycznaNIP = new DevExpress.XtraEditors.TextEdit();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl_P_ORDZU = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_P_ORDZU = new DevExpress.XtraEditors.TextEdit();
            this.spinEdit_P_40 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_41 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_P_42 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_P_44 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_P_43 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.spinEdit_P_39 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_P_38 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl42 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl43 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_36 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_37 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_P_35 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_34 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.spinEdit_P_33 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_P_32 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl40 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl41 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_30 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_31 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_P_29 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_28 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.spinEdit_P_27 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_P_26 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_25 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_P_24 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_23 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.groupControlDeclaration2 = new DevExpress.XtraEditors.GroupControl();
            this.spinEdit_P_22 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_P_21 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_19 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_18 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_20 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_P_17 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_16 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.groupControlDeclaration1 = new DevExpress.XtraEditors.GroupControl();
            this.spinEdit_P_15 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_P_14 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_13 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_P_12 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_P_11 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridViewDocuments = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItemSaveXML = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.groupControlFizyczna = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCreationDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCreationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSystemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSchemaVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPurpose.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditVariant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOffice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNiefizyczna)).BeginInit();
            this.groupControlNiefizyczna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNiefizycznaTel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNiefizycznaEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNiefizycznaNIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNiefizycznaPelnaNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwisko.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFizycznaTel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFizycznaEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImiePierwsze.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFizycznaNIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            this.groupControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_P_ORDZU.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_40.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_41.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_P_42.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_P_44.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_P_43.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_39.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_38.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_36.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_37.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_35.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_34.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_33.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_32.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_30.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_31.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_29.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_28.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_27.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_26.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_25.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_24.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_23.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDeclaration2)).BeginInit();
            this.groupControlDeclaration2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_22.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_21.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_19.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_18.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_20.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_17.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_16.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDeclaration1)).BeginInit();
            this.groupControlDeclaration1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_11.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFizyczna)).BeginInit();
            this.groupControlFizyczna.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(679, 57);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(34, 13);
            this.labelControl4.TabIndex = 89;
            this.labelControl4.Text = "Miesiąc";
            // 
            // spinEditYear
            // 
            this.spinEditYear.EditValue = new decimal(new int[] { 2020, 0, 0, 0 });
            this.spinEditYear.Location = new System.Drawing.Point(719, 30);
            this.spinEditYear.Name = "spinEditYear";
            this.spinEditYear.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditYear.Properties.MaskSettings.Set("mask", "d");
            this.spinEditYear.Properties.MaxValue = new decimal(new int[] { 2030, 0, 0, 0 });
            this.spinEditYear.Properties.MinValue = new decimal(new int[] { 2020, 0, 0, 0 });
            this.spinEditYear.Properties.ReadOnly = true;
            this.spinEditYear.Size = new System.Drawing.Size(43, 20);
            this.spinEditYear.TabIndex = 88;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(695, 33);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(18, 13);
            this.labelControl3.TabIndex = 87;
            this.labelControl3.Text = "Rok";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(31, 57);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(54, 13);
            this.labelControl2.TabIndex = 86;
            this.labelControl2.Text = "Kod urzędu";
            // 
            // spinEditMonth
            // 
            this.spinEditMonth.EditValue = new decimal(new int[] { 12, 0, 0, 0 });
            this.spinEditMonth.Location = new System.Drawing.Point(719, 54);
            this.spinEditMonth.Name = "spinEditMonth";
            this.spinEditMonth.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditMonth.Properties.MaskSettings.Set("mask", "d");
            this.spinEditMonth.Properties.MaxValue = new decimal(new int[] { 12, 0, 0, 0 });
            this.spinEditMonth.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinEditMonth.Properties.ReadOnly = true;
            this.spinEditMonth.Size = new System.Drawing.Size(43, 20);
            this.spinEditMonth.TabIndex = 90;
            // 
            // labelControlKodSystemowy
            // 
            this.labelControlKodSystemowy.Location = new System.Drawing.Point(10, 33);
            this.labelControlKodSystemowy.Name = "labelControlKodSystemowy";
            this.labelControlKodSystemowy.Size = new System.Drawing.Size(75, 13);
            this.labelControlKodSystemowy.TabIndex = 81;
            this.labelControlKodSystemowy.Text = "Kod systemowy";
            // 
            // labelControlCelZlozenia
            // 
            this.labelControlCelZlozenia.Location = new System.Drawing.Point(303, 33);
            this.labelControlCelZlozenia.Name = "labelControlCelZlozenia";
            this.labelControlCelZlozenia.Size = new System.Drawing.Size(57, 13);
            this.labelControlCelZlozenia.TabIndex = 84;
            this.labelControlCelZlozenia.Text = "Cel złożenia";
            // 
            // labelControlDataWytorzeniaJPK
            // 
            this.labelControlDataWytorzeniaJPK.Location = new System.Drawing.Point(502, 33);
            this.labelControlDataWytorzeniaJPK.Name = "labelControlDataWytorzeniaJPK";
            this.labelControlDataWytorzeniaJPK.Size = new System.Drawing.Size(46, 13);
            this.labelControlDataWytorzeniaJPK.TabIndex = 85;
            this.labelControlDataWytorzeniaJPK.Text = "Data CUK";
            // 
            // labelControlWersjaSchemy
            // 
            this.labelControlWersjaSchemy.Location = new System.Drawing.Point(155, 33);
            this.labelControlWersjaSchemy.Name = "labelControlWersjaSchemy";
            this.labelControlWersjaSchemy.Size = new System.Drawing.Size(73, 13);
            this.labelControlWersjaSchemy.TabIndex = 82;
            this.labelControlWersjaSchemy.Text = "Wersja schemy";
            // 
            // labelControlWariantFormularza
            // 
            this.labelControlWariantFormularza.Location = new System.Drawing.Point(502, 57);
            this.labelControlWariantFormularza.Name = "labelControlWariantFormularza";
            this.labelControlWariantFormularza.Size = new System.Drawing.Size(92, 13);
            this.labelControlWariantFormularza.TabIndex = 83;
            this.labelControlWariantFormularza.Text = "Wariant formularza";
            // 
            // dateEditCreationDate
            // 
            this.dateEditCreationDate.EditValue = null;
            this.dateEditCreationDate.Location = new System.Drawing.Point(554, 30);
            this.dateEditCreationDate.Name = "dateEditCreationDate";
            this.dateEditCreationDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditCreationDate.Properties.DisplayFormat.FormatString = "G";
            this.dateEditCreationDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditCreationDate.Properties.EditFormat.FormatString = "G";
            this.dateEditCreationDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditCreationDate.Properties.MaskSettings.Set("mask", "G");
            this.dateEditCreationDate.Properties.ReadOnly = true;
            this.dateEditCreationDate.Size = new System.Drawing.Size(118, 20);
            this.dateEditCreationDate.TabIndex = 80;
            // 
            // textEditSystemCode
            // 
            this.textEditSystemCode.Location = new System.Drawing.Point(89, 30);
            this.textEditSystemCode.Name = "textEditSystemCode";
            this.textEditSystemCode.Properties.ReadOnly = true;
            this.textEditSystemCode.Size = new System.Drawing.Size(60, 20);
            this.textEditSystemCode.TabIndex = 91;
            // 
            // textEditSchemaVersion
            // 
            this.textEditSchemaVersion.Location = new System.Drawing.Point(234, 30);
            this.textEditSchemaVersion.Name = "textEditSchemaVersion";
            this.textEditSchemaVersion.Properties.ReadOnly = true;
            this.textEditSchemaVersion.Size = new System.Drawing.Size(63, 20);
            this.textEditSchemaVersion.TabIndex = 92;
            // 
            // lookUpEditPurpose
            // 
            this.lookUpEditPurpose.Location = new System.Drawing.Point(366, 30);
            this.lookUpEditPurpose.Name = "lookUpEditPurpose";
            this.lookUpEditPurpose.Properties.ReadOnly = true;
            this.lookUpEditPurpose.Size = new System.Drawing.Size(130, 20);
            this.lookUpEditPurpose.TabIndex = 93;
            // 
            // textEditVariant
            // 
            this.textEditVariant.Location = new System.Drawing.Point(600, 54);
            this.textEditVariant.Name = "textEditVariant";
            this.textEditVariant.Properties.ReadOnly = true;
            this.textEditVariant.Size = new System.Drawing.Size(72, 20);
            this.textEditVariant.TabIndex = 94;
            // 
            // lookUpEditOffice
            // 
            this.lookUpEditOffice.Location = new System.Drawing.Point(89, 54);
            this.lookUpEditOffice.Name = "lookUpEditOffice";
            this.lookUpEditOffice.Properties.ReadOnly = true;
            this.lookUpEditOffice.Size = new System.Drawing.Size(407, 20);
            this.lookUpEditOffice.TabIndex = 95;
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.labelControlKodSystemowy);
            this.groupControl1.Controls.Add(this.lookUpEditOffice);
            this.groupControl1.Controls.Add(this.dateEditCreationDate);
            this.groupControl1.Controls.Add(this.textEditVariant);
            this.groupControl1.Controls.Add(this.labelControlWariantFormularza);
            this.groupControl1.Controls.Add(this.lookUpEditPurpose);
            this.groupControl1.Controls.Add(this.labelControlWersjaSchemy);
            this.groupControl1.Controls.Add(this.textEditSchemaVersion);
            this.groupControl1.Controls.Add(this.labelControlDataWytorzeniaJPK);
            this.groupControl1.Controls.Add(this.textEditSystemCode);
            this.groupControl1.Controls.Add(this.labelControlCelZlozenia);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.spinEditMonth);
            this.groupControl1.Controls.Add(this.spinEditYear);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(3, 31);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(784, 81);
            this.groupControl1.TabIndex = 96;
            this.groupControl1.Text = "Nagłówek";
            // 
            // groupControlNiefizyczna
            // 
            this.groupControlNiefizyczna.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControlNiefizyczna.AppearanceCaption.Options.UseFont = true;
            this.groupControlNiefizyczna.Controls.Add(this.textEditNiefizycznaTel);
            this.groupControlNiefizyczna.Controls.Add(this.labelControl9);
            this.groupControlNiefizyczna.Controls.Add(this.labelControlNIP);
            this.groupControlNiefizyczna.Controls.Add(this.textEditNiefizycznaEmail);
            this.groupControlNiefizyczna.Controls.Add(this.textEditNiefizycznaNIP);
            this.groupControlNiefizyczna.Controls.Add(this.labelControlEmail);
            this.groupControlNiefizyczna.Controls.Add(this.labelControlPelnaNazwa);
            this.groupControlNiefizyczna.Controls.Add(this.textEditNiefizycznaPelnaNazwa);
            this.groupControlNiefizyczna.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControlNiefizyczna.Location = new System.Drawing.Point(3, 112);
            this.groupControlNiefizyczna.Name = "groupControlNiefizyczna";
            this.groupControlNiefizyczna.Size = new System.Drawing.Size(784, 81);
            this.groupControlNiefizyczna.TabIndex = 97;
            this.groupControlNiefizyczna.Text = "Podmiot - osoba niefizyczna";
            // 
            // textEditNiefizycznaTel
            // 
            this.textEditNiefizycznaTel.EditValue = "";
            this.textEditNiefizycznaTel.Location = new System.Drawing.Point(662, 30);
            this.textEditNiefizycznaTel.Name = "textEditNiefizycznaTel";
            this.textEditNiefizycznaTel.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEditNiefizycznaTel.Properties.ReadOnly = true;
            this.textEditNiefizycznaTel.Size = new System.Drawing.Size(100, 20);
            this.textEditNiefizycznaTel.TabIndex = 69;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(640, 32);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(18, 13);
            this.labelControl9.TabIndex = 68;
            this.labelControl9.Text = "Tel.";
            // 
            // labelControlNIP
            // 
            this.labelControlNIP.Location = new System.Drawing.Point(68, 33);
            this.labelControlNIP.Name = "labelControlNIP";
            this.labelControlNIP.Size = new System.Drawing.Size(17, 13);
            this.labelControlNIP.TabIndex = 49;
            this.labelControlNIP.Text = "NIP";
            // 
            // textEditNiefizycznaEmail
            // 
            this.textEditNiefizycznaEmail.EditValue = "";
            this.textEditNiefizycznaEmail.Location = new System.Drawing.Point(330, 30);
            this.textEditNiefizycznaEmail.Name = "textEditNiefizycznaEmail";
            this.textEditNiefizycznaEmail.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEditNiefizycznaEmail.Properties.ReadOnly = true;
            this.textEditNiefizycznaEmail.Size = new System.Drawing.Size(304, 20);
            this.textEditNiefizycznaEmail.TabIndex = 63;
            // 
            // textEditNiefizycznaNIP
            // 
            this.textEditNiefizycznaNIP.EditValue = "";
            this.textEditNiefizycznaNIP.Location = new System.Drawing.Point(89, 29);
            this.textEditNiefizycznaNIP.Name = "textEditNiefizycznaNIP";
            this.textEditNiefizycznaNIP.Properties.ReadOnly = true;
            this.textEditNiefizycznaNIP.Size = new System.Drawing.Size(185, 20);
            this.textEditNiefizycznaNIP.TabIndex = 67;
            // 
            // labelControlEmail
            // 
            this.labelControlEmail.Location = new System.Drawing.Point(300, 33);
            this.labelControlEmail.Name = "labelControlEmail";
            this.labelControlEmail.Size = new System.Drawing.Size(24, 13);
            this.labelControlEmail.TabIndex = 59;
            this.labelControlEmail.Text = "Email";
            // 
            // labelControlPelnaNazwa
            // 
            this.labelControlPelnaNazwa.Location = new System.Drawing.Point(24, 55);
            this.labelControlPelnaNazwa.Name = "labelControlPelnaNazwa";
            this.labelControlPelnaNazwa.Size = new System.Drawing.Size(61, 13);
            this.labelControlPelnaNazwa.TabIndex = 60;
            this.labelControlPelnaNazwa.Text = "Pełna nazwa";
            // 
            // textEditNiefizycznaPelnaNazwa
            // 
            this.textEditNiefizycznaPelnaNazwa.Location = new System.Drawing.Point(89, 52);
            this.textEditNiefizycznaPelnaNazwa.Name = "textEditNiefizycznaPelnaNazwa";
            this.textEditNiefizycznaPelnaNazwa.Properties.ReadOnly = true;
            this.textEditNiefizycznaPelnaNazwa.Size = new System.Drawing.Size(674, 20);
            this.textEditNiefizycznaPelnaNazwa.TabIndex = 62;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(587, 55);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(73, 13);
            this.labelControl6.TabIndex = 81;
            this.labelControl6.Text = "Data urodzenia";
            // 
            // dateEditDataUrodzenia
            // 
            this.dateEditDataUrodzenia.EditValue = null;
            this.dateEditDataUrodzenia.Location = new System.Drawing.Point(663, 52);
            this.dateEditDataUrodzenia.Name = "dateEditDataUrodzenia";
            this.dateEditDataUrodzenia.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataUrodzenia.Properties.ReadOnly = true;
            this.dateEditDataUrodzenia.Size = new System.Drawing.Size(100, 20);
            this.dateEditDataUrodzenia.TabIndex = 80;
            // 
            // textEditNazwisko
            // 
            this.textEditNazwisko.Location = new System.Drawing.Point(331, 52);
            this.textEditNazwisko.Name = "textEditNazwisko";
            this.textEditNazwisko.Properties.ReadOnly = true;
            this.textEditNazwisko.Size = new System.Drawing.Size(185, 20);
            this.textEditNazwisko.TabIndex = 79;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(281, 56);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(44, 13);
            this.labelControl5.TabIndex = 78;
            this.labelControl5.Text = "Nazwisko";
            // 
            // textEditFizycznaTel
            // 
            this.textEditFizycznaTel.EditValue = "";
            this.textEditFizycznaTel.Location = new System.Drawing.Point(663, 30);
            this.textEditFizycznaTel.Name = "textEditFizycznaTel";
            this.textEditFizycznaTel.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEditFizycznaTel.Properties.ReadOnly = true;
            this.textEditFizycznaTel.Size = new System.Drawing.Size(100, 20);
            this.textEditFizycznaTel.TabIndex = 77;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(642, 33);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(18, 13);
            this.labelControl1.TabIndex = 76;
            this.labelControl1.Text = "Tel.";
            // 
            // textEditFizycznaEmail
            // 
            this.textEditFizycznaEmail.Location = new System.Drawing.Point(331, 30);
            this.textEditFizycznaEmail.Name = "textEditFizycznaEmail";
            this.textEditFizycznaEmail.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEditFizycznaEmail.Properties.ReadOnly = true;
            this.textEditFizycznaEmail.Size = new System.Drawing.Size(304, 20);
            this.textEditFizycznaEmail.TabIndex = 74;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(301, 33);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(24, 13);
            this.labelControl7.TabIndex = 71;
            this.labelControl7.Text = "Email";
            // 
            // textEditImiePierwsze
            // 
            this.textEditImiePierwsze.Location = new System.Drawing.Point(90, 52);
            this.textEditImiePierwsze.Name = "textEditImiePierwsze";
            this.textEditImiePierwsze.Properties.ReadOnly = true;
            this.textEditImiePierwsze.Size = new System.Drawing.Size(185, 20);
            this.textEditImiePierwsze.TabIndex = 73;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(69, 33);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(17, 13);
            this.labelControl8.TabIndex = 70;
            this.labelControl8.Text = "NIP";
            // 
            // labelControlImie
            // 
            this.labelControlImie.Location = new System.Drawing.Point(25, 56);
            this.labelControlImie.Name = "labelControlImie";
            this.labelControlImie.Size = new System.Drawing.Size(63, 13);
            this.labelControlImie.TabIndex = 72;
            this.labelControlImie.Text = "Pierwsze imię";
            // 
            // textEditFizycznaNIP
            // 
            this.textEditFizycznaNIP.EditValue = "";
            this.textEditFizycznaNIP.Location = new System.Drawing.Point(90, 30);
            this.textEditFizycznaNIP.Name = "textEditFizycznaNIP";
            this.textEditFizycznaNIP.Properties.ReadOnly = true;
            this.textEditFizycznaNIP.Size = new System.Drawing.Size(185, 20);
            this.textEditFizycznaNIP.TabIndex = 75;
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl2.Location = new System.Drawing.Point(3, 274);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl2.Size = new System.Drawing.Size(784, 957);
            this.xtraTabControl2.TabIndex = 98;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.xtraScrollableControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(782, 928);
            this.xtraTabPage1.Text = "Deklaracja";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.groupControl6);
            this.xtraScrollableControl1.Controls.Add(this.groupControl5);
            this.xtraScrollableControl1.Controls.Add(this.groupControl4);
            this.xtraScrollableControl1.Controls.Add(this.groupControl3);
            this.xtraScrollableControl1.Controls.Add(this.groupControlDeclaration2);
            this.xtraScrollableControl1.Controls.Add(this.groupControlDeclaration1);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(782, 928);
            this.xtraScrollableControl1.TabIndex = 113;
            // 
            // groupControl6
            // 
            this.groupControl6.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl6.AppearanceCaption.Options.UseFont = true;
            this.groupControl6.Controls.Add(this.labelControl_P_ORDZU);
            this.groupControl6.Controls.Add(this.textEdit_P_ORDZU);
            this.groupControl6.Controls.Add(this.spinEdit_P_40);
            this.groupControl6.Controls.Add(this.labelControl33);
            this.groupControl6.Controls.Add(this.labelControl29);
            this.groupControl6.Controls.Add(this.labelControl30);
            this.groupControl6.Controls.Add(this.spinEdit_P_41);
            this.groupControl6.Controls.Add(this.labelControl32);
            this.groupControl6.Controls.Add(this.textEdit_P_42);
            this.groupControl6.Controls.Add(this.textEdit_P_44);
            this.groupControl6.Controls.Add(this.textEdit_P_43);
            this.groupControl6.Controls.Add(this.labelControl31);
            this.groupControl6.Location = new System.Drawing.Point(0, 830);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.Size = new System.Drawing.Size(782, 168);
            this.groupControl6.TabIndex = 112;
            this.groupControl6.Text = "Podsumowanie i dane osoby wskazanej do kontaktu";
            // 
            // labelControl_P_ORDZU
            // 
            this.labelControl_P_ORDZU.Location = new System.Drawing.Point(9, 143);
            this.labelControl_P_ORDZU.Name = "labelControl_P_ORDZU";
            this.labelControl_P_ORDZU.Size = new System.Drawing.Size(247, 13);
            this.labelControl_P_ORDZU.TabIndex = 113;
            this.labelControl_P_ORDZU.Text = "P_ORDZU - Uzasadnienie przyczyn złożenia korekty";
            // 
            // textEdit_P_ORDZU
            // 
            this.textEdit_P_ORDZU.Location = new System.Drawing.Point(262, 140);
            this.textEdit_P_ORDZU.Name = "textEdit_P_ORDZU";
            this.textEdit_P_ORDZU.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEdit_P_ORDZU.Size = new System.Drawing.Size(499, 20);
            this.textEdit_P_ORDZU.TabIndex = 112;
            // 
            // spinEdit_P_40
            // 
            this.spinEdit_P_40.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_40.Location = new System.Drawing.Point(661, 30);
            this.spinEdit_P_40.Name = "spinEdit_P_40";
            this.spinEdit_P_40.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.spinEdit_P_40.Properties.Appearance.Options.UseFont = true;
            this.spinEdit_P_40.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_40.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_40.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_40.Properties.ReadOnly = true;
            this.spinEdit_P_40.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_40.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_40.TabIndex = 103;
            // 
            // labelControl33
            // 
            this.labelControl33.Location = new System.Drawing.Point(9, 121);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(129, 13);
            this.labelControl33.TabIndex = 111;
            this.labelControl33.Text = "P_44 - Telefon kontaktowy";
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(9, 33);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(309, 13);
            this.labelControl29.TabIndex = 102;
            this.labelControl29.Text = "P_40 - RAZEM (suma kwot z P_15, P_22, P_27, P_33 oraz P_39)";
            // 
            // labelControl30
            // 
            this.labelControl30.Location = new System.Drawing.Point(9, 55);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(195, 13);
            this.labelControl30.TabIndex = 104;
            this.labelControl30.Text = "P_41 - Kwota należnej opłaty do zapłaty";
            // 
            // spinEdit_P_41
            // 
            this.spinEdit_P_41.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_41.Location = new System.Drawing.Point(661, 52);
            this.spinEdit_P_41.Name = "spinEdit_P_41";
            this.spinEdit_P_41.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.spinEdit_P_41.Properties.Appearance.Options.UseFont = true;
            this.spinEdit_P_41.Properties.DisplayFormat.FormatString = "n0";
            this.spinEdit_P_41.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_41.Properties.MaskSettings.Set("mask", "### ### ### zł");
            this.spinEdit_P_41.Properties.ReadOnly = true;
            this.spinEdit_P_41.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_41.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_41.TabIndex = 105;
            // 
            // labelControl32
            // 
            this.labelControl32.Location = new System.Drawing.Point(9, 99);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(93, 13);
            this.labelControl32.TabIndex = 110;
            this.labelControl32.Text = "P_43 - Adres e-mail";
            // 
            // textEdit_P_42
            // 
            this.textEdit_P_42.Location = new System.Drawing.Point(262, 74);
            this.textEdit_P_42.Name = "textEdit_P_42";
            this.textEdit_P_42.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEdit_P_42.Size = new System.Drawing.Size(499, 20);
            this.textEdit_P_42.TabIndex = 107;
            // 
            // textEdit_P_44
            // 
            this.textEdit_P_44.Location = new System.Drawing.Point(262, 118);
            this.textEdit_P_44.Name = "textEdit_P_44";
            this.textEdit_P_44.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEdit_P_44.Size = new System.Drawing.Size(499, 20);
            this.textEdit_P_44.TabIndex = 108;
            // 
            // textEdit_P_43
            // 
            this.textEdit_P_43.Location = new System.Drawing.Point(262, 96);
            this.textEdit_P_43.Name = "textEdit_P_43";
            this.textEdit_P_43.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEdit_P_43.Size = new System.Drawing.Size(499, 20);
            this.textEdit_P_43.TabIndex = 106;
            // 
            // labelControl31
            // 
            this.labelControl31.Location = new System.Drawing.Point(9, 77);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(105, 13);
            this.labelControl31.TabIndex = 109;
            this.labelControl31.Text = "P_42 - Imię i nazwisko";
            // 
            // groupControl5
            // 
            this.groupControl5.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl5.AppearanceCaption.Options.UseFont = true;
            this.groupControl5.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl5.AppearanceCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.groupControl5.Controls.Add(this.spinEdit_P_39);
            this.groupControl5.Controls.Add(this.spinEdit_P_38);
            this.groupControl5.Controls.Add(this.labelControl42);
            this.groupControl5.Controls.Add(this.labelControl43);
            this.groupControl5.Controls.Add(this.spinEdit_P_36);
            this.groupControl5.Controls.Add(this.labelControl22);
            this.groupControl5.Controls.Add(this.spinEdit_P_37);
            this.groupControl5.Controls.Add(this.spinEdit_P_35);
            this.groupControl5.Controls.Add(this.labelControl26);
            this.groupControl5.Controls.Add(this.labelControl27);
            this.groupControl5.Controls.Add(this.spinEdit_P_34);
            this.groupControl5.Controls.Add(this.labelControl28);
            this.groupControl5.Location = new System.Drawing.Point(0, 660);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(782, 170);
            this.groupControl5.TabIndex = 101;
            this.groupControl5.Text = "5. Napoje, będące roztworami węglowodanowo-elektrolitowymi, o których mowa w rozporządzeniu, zawierające powyżej 5 g cukrów w 100 ml napoju";
            // 
            // spinEdit_P_39
            // 
            this.spinEdit_P_39.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_39.Location = new System.Drawing.Point(661, 140);
            this.spinEdit_P_39.Name = "spinEdit_P_39";
            this.spinEdit_P_39.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.spinEdit_P_39.Properties.Appearance.Options.UseFont = true;
            this.spinEdit_P_39.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_39.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_39.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_39.Properties.ReadOnly = true;
            this.spinEdit_P_39.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_39.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_39.TabIndex = 112;
            // 
            // spinEdit_P_38
            // 
            this.spinEdit_P_38.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_38.Location = new System.Drawing.Point(661, 118);
            this.spinEdit_P_38.Name = "spinEdit_P_38";
            this.spinEdit_P_38.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_38.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_38.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_38.Properties.ReadOnly = true;
            this.spinEdit_P_38.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_38.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_38.TabIndex = 111;
            // 
            // labelControl42
            // 
            this.labelControl42.Location = new System.Drawing.Point(9, 143);
            this.labelControl42.Name = "labelControl42";
            this.labelControl42.Size = new System.Drawing.Size(183, 13);
            this.labelControl42.TabIndex = 110;
            this.labelControl42.Text = "P_39 - Kwota opłaty po pomniejszeniu";
            // 
            // labelControl43
            // 
            this.labelControl43.Location = new System.Drawing.Point(9, 121);
            this.labelControl43.Name = "labelControl43";
            this.labelControl43.Size = new System.Drawing.Size(486, 13);
            this.labelControl43.TabIndex = 109;
            this.labelControl43.Text = "P_38 - Kwota opłaty naliczonej od napojów zwróconych podmiotowi obowiązanemu do zapłaty opłaty";
            // 
            // spinEdit_P_36
            // 
            this.spinEdit_P_36.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_36.Location = new System.Drawing.Point(661, 74);
            this.spinEdit_P_36.Name = "spinEdit_P_36";
            this.spinEdit_P_36.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_36.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_36.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_36.Properties.ReadOnly = true;
            this.spinEdit_P_36.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_36.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_36.TabIndex = 96;
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(9, 77);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(456, 13);
            this.labelControl22.TabIndex = 95;
            this.labelControl22.Text = "P_36 - Wysokość opłaty obliczona według stawki, o której mowa w art. 12f ust. 1 pkt 2 ustawy";
            // 
            // spinEdit_P_37
            // 
            this.spinEdit_P_37.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_37.Location = new System.Drawing.Point(661, 96);
            this.spinEdit_P_37.Name = "spinEdit_P_37";
            this.spinEdit_P_37.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_37.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_37.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_37.Properties.ReadOnly = true;
            this.spinEdit_P_37.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_37.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_37.TabIndex = 92;
            // 
            // spinEdit_P_35
            // 
            this.spinEdit_P_35.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_35.Location = new System.Drawing.Point(661, 52);
            this.spinEdit_P_35.Name = "spinEdit_P_35";
            this.spinEdit_P_35.Properties.DisplayFormat.FormatString = "n0";
            this.spinEdit_P_35.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_35.Properties.MaskSettings.Set("mask", "### ### ### ### ##0 g");
            this.spinEdit_P_35.Properties.ReadOnly = true;
            this.spinEdit_P_35.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_35.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_35.TabIndex = 91;
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(9, 55);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(647, 13);
            this.labelControl26.TabIndex = 90;
            this.labelControl26.Text = "P_35 - Łączna liczba gramów (g) cukrów uwzględniająca liczbę litrów napojów, będąca nadwyżką powyżej 5g cukrów w 100 ml napojów";
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(9, 99);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(282, 13);
            this.labelControl27.TabIndex = 89;
            this.labelControl27.Text = "P_37 - Suma opłaty z zastrzeżeniem art. 12f ust. 6 ustawy";
            // 
            // spinEdit_P_34
            // 
            this.spinEdit_P_34.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_34.Location = new System.Drawing.Point(661, 30);
            this.spinEdit_P_34.Name = "spinEdit_P_34";
            this.spinEdit_P_34.Properties.DisplayFormat.FormatString = "n0";
            this.spinEdit_P_34.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_34.Properties.MaskSettings.Set("mask", "### ### ### ### ##0 ml");
            this.spinEdit_P_34.Properties.ReadOnly = true;
            this.spinEdit_P_34.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_34.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_34.TabIndex = 88;
            // 
            // labelControl28
            // 
            this.labelControl28.Location = new System.Drawing.Point(9, 33);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(106, 13);
            this.labelControl28.TabIndex = 87;
            this.labelControl28.Text = "P_34 - Liczba mililitrów";
            // 
            // groupControl4
            // 
            this.groupControl4.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl4.AppearanceCaption.Options.UseFont = true;
            this.groupControl4.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl4.AppearanceCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.groupControl4.Controls.Add(this.spinEdit_P_33);
            this.groupControl4.Controls.Add(this.spinEdit_P_32);
            this.groupControl4.Controls.Add(this.labelControl40);
            this.groupControl4.Controls.Add(this.labelControl41);
            this.groupControl4.Controls.Add(this.spinEdit_P_30);
            this.groupControl4.Controls.Add(this.labelControl21);
            this.groupControl4.Controls.Add(this.spinEdit_P_31);
            this.groupControl4.Controls.Add(this.spinEdit_P_29);
            this.groupControl4.Controls.Add(this.labelControl23);
            this.groupControl4.Controls.Add(this.labelControl24);
            this.groupControl4.Controls.Add(this.spinEdit_P_28);
            this.groupControl4.Controls.Add(this.labelControl25);
            this.groupControl4.Location = new System.Drawing.Point(0, 484);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(782, 170);
            this.groupControl4.TabIndex = 100;
            this.groupControl4.Text = "4. Napoje, w których udział masowy soku owocowego, warzywnego lub owocowo-warzywnego wynosi nie mniej niż 20% składu surowcowego, zawierające powyżej 5 g cukrów w 100 ml napoju";
            // 
            // spinEdit_P_33
            // 
            this.spinEdit_P_33.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_33.Location = new System.Drawing.Point(661, 140);
            this.spinEdit_P_33.Name = "spinEdit_P_33";
            this.spinEdit_P_33.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.spinEdit_P_33.Properties.Appearance.Options.UseFont = true;
            this.spinEdit_P_33.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_33.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_33.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_33.Properties.ReadOnly = true;
            this.spinEdit_P_33.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_33.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_33.TabIndex = 108;
            // 
            // spinEdit_P_32
            // 
            this.spinEdit_P_32.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_32.Location = new System.Drawing.Point(661, 118);
            this.spinEdit_P_32.Name = "spinEdit_P_32";
            this.spinEdit_P_32.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_32.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_32.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_32.Properties.ReadOnly = true;
            this.spinEdit_P_32.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_32.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_32.TabIndex = 107;
            // 
            // labelControl40
            // 
            this.labelControl40.Location = new System.Drawing.Point(9, 143);
            this.labelControl40.Name = "labelControl40";
            this.labelControl40.Size = new System.Drawing.Size(183, 13);
            this.labelControl40.TabIndex = 106;
            this.labelControl40.Text = "P_33 - Kwota opłaty po pomniejszeniu";
            // 
            // labelControl41
            // 
            this.labelControl41.Location = new System.Drawing.Point(9, 121);
            this.labelControl41.Name = "labelControl41";
            this.labelControl41.Size = new System.Drawing.Size(486, 13);
            this.labelControl41.TabIndex = 105;
            this.labelControl41.Text = "P_32 - Kwota opłaty naliczonej od napojów zwróconych podmiotowi obowiązanemu do zapłaty opłaty";
            // 
            // spinEdit_P_30
            // 
            this.spinEdit_P_30.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_30.Location = new System.Drawing.Point(661, 74);
            this.spinEdit_P_30.Name = "spinEdit_P_30";
            this.spinEdit_P_30.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_30.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_30.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_30.Properties.ReadOnly = true;
            this.spinEdit_P_30.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_30.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_30.TabIndex = 96;
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(9, 77);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(456, 13);
            this.labelControl21.TabIndex = 95;
            this.labelControl21.Text = "P_30 - Wysokość opłaty obliczona według stawki, o której mowa w art. 12f ust. 1 pkt 2 ustawy";
            // 
            // spinEdit_P_31
            // 
            this.spinEdit_P_31.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_31.Location = new System.Drawing.Point(661, 96);
            this.spinEdit_P_31.Name = "spinEdit_P_31";
            this.spinEdit_P_31.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_31.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_31.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_31.Properties.ReadOnly = true;
            this.spinEdit_P_31.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_31.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_31.TabIndex = 92;
            // 
            // spinEdit_P_29
            // 
            this.spinEdit_P_29.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_29.Location = new System.Drawing.Point(661, 52);
            this.spinEdit_P_29.Name = "spinEdit_P_29";
            this.spinEdit_P_29.Properties.DisplayFormat.FormatString = "n0";
            this.spinEdit_P_29.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_29.Properties.MaskSettings.Set("mask", "### ### ### ### ##0 g");
            this.spinEdit_P_29.Properties.ReadOnly = true;
            this.spinEdit_P_29.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_29.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_29.TabIndex = 91;
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(9, 55);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(647, 13);
            this.labelControl23.TabIndex = 90;
            this.labelControl23.Text = "P_29 - Łączna liczba gramów (g) cukrów uwzględniająca liczbę litrów napojów, będąca nadwyżką powyżej 5g cukrów w 100 ml napojów";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(9, 99);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(282, 13);
            this.labelControl24.TabIndex = 89;
            this.labelControl24.Text = "P_31 - Suma opłaty z zastrzeżeniem art. 12f ust. 6 ustawy";
            // 
            // spinEdit_P_28
            // 
            this.spinEdit_P_28.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_28.Location = new System.Drawing.Point(661, 30);
            this.spinEdit_P_28.Name = "spinEdit_P_28";
            this.spinEdit_P_28.Properties.DisplayFormat.FormatString = "n0";
            this.spinEdit_P_28.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_28.Properties.MaskSettings.Set("mask", "### ### ### ### ##0 ml");
            this.spinEdit_P_28.Properties.ReadOnly = true;
            this.spinEdit_P_28.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_28.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_28.TabIndex = 88;
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(9, 33);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(106, 13);
            this.labelControl25.TabIndex = 87;
            this.labelControl25.Text = "P_28 - Liczba mililitrów";
            // 
            // groupControl3
            // 
            this.groupControl3.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl3.AppearanceCaption.Options.UseFont = true;
            this.groupControl3.Controls.Add(this.spinEdit_P_27);
            this.groupControl3.Controls.Add(this.spinEdit_P_26);
            this.groupControl3.Controls.Add(this.labelControl38);
            this.groupControl3.Controls.Add(this.labelControl39);
            this.groupControl3.Controls.Add(this.spinEdit_P_25);
            this.groupControl3.Controls.Add(this.spinEdit_P_24);
            this.groupControl3.Controls.Add(this.labelControl18);
            this.groupControl3.Controls.Add(this.labelControl19);
            this.groupControl3.Controls.Add(this.spinEdit_P_23);
            this.groupControl3.Controls.Add(this.labelControl20);
            this.groupControl3.Location = new System.Drawing.Point(0, 335);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(782, 143);
            this.groupControl3.TabIndex = 99;
            this.groupControl3.Text = "3. Napoje z dodatkiem kofeiny lub tauryny";
            // 
            // spinEdit_P_27
            // 
            this.spinEdit_P_27.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_27.Location = new System.Drawing.Point(661, 118);
            this.spinEdit_P_27.Name = "spinEdit_P_27";
            this.spinEdit_P_27.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.spinEdit_P_27.Properties.Appearance.Options.UseFont = true;
            this.spinEdit_P_27.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_27.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_27.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_27.Properties.ReadOnly = true;
            this.spinEdit_P_27.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_27.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_27.TabIndex = 104;
            // 
            // spinEdit_P_26
            // 
            this.spinEdit_P_26.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_26.Location = new System.Drawing.Point(661, 96);
            this.spinEdit_P_26.Name = "spinEdit_P_26";
            this.spinEdit_P_26.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_26.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_26.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_26.Properties.ReadOnly = true;
            this.spinEdit_P_26.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_26.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_26.TabIndex = 103;
            // 
            // labelControl38
            // 
            this.labelControl38.Location = new System.Drawing.Point(9, 121);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(183, 13);
            this.labelControl38.TabIndex = 102;
            this.labelControl38.Text = "P_27 - Kwota opłaty po pomniejszeniu";
            // 
            // labelControl39
            // 
            this.labelControl39.Location = new System.Drawing.Point(9, 99);
            this.labelControl39.Name = "labelControl39";
            this.labelControl39.Size = new System.Drawing.Size(486, 13);
            this.labelControl39.TabIndex = 101;
            this.labelControl39.Text = "P_26 - Kwota opłaty naliczonej od napojów zwróconych podmiotowi obowiązanemu do zapłaty opłaty";
            // 
            // spinEdit_P_25
            // 
            this.spinEdit_P_25.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_25.Location = new System.Drawing.Point(661, 74);
            this.spinEdit_P_25.Name = "spinEdit_P_25";
            this.spinEdit_P_25.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_25.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_25.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_25.Properties.ReadOnly = true;
            this.spinEdit_P_25.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_25.Size = new System.Drawing.Size(99, 20);
            this.spinEdit_P_25.TabIndex = 86;
            // 
            // spinEdit_P_24
            // 
            this.spinEdit_P_24.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_24.Location = new System.Drawing.Point(661, 52);
            this.spinEdit_P_24.Name = "spinEdit_P_24";
            this.spinEdit_P_24.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_24.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_24.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_24.Properties.ReadOnly = true;
            this.spinEdit_P_24.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_24.Size = new System.Drawing.Size(99, 20);
            this.spinEdit_P_24.TabIndex = 85;
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(9, 55);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(429, 13);
            this.labelControl18.TabIndex = 84;
            this.labelControl18.Text = "P_24 - Wysokość opłaty obliczona według stawki, o której mowa w art. 12f ust. 3 ustawy";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(9, 77);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(282, 13);
            this.labelControl19.TabIndex = 83;
            this.labelControl19.Text = "P_25 - Suma opłaty z zastrzeżeniem art. 12f ust. 6 ustawy";
            // 
            // spinEdit_P_23
            // 
            this.spinEdit_P_23.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_23.Location = new System.Drawing.Point(661, 30);
            this.spinEdit_P_23.Name = "spinEdit_P_23";
            this.spinEdit_P_23.Properties.DisplayFormat.FormatString = "n0";
            this.spinEdit_P_23.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_23.Properties.MaskSettings.Set("mask", "### ### ### ### ##0 ml");
            this.spinEdit_P_23.Properties.ReadOnly = true;
            this.spinEdit_P_23.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_23.Size = new System.Drawing.Size(99, 20);
            this.spinEdit_P_23.TabIndex = 82;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(9, 33);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(106, 13);
            this.labelControl20.TabIndex = 81;
            this.labelControl20.Text = "P_23 - Liczba mililitrów";
            // 
            // groupControlDeclaration2
            // 
            this.groupControlDeclaration2.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControlDeclaration2.AppearanceCaption.Options.UseFont = true;
            this.groupControlDeclaration2.Controls.Add(this.spinEdit_P_22);
            this.groupControlDeclaration2.Controls.Add(this.spinEdit_P_21);
            this.groupControlDeclaration2.Controls.Add(this.labelControl36);
            this.groupControlDeclaration2.Controls.Add(this.labelControl37);
            this.groupControlDeclaration2.Controls.Add(this.spinEdit_P_19);
            this.groupControlDeclaration2.Controls.Add(this.labelControl17);
            this.groupControlDeclaration2.Controls.Add(this.spinEdit_P_18);
            this.groupControlDeclaration2.Controls.Add(this.labelControl16);
            this.groupControlDeclaration2.Controls.Add(this.spinEdit_P_20);
            this.groupControlDeclaration2.Controls.Add(this.spinEdit_P_17);
            this.groupControlDeclaration2.Controls.Add(this.labelControl11);
            this.groupControlDeclaration2.Controls.Add(this.labelControl14);
            this.groupControlDeclaration2.Controls.Add(this.spinEdit_P_16);
            this.groupControlDeclaration2.Controls.Add(this.labelControl15);
            this.groupControlDeclaration2.Location = new System.Drawing.Point(0, 148);
            this.groupControlDeclaration2.Name = "groupControlDeclaration2";
            this.groupControlDeclaration2.Size = new System.Drawing.Size(782, 187);
            this.groupControlDeclaration2.TabIndex = 98;
            this.groupControlDeclaration2.Text = "2. Napoje, o zawartości cukrów powyżej 5 g w 100 ml napoju, z wyłączeniem napojów wskazanych w wierszach 4 i 5";
            // 
            // spinEdit_P_22
            // 
            this.spinEdit_P_22.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_22.Location = new System.Drawing.Point(661, 162);
            this.spinEdit_P_22.Name = "spinEdit_P_22";
            this.spinEdit_P_22.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.spinEdit_P_22.Properties.Appearance.Options.UseFont = true;
            this.spinEdit_P_22.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_22.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_22.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_22.Properties.ReadOnly = true;
            this.spinEdit_P_22.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_22.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_22.TabIndex = 100;
            // 
            // spinEdit_P_21
            // 
            this.spinEdit_P_21.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_21.Location = new System.Drawing.Point(661, 140);
            this.spinEdit_P_21.Name = "spinEdit_P_21";
            this.spinEdit_P_21.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_21.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_21.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_21.Properties.ReadOnly = true;
            this.spinEdit_P_21.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_21.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_21.TabIndex = 99;
            // 
            // labelControl36
            // 
            this.labelControl36.Location = new System.Drawing.Point(9, 165);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(183, 13);
            this.labelControl36.TabIndex = 98;
            this.labelControl36.Text = "P_22 - Kwota opłaty po pomniejszeniu";
            // 
            // labelControl37
            // 
            this.labelControl37.Location = new System.Drawing.Point(9, 143);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(486, 13);
            this.labelControl37.TabIndex = 97;
            this.labelControl37.Text = "P_21 - Kwota opłaty naliczonej od napojów zwróconych podmiotowi obowiązanemu do zapłaty opłaty";
            // 
            // spinEdit_P_19
            // 
            this.spinEdit_P_19.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_19.Location = new System.Drawing.Point(661, 96);
            this.spinEdit_P_19.Name = "spinEdit_P_19";
            this.spinEdit_P_19.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_19.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_19.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_19.Properties.ReadOnly = true;
            this.spinEdit_P_19.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_19.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_19.TabIndex = 96;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(9, 99);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(456, 13);
            this.labelControl17.TabIndex = 95;
            this.labelControl17.Text = "P_19 - Wysokość opłaty obliczona według stawki, o której mowa w art. 12f ust. 1 pkt 2 ustawy";
            // 
            // spinEdit_P_18
            // 
            this.spinEdit_P_18.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_18.Location = new System.Drawing.Point(661, 74);
            this.spinEdit_P_18.Name = "spinEdit_P_18";
            this.spinEdit_P_18.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_18.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_18.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_18.Properties.ReadOnly = true;
            this.spinEdit_P_18.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_18.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_18.TabIndex = 94;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(9, 77);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(456, 13);
            this.labelControl16.TabIndex = 93;
            this.labelControl16.Text = "P_18 - Wysokość opłaty obliczona według stawki, o której mowa w art. 12f ust. 1 pkt 1 ustawy";
            // 
            // spinEdit_P_20
            // 
            this.spinEdit_P_20.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_20.Location = new System.Drawing.Point(661, 118);
            this.spinEdit_P_20.Name = "spinEdit_P_20";
            this.spinEdit_P_20.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_20.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_20.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_20.Properties.ReadOnly = true;
            this.spinEdit_P_20.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_20.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_20.TabIndex = 92;
            // 
            // spinEdit_P_17
            // 
            this.spinEdit_P_17.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_17.Location = new System.Drawing.Point(661, 52);
            this.spinEdit_P_17.Name = "spinEdit_P_17";
            this.spinEdit_P_17.Properties.DisplayFormat.FormatString = "n0";
            this.spinEdit_P_17.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_17.Properties.MaskSettings.Set("mask", "### ### ### ### ##0 g");
            this.spinEdit_P_17.Properties.ReadOnly = true;
            this.spinEdit_P_17.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_17.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_17.TabIndex = 91;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(9, 55);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(647, 13);
            this.labelControl11.TabIndex = 90;
            this.labelControl11.Text = "P_17 - Łączna liczba gramów (g) cukrów uwzględniająca liczbę litrów napojów, będąca nadwyżką powyżej 5g cukrów w 100 ml napojów";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(9, 121);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(282, 13);
            this.labelControl14.TabIndex = 89;
            this.labelControl14.Text = "P_20 - Suma opłaty z zastrzeżeniem art. 12f ust. 6 ustawy";
            // 
            // spinEdit_P_16
            // 
            this.spinEdit_P_16.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_16.Location = new System.Drawing.Point(661, 30);
            this.spinEdit_P_16.Name = "spinEdit_P_16";
            this.spinEdit_P_16.Properties.DisplayFormat.FormatString = "n0";
            this.spinEdit_P_16.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_16.Properties.MaskSettings.Set("mask", "### ### ### ### ##0 ml");
            this.spinEdit_P_16.Properties.ReadOnly = true;
            this.spinEdit_P_16.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_16.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_16.TabIndex = 88;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(9, 33);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(106, 13);
            this.labelControl15.TabIndex = 87;
            this.labelControl15.Text = "P_16 - Liczba mililitrów";
            // 
            // groupControlDeclaration1
            // 
            this.groupControlDeclaration1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControlDeclaration1.AppearanceCaption.Options.UseFont = true;
            this.groupControlDeclaration1.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlDeclaration1.AppearanceCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.groupControlDeclaration1.CaptionLocation = DevExpress.Utils.Locations.Top;
            this.groupControlDeclaration1.Controls.Add(this.spinEdit_P_15);
            this.groupControlDeclaration1.Controls.Add(this.spinEdit_P_14);
            this.groupControlDeclaration1.Controls.Add(this.labelControl35);
            this.groupControlDeclaration1.Controls.Add(this.labelControl34);
            this.groupControlDeclaration1.Controls.Add(this.spinEdit_P_13);
            this.groupControlDeclaration1.Controls.Add(this.spinEdit_P_12);
            this.groupControlDeclaration1.Controls.Add(this.labelControl13);
            this.groupControlDeclaration1.Controls.Add(this.labelControl12);
            this.groupControlDeclaration1.Controls.Add(this.spinEdit_P_11);
            this.groupControlDeclaration1.Controls.Add(this.labelControl10);
            this.groupControlDeclaration1.Location = new System.Drawing.Point(0, 5);
            this.groupControlDeclaration1.MinimumSize = new System.Drawing.Size(10, 30);
            this.groupControlDeclaration1.Name = "groupControlDeclaration1";
            this.groupControlDeclaration1.Size = new System.Drawing.Size(782, 143);
            this.groupControlDeclaration1.TabIndex = 97;
            this.groupControlDeclaration1.Text = "1. Napoje, o zawartości cukrów w ilości równej lub mniejszej niż 5g w 100 ml napoju lub o zawartości w jakiejkolwiek ilości co najmniej jednej substancji słodzącej, o których mowa w rozporządzeniu";
            // 
            // spinEdit_P_15
            // 
            this.spinEdit_P_15.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_15.Location = new System.Drawing.Point(661, 118);
            this.spinEdit_P_15.Name = "spinEdit_P_15";
            this.spinEdit_P_15.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.spinEdit_P_15.Properties.Appearance.Options.UseFont = true;
            this.spinEdit_P_15.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_15.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_15.Properties.EditFormat.FormatString = "n2";
            this.spinEdit_P_15.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_15.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_15.Properties.ReadOnly = true;
            this.spinEdit_P_15.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_15.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_15.TabIndex = 90;
            // 
            // spinEdit_P_14
            // 
            this.spinEdit_P_14.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_14.Location = new System.Drawing.Point(661, 96);
            this.spinEdit_P_14.Name = "spinEdit_P_14";
            this.spinEdit_P_14.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_14.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_14.Properties.EditFormat.FormatString = "n2";
            this.spinEdit_P_14.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_14.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_14.Properties.ReadOnly = true;
            this.spinEdit_P_14.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_14.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_14.TabIndex = 89;
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(9, 121);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(183, 13);
            this.labelControl35.TabIndex = 88;
            this.labelControl35.Text = "P_15 - Kwota opłaty po pomniejszeniu";
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(9, 99);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(486, 13);
            this.labelControl34.TabIndex = 87;
            this.labelControl34.Text = "P_14 - Kwota opłaty naliczonej od napojów zwróconych podmiotowi obowiązanemu do zapłaty opłaty";
            // 
            // spinEdit_P_13
            // 
            this.spinEdit_P_13.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_13.Location = new System.Drawing.Point(661, 74);
            this.spinEdit_P_13.Name = "spinEdit_P_13";
            this.spinEdit_P_13.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_13.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_13.Properties.EditFormat.FormatString = "n2";
            this.spinEdit_P_13.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_13.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_13.Properties.ReadOnly = true;
            this.spinEdit_P_13.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_13.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_13.TabIndex = 86;
            // 
            // spinEdit_P_12
            // 
            this.spinEdit_P_12.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_12.Location = new System.Drawing.Point(661, 52);
            this.spinEdit_P_12.Name = "spinEdit_P_12";
            this.spinEdit_P_12.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_P_12.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_12.Properties.EditFormat.FormatString = "n2";
            this.spinEdit_P_12.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_12.Properties.MaskSettings.Set("mask", "### ### ##0.00 zł");
            this.spinEdit_P_12.Properties.ReadOnly = true;
            this.spinEdit_P_12.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_12.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_12.TabIndex = 85;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(9, 55);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(456, 13);
            this.labelControl13.TabIndex = 84;
            this.labelControl13.Text = "P_12 - Wysokość opłaty obliczona według stawki, o której mowa w art. 12f ust. 1 pkt 1 ustawy";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(9, 77);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(282, 13);
            this.labelControl12.TabIndex = 83;
            this.labelControl12.Text = "P_13 - Suma opłaty z zastrzeżeniem art. 12f ust. 6 ustawy";
            // 
            // spinEdit_P_11
            // 
            this.spinEdit_P_11.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit_P_11.Location = new System.Drawing.Point(661, 30);
            this.spinEdit_P_11.Name = "spinEdit_P_11";
            this.spinEdit_P_11.Properties.DisplayFormat.FormatString = "n0";
            this.spinEdit_P_11.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_11.Properties.EditFormat.FormatString = "n0";
            this.spinEdit_P_11.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_P_11.Properties.MaskSettings.Set("mask", "### ### ### ### ##0 ml");
            this.spinEdit_P_11.Properties.ReadOnly = true;
            this.spinEdit_P_11.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit_P_11.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_P_11.TabIndex = 82;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(9, 33);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(106, 13);
            this.labelControl10.TabIndex = 81;
            this.labelControl10.Text = "P_11 - Liczba mililitrów";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gridControl1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(782, 928);
            this.xtraTabPage2.Text = "Analiza";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridViewDocuments;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(782, 928);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDocuments});
            // 
            // gridViewDocuments
            // 
            this.gridViewDocuments.GridControl = this.gridControl1;
            this.gridViewDocuments.Name = "gridViewDocuments";
            this.gridViewDocuments.OptionsBehavior.ReadOnly = true;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemSaveXML});
            this.barManager1.MaxItemId = 1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSaveXML)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // barButtonItemSaveXML
            // 
            this.barButtonItemSaveXML.Caption = "Zapisz XML";
            this.barButtonItemSaveXML.Id = 0;
            this.barButtonItemSaveXML.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemSaveXML.ImageOptions.Image")));
            this.barButtonItemSaveXML.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemSaveXML.ImageOptions.LargeImage")));
            this.barButtonItemSaveXML.Name = "barButtonItemSaveXML";
            this.barButtonItemSaveXML.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemSaveXML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSaveXML_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(3, 3);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(784, 28);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(3, 1231);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(784, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(3, 31);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 1200);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(787, 31);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 1200);
            // 
            // groupControlFizyczna
            // 
            this.groupControlFizyczna.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControlFizyczna.AppearanceCaption.Options.UseFont = true;
            this.groupControlFizyczna.Controls.Add(this.labelControl6);
            this.groupControlFizyczna.Controls.Add(this.textEditFizycznaTel);
            this.groupControlFizyczna.Controls.Add(this.dateEditDataUrodzenia);
            this.groupControlFizyczna.Controls.Add(this.textEditFizycznaNIP);
            this.groupControlFizyczna.Controls.Add(this.textEditNazwisko);
            this.groupControlFizyczna.Controls.Add(this.labelControlImie);
            this.groupControlFizyczna.Controls.Add(this.labelControl5);
            this.groupControlFizyczna.Controls.Add(this.labelControl8);
            this.groupControlFizyczna.Controls.Add(this.textEditImiePierwsze);
            this.groupControlFizyczna.Controls.Add(this.labelControl1);
            this.groupControlFizyczna.Controls.Add(this.labelControl7);
            this.groupControlFizyczna.Controls.Add(this.textEditFizycznaEmail);
            this.groupControlFizyczna.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControlFizyczna.Location = new System.Drawing.Point(3, 193);
            this.groupControlFizyczna.Name = "groupControlFizyczna";
            this.groupControlFizyczna.Size = new System.Drawing.Size(784, 81);
            this.groupControlFizyczna.TabIndex = 109;
            this.groupControlFizyczna.Text = "Podmiot - osoba fizyczna";
            // 
            // ControlPreviewCUK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl2);
            this.Controls.Add(this.groupControlFizyczna);
            this.Controls.Add(this.groupControlNiefizyczna);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ControlPreviewCUK";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(790, 1234);
            ((System.ComponentModel.ISupportInitialize)(this.spinEditYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCreationDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCreationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSystemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSchemaVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPurpose.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditVariant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOffice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNiefizyczna)).EndInit();
            this.groupControlNiefizyczna.ResumeLayout(false);
            this.groupControlNiefizyczna.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNiefizycznaTel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNiefizycznaEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNiefizycznaNIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNiefizycznaPelnaNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwisko.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFizycznaTel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFizycznaEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImiePierwsze.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFizycznaNIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            this.groupControl6.ResumeLayout(false);
            this.groupControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_P_ORDZU.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_40.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_41.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_P_42.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_P_44.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_P_43.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            this.groupControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_39.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_38.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_36.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_37.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_35.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_34.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_33.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_32.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_30.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_31.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_29.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_28.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_27.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_26.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_25.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_24.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_23.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDeclaration2)).EndInit();
            this.groupControlDeclaration2.ResumeLayout(false);
            this.groupControlDeclaration2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_22.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_21.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_19.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_18.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_20.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_17.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_16.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDeclaration1)).EndInit();
            this.groupControlDeclaration1.ResumeLayout(false);
            this.groupControlDeclaration1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_15.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_13.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_P_11.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFizyczna)).EndInit();
            this.groupControlFizyczna.ResumeLayout(false);
            this.groupControlFizyczna.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit spinEditYear;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditMonth;
        private DevExpress.XtraEditors.LabelControl labelControlKodSystemowy;
        private DevExpress.XtraEditors.LabelControl labelControlCelZlozenia;
        private DevExpress.XtraEditors.LabelControl labelControlDataWytorzeniaJPK;
        private DevExpress.XtraEditors.LabelControl labelControlWersjaSchemy;
        private DevExpress.XtraEditors.LabelControl labelControlWariantFormularza;
        private DevExpress.XtraEditors.DateEdit dateEditCreationDate;
        private DevExpress.XtraEditors.TextEdit textEditSystemCode;
        private DevExpress.XtraEditors.TextEdit textEditSchemaVersion;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditPurpose;
        private DevExpress.XtraEditors.TextEdit textEditVariant;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditOffice;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControlNiefizyczna;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.DateEdit dateEditDataUrodzenia;
        private DevExpress.XtraEditors.TextEdit textEditNazwisko;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textEditFizycznaTel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEditFizycznaEmail;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit textEditImiePierwsze;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControlImie;
        private DevExpress.XtraEditors.TextEdit textEditFizycznaNIP;
        private DevExpress.XtraEditors.TextEdit textEditNiefizycznaTel;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit textEditNiefizycznaEmail;
        private DevExpress.XtraEditors.LabelControl labelControlEmail;
        private DevExpress.XtraEditors.TextEdit textEditNiefizycznaPelnaNazwa;
        private DevExpress.XtraEditors.LabelControl labelControlNIP;
        private DevExpress.XtraEditors.LabelControl labelControlPelnaNazwa;
        private DevExpress.XtraEditors.TextEdit textEditNiefizycznaNIP;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDocuments;
        private DevExpress.XtraEditors.GroupControl groupControlDeclaration1;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.GroupControl groupControlDeclaration2;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_13;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_12;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_19;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_18;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_20;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_17;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_16;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_25;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_24;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_23;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_30;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_31;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_29;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_28;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_36;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_37;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_35;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_34;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_41;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_40;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.TextEdit textEdit_P_44;
        private DevExpress.XtraEditors.TextEdit textEdit_P_42;
        private DevExpress.XtraEditors.TextEdit textEdit_P_43;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_15;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_14;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_22;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_21;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSaveXML;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_27;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_26;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraEditors.LabelControl labelControl39;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_33;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_32;
        private DevExpress.XtraEditors.LabelControl labelControl40;
        private DevExpress.XtraEditors.LabelControl labelControl41;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_39;
        private DevExpress.XtraEditors.SpinEdit spinEdit_P_38;
        private DevExpress.XtraEditors.LabelControl labelControl42;
        private DevExpress.XtraEditors.LabelControl labelControl43;
        private DevExpress.XtraEditors.TextEdit textEdit_P_ORDZU;
        private DevExpress.XtraEditors.LabelControl labelControl_P_ORDZU;
        private DevExpress.XtraEditors.GroupControl groupControlFizyczna;
    }
}
