/*
 * A WinForms user control that lists the parameters of a database plugin, shows each value with a
 * coloured status, and lets the user type a new value for the selected parameter or reset it to
 * the plugin's default. ReadData reloads the list from ControlDataObject, which is cast to a
 * DALPluginParameterHolderList. Each ListViewItem keeps its parameter holder in Tag, so edits
 * write straight into the same holder objects that the data list holds. GetStatusInfo decides both
 * a row's status cell and the PluginConfigured result. HasChanges is cleared by ReadData and set
 * by every edit. PluginGuid should be set before defaults are requested, because both default
 * paths pass it to FDALPlugin.GetDefaultParameters.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.UI.DAL
{
    [DaltedorDataSupplierParameters(new string[] { "PluginGuid" })]
    public class DALPluginConfig : DaltedorUIControl
    {
        #region publiczne metody komponentu

        public DALPluginConfig()
        {
            // InitializeComponent must run first, because it creates listViewParams and the other
            // child controls that the next line and every handler use.
            InitializeComponent();

            // The sorter is set before any items are added, so ReloadContents inserts rows already
            // ordered by ParameterAttribute.
            listViewParams.ListViewItemSorter = new DALPluginParametersComparer();
        }

        private void listViewParams_Resize(object sender, EventArgs e)
        {
            // The name column takes the width left over. The 20 pixels leave room for the border
            // and the vertical scroll bar. For example, a 475 wide list gives 475 - 141 - 100 - 20
            // = 214.
            chNazwa.Width = listViewParams.Width - chStatus.Width - chWartosc.Width - 20;
        }

        // Valid only when every listed parameter passes GetStatusInfo. An empty list yields true.
        public bool PluginConfigured
        {
            get
            {
                // Walks the rows on screen, not the data list, so a parameter only counts once
                // ReloadContents has shown it.
                foreach (ListViewItem lvi in listViewParams.Items)
                {
                    bool isOk;

                    // The status text is thrown away here. Only the isOk flag decides the result,
                    // and the first failing row ends the loop.
                    GetStatusInfo(lvi.Tag as DALPluginParameterHolder, out isOk);
                    if (!isOk)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetDefaultValues()
        {
            // The as cast yields null when ControlDataObject holds any other type.
            DALPluginParameterHolderList paramsList = ControlDataObject as DALPluginParameterHolderList;

            // Defaults are applied only when the control holds a parameter list.
            if (paramsList == null)
            {
                return;
            }

            // The list fills in its own values for this plugin. The rows are refreshed afterwards,
            // because the ListView text is not bound to the holders.
            EVRIVIKUtility.Verify(paramsList.SetDefaultValues(PluginGuid));

            foreach (DALPluginParameterHolder paramHolder in paramsList)
            {
                // Every row is refreshed, because SetDefaultValues may change any parameter in the
                // list.
                UpdateItemStatus(paramHolder);
            }

            // Set whenever a list was present, even if no value actually changed.
            HasChanges = true;
        }
        #endregion

        #region prywatne metody komponentu

        // Orders ListViewItems by the ParameterAttribute of the holder in each Tag, using that
        // attribute's own CompareTo. It is installed as the ListView sorter in the constructor.
        private class DALPluginParametersComparer : IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                DALPluginParameterHolder ph1 = (x as ListViewItem).Tag as DALPluginParameterHolder;
                DALPluginParameterHolder ph2 = (y as ListViewItem).Tag as DALPluginParameterHolder;

                // Items without a parameter holder compare equal and keep no defined order.
                if (ph1 == null || ph2 == null)
                {
                    return 0;
                }

                return ph1.ParameterAttribute.CompareTo(ph2.ParameterAttribute);
            }
            #endregion
        }
        
        // Used by the "set default" button for one parameter. It looks the parameter up by
        // ParameterAttribute.Name in a fresh default list from FDALPlugin.GetDefaultParameters.
        private void SetDefaultValue(DALPluginParameterHolder paramh)
        {
            DALPluginParameterHolderList plist;

            // Defaults are fetched for the stored pluginGuid on every call. If the lookup fails,
            // or the parameter name is not among the defaults, the value stays as it was.
            if (!FDALPlugin.GetDefaultParameters(pluginGuid, out plist).Success)
            {
                return;
            }

            // The match is by Name, while the row text shows Description. A negative index means
            // that no default exists for this name.
            int idx = plist.FindIndex(paramh.ParameterAttribute.Name);

            if (idx >= 0)
            {
                DALPluginParameterHolder paramHCompareTo = plist[idx];

                // The default holder's Value object is assigned as it stands. It is not parsed
                // from text as in buttonSetValue_Click.
                paramh.Value = paramHCompareTo.Value;
                // A default value is taken as correct without checking it against PropertyType.
                paramh.Correct = true;
                UpdateItemStatus(paramh);
                
                // Set only when a default was found. The button handler sets HasChanges again
                // whatever the outcome.
                HasChanges = true;
            }
        }

        // Returns the text for the status column and reports through isOk whether the parameter
        // blocks PluginConfigured. It reads only the holder, so it is static. For example, an
        // obligatory Int32 parameter holding a boxed 5 with Correct true gives "OK" and true. The
        // same parameter holding the string "5" gives "Niezgodność typu" and false. With a null
        // value it gives "Brak wartości" and false.
        private static String GetStatusInfo(DALPluginParameterHolder paramh, out bool isOk)
        {
            // Optional parameters always count as OK, whether their value is null or of the wrong
            // type. Only obligatory ones can block PluginConfigured.
            if (paramh.ParameterAttribute.Obligatory)
            {
                if (paramh.Value != null)
                {
                    // The check wants the exact runtime type, not an assignable one. A boxed Int32
                    // held by an Int64 parameter shows as a type mismatch, so values must be
                    // stored already converted to PropertyType.
                    if (paramh.Value.GetType() == paramh.ParameterAttribute.PropertyType)
                    {
                        // With the type matching, the Correct flag alone decides the status. Both
                        // buttonSetValue_Click and SetDefaultValue set it to true.
                        isOk = paramh.Correct;
                        return isOk ? "OK" : "Niepoprawna wartość";
                    }
                    else
                    {
                        isOk = false;
                        return "Niezgodność typu";
                    }
                }
                else
                {
                    isOk = false;
                    return "Brak wartości";
                }
            }
            else
            {
                isOk = true;
                return "OK";
            }
        }

        // Finds the row by reference to the holder. If no row shows this holder, nothing is
        // updated.
        private void UpdateItemStatus(DALPluginParameterHolder paramh)
        {
            // The match is by reference, so a holder that was copied or replaced after
            // ReloadContents will not find its row.
            foreach (ListViewItem lvitem in listViewParams.Items)
            {
                if (lvitem.Tag as DALPluginParameterHolder == paramh)
                {
                    UpdateItemStatus(lvitem);
                    return;
                }
            }
        }

        // Writes into subitems COLUMN_VALUE and COLUMN_STATUS. These exist only because
        // ReloadContents adds two empty subitems to each row before calling this.
        private void UpdateItemStatus(ListViewItem item)
        {
            DALPluginParameterHolder paramh = item.Tag as DALPluginParameterHolder;

            if (paramh.Value != null)
            {
                // Hidden parameters are masked in the list. The real value is only shown in the
                // password-masked text box.
                item.SubItems[COLUMN_VALUE].Text = paramh.ParameterAttribute.Hidden ? "<ukryty>" : paramh.Value.ToString();
            }
            else
            {
                item.SubItems[COLUMN_VALUE].Text = "";
            }

            bool isOk;

            // The status text and the cell colour both come from the same GetStatusInfo call, so
            // they cannot disagree.
            item.SubItems[COLUMN_STATUS].Text = GetStatusInfo(paramh, out isOk);

            // Without this the subitems take the item's style and the status BackColor would not
            // show.
            item.UseItemStyleForSubItems = false;
            // The cell is green when isOk is true and red in every other case, including the
            // type-mismatch and missing-value cases.
            item.SubItems[COLUMN_STATUS].BackColor = isOk ? Color.LimeGreen : Color.Red;
        }

        // Loads the single selected parameter into the editor group. It runs on every selection
        // change, including the one that buttonSetValue_Click triggers when it moves to the next
        // row.
        private void listViewParams_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No selection, or more than one, disables the editor so a value cannot be applied to
            // an ambiguous target.
            if (listViewParams.SelectedItems.Count != 1)
            {
                groupBoxPluginParamProps.Enabled = false;
                return;
            }

            // The editor group starts disabled in InitializeComponent and is enabled only here.
            groupBoxPluginParamProps.Enabled = true;

            DALPluginParameterHolder paramh = listViewParams.SelectedItems[0].Tag as DALPluginParameterHolder;

            // '\0' turns masking off for parameters that are not hidden.
            textBoxValue.PasswordChar = paramh.ParameterAttribute.Hidden ? '•' : '\0';
            // The text box gets the real value even for hidden parameters. Only the PasswordChar
            // set above masks it.
            textBoxValue.Text = paramh.Value != null ? paramh.Value.ToString() : "";

            // Enums list their allowed names. Known numeric and Boolean types show their range.
            // Any other type shows only its type name.
            if (paramh.ParameterAttribute.PropertyType.IsEnum)
            {
                // Enum is tested first: enums are value types too, so the IsValueType branch would
                // otherwise catch them and show only their type name.
                labelTypeDesc.Text = EVRIVIKUtility.FormatString("Oczekiwana wartość jedna z: {0}", Enum.GetNames(paramh.ParameterAttribute.PropertyType));
            }
            else if (paramh.ParameterAttribute.PropertyType.IsValueType)
            {
                // A value type not listed below, such as DateTime or Guid, falls through to its
                // bare type name.
                String valstr;

                if (paramh.ParameterAttribute.PropertyType == typeof(Int16))
                {
                    valstr = EVRIVIKUtility.FormatString("liczba całkowita z zakresu: {0} do {1}", Int16.MinValue, Int16.MaxValue);
                }
                else if (paramh.ParameterAttribute.PropertyType == typeof(Int32))
                {
                    valstr = EVRIVIKUtility.FormatString("liczba całkowita z zakresu: {0} do {1}", Int32.MinValue, Int32.MaxValue);
                }
                else if (paramh.ParameterAttribute.PropertyType == typeof(Int64))
                {
                    valstr = EVRIVIKUtility.FormatString("liczba całkowita z zakresu: {0} do {1}", Int64.MinValue, Int64.MaxValue);
                }
                else if (paramh.ParameterAttribute.PropertyType == typeof(UInt16))
                {
                    valstr = EVRIVIKUtility.FormatString("liczba całkowita z zakresu: {0} do {1}", UInt16.MinValue, UInt16.MaxValue);
                }
                else if (paramh.ParameterAttribute.PropertyType == typeof(UInt32))
                {
                    valstr = EVRIVIKUtility.FormatString("liczba całkowita z zakresu: {0} do {1}", UInt32.MinValue, UInt32.MaxValue);
                }
                else if (paramh.ParameterAttribute.PropertyType == typeof(UInt64))
                {
                    valstr = EVRIVIKUtility.FormatString("liczba całkowita z zakresu: {0} do {1}", UInt64.MinValue, UInt64.MaxValue);
                }
                else if (paramh.ParameterAttribute.PropertyType == typeof(Single))
                {
                    valstr = EVRIVIKUtility.FormatString("liczba ułamkowa z zakresu: {0} do {1}", Single.MinValue, Single.MaxValue);
                }
                else if (paramh.ParameterAttribute.PropertyType == typeof(Double))
                {
                    valstr = EVRIVIKUtility.FormatString("liczba ułamkowa z zakresu: {0} do {1}", Double.MinValue, Double.MaxValue);
                }
                else if (paramh.ParameterAttribute.PropertyType == typeof(Decimal))
                {
                    valstr = EVRIVIKUtility.FormatString("liczba ułamkowa z zakresu: {0} do {1}", Decimal.MinValue, Decimal.MaxValue);
                }
                else if (paramh.ParameterAttribute.PropertyType == typeof(Boolean))
                {
                    valstr = "wartość logiczna: true/false (yes/no)";
                }
                else
                {
                    valstr = paramh.ParameterAttribute.PropertyType.Name;
                }

                labelTypeDesc.Text = EVRIVIKUtility.FormatString("Oczekiwany typ danych: {0}", valstr);
            }
            else
            {
                // Reference types reach this branch. String gets a descriptive text, and any other
                // class shows its type name.
                string valstr;
                
                if (paramh.ParameterAttribute.PropertyType == typeof(String))
                {
                    valstr = "łańcuch znakowy";
                }
                else
                {
                    valstr = paramh.ParameterAttribute.PropertyType.Name;
                }

                labelTypeDesc.Text = EVRIVIKUtility.FormatString("Oczekiwany typ danych: {0}", valstr);
            }
        }

        // Parses the text box into the selected parameter's PropertyType, stores it in the holder,
        // refreshes the row and moves the selection to the next row so values can be entered in
        // sequence.
        private void buttonSetValue_Click(object sender, EventArgs e)
        {
            if (listViewParams.SelectedItems.Count != 1)
            {
                return;
            }

            // The holder is taken from the row's Tag, so the assignment below changes the object
            // inside ControlDataObject's list.
            DALPluginParameterHolder paramh = listViewParams.SelectedItems[0].Tag as DALPluginParameterHolder;
            object val;

            // Any conversion exception leaves the stored value untouched and shows the message on
            // the text box. A successful conversion clears an earlier error.
            try
            {
                // Convert.ChangeType parses with the current culture, so decimal separators follow
                // the user's regional settings.
                if (paramh.ParameterAttribute.PropertyType.IsEnum)
                {
                    // Enum.Parse with this overload is case-sensitive. It accepts a member name, a
                    // comma-separated list of names, or a numeric string.
                    val = Enum.Parse(paramh.ParameterAttribute.PropertyType, textBoxValue.Text);
                }
                else
                {
                    // Convert.ChangeType returns an object of exactly PropertyType, which is what
                    // GetStatusInfo's exact-type check needs. For example, "42" for an Int32
                    // parameter yields a boxed Int32 42. "4.2" or empty text throws
                    // FormatException and goes to the catch.
                    val = Convert.ChangeType(textBoxValue.Text, paramh.ParameterAttribute.PropertyType);
                }
                ErrorProvider.SetError(textBoxValue, "");
            }
            catch (System.Exception)
            {
                // The message embeds the Type, which formats as its full name, for example
                // System.Int32.
                ErrorProvider.SetError(textBoxValue, EVRIVIKUtility.FormatString("Nie można użyć podanych danych jako \"{0}\"", paramh.ParameterAttribute.PropertyType));
                return;
            }

            // A value that converted to PropertyType is marked correct, and GetStatusInfo then
            // reports it as OK.
            paramh.Value = val;
            paramh.Correct = true;

            // Refresh the row before the selection moves, while SelectedItems[0] is still the
            // edited item.
            UpdateItemStatus(listViewParams.SelectedItems[0]);

            // Still the edited row, because the selection has not moved yet.
            ListViewItem lvi = listViewParams.SelectedItems[0];
            // On the last row the selection stays put, so the user sees the value just applied.
            if (lvi.Index < listViewParams.Items.Count - 1)
            {
                // Clear the selection first so the next item becomes the only one selected.
                // SelectedIndexChanged then sees exactly one item and loads that parameter into
                // the editor.
                listViewParams.SelectedItems.Clear();
                listViewParams.Items[lvi.Index + 1].Selected = true;
                // Focus returns to the text box so the next value can be typed at once.
                textBoxValue.Select();
            }

            HasChanges = true;
        }

        // Resets the single selected parameter to its plugin default. Nothing happens unless
        // exactly one row is selected.
        private void buttonSetDefault_Click(object sender, EventArgs e)
        {
            if (listViewParams.SelectedItems.Count != 1)
            {
                return;
            }

            SetDefaultValue(listViewParams.SelectedItems[0].Tag as DALPluginParameterHolder);
            // Set even when the default lookup failed or found no matching name.
            HasChanges = true;
        }

        // Supplies a new, empty DALPluginParameterHolderList, the type that ReloadContents and
        // SetDefaultValues cast ControlDataObject to.
        protected override object PrepareDataObject()
        {
            return new DALPluginParameterHolderList();
        }
        #endregion


        #region pola prywatne komponentu

        // Indexes into imageList, whose images are keyed 0, 1 and 2 in InitializeComponent.
        // ReloadContents gives every row ICON_PARAMETER.
        private const int ICON_PARAMETER = 0;
        private const int ICON_STATUS_OK = 1;
        private const int ICON_STATUS_ERROR = 2;

        // These must match the column order in listViewParams: name 0, value 1, status 2.
        private const int COLUMN_VALUE = 1;
        private const int COLUMN_STATUS = 2;

        // Backing field of HasChanges.
        private bool hasChanges;
        #endregion

        #region Designer
        private Lorvomex.Common.UI.Controls.DaltedorTableLayoutPanel tableLayoutPanel1;
        private Lorvomex.Common.UI.Controls.DaltedorGroupBox groupBoxPluginParamProps;
        public Lorvomex.Common.UI.Controls.DaltedorGroupBox groupBoxPluginParams;
        private System.Windows.Forms.ListView listViewParams;
        private ColumnHeader chNazwa;
        private DaltedorLabel label2;
        private DaltedorLabel labelTypeDesc;
        private DaltedorTextBox textBoxValue;
        private IContainer components;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ColumnHeader chWartosc;
        private System.Windows.Forms.ColumnHeader chStatus;
        private Lorvomex.Common.UI.Controls.DaltedorButton buttonSetDefault;
        private Lorvomex.Common.UI.Controls.DaltedorButton buttonSetValue;
        // Backing field of PluginGuid. SetDefaultValue reads this field directly, and
        // SetDefaultValues reads it through the property.
        private Guid pluginGuid;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DALPluginConfig));
            this.tableLayoutPanel1 = new Lorvomex.Common.UI.Controls.DaltedorTableLayoutPanel();
            this.groupBoxPluginParamProps = new Lorvomex.Common.UI.Controls.DaltedorGroupBox();
            this.buttonSetValue = new Lorvomex.Common.UI.Controls.DaltedorButton();
            this.buttonSetDefault = new Lorvomex.Common.UI.Controls.DaltedorButton();
            this.textBoxValue = new Lorvomex.Common.UI.Controls.DaltedorTextBox();
            this.label2 = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.labelTypeDesc = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.groupBoxPluginParams = new Lorvomex.Common.UI.Controls.DaltedorGroupBox();
            this.listViewParams = new System.Windows.Forms.ListView();
            this.chNazwa = new System.Windows.Forms.ColumnHeader();
            this.chWartosc = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPluginParamProps)).BeginInit();
            this.groupBoxPluginParamProps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPluginParams)).BeginInit();
            this.groupBoxPluginParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxPluginParamProps, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxPluginParams, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(487, 388);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBoxPluginParamProps
            // 
            this.groupBoxPluginParamProps.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(235)), ((byte)(236)), ((byte)(239)));
            this.groupBoxPluginParamProps.Appearance.ForeColor = System.Drawing.Color.FromArgb(((byte)(32)), ((byte)(31)), ((byte)(53)));
            this.groupBoxPluginParamProps.Appearance.Options.UseBackColor = true;
            this.groupBoxPluginParamProps.Appearance.Options.UseForeColor = true;
            this.groupBoxPluginParamProps.AppearanceCaption.ForeColor = System.Drawing.Color.FromArgb(((byte)(32)), ((byte)(31)), ((byte)(53)));
            this.groupBoxPluginParamProps.AppearanceCaption.Options.UseForeColor = true;
            this.groupBoxPluginParamProps.Controls.Add(this.buttonSetValue);
            this.groupBoxPluginParamProps.Controls.Add(this.buttonSetDefault);
            this.groupBoxPluginParamProps.Controls.Add(this.textBoxValue);
            this.groupBoxPluginParamProps.Controls.Add(this.label2);
            this.groupBoxPluginParamProps.Controls.Add(this.labelTypeDesc);
            this.groupBoxPluginParamProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPluginParamProps.Enabled = false;
            this.groupBoxPluginParamProps.Location = new System.Drawing.Point(3, 256);
            this.groupBoxPluginParamProps.Name = "groupBoxPluginParamProps";
            this.groupBoxPluginParamProps.Size = new System.Drawing.Size(479, 127);
            this.groupBoxPluginParamProps.TabIndex = 1;
            this.groupBoxPluginParamProps.Text = "Właściwości parametru";
            // 
            // buttonSetValue
            // 
            this.buttonSetValue.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetValue.Image")));
            this.buttonSetValue.Location = new System.Drawing.Point(222, 20);
            this.buttonSetValue.Name = "buttonSetValue";
            this.buttonSetValue.Shortcut = System.Windows.Forms.Keys.None;
            this.buttonSetValue.Size = new System.Drawing.Size(33, 26);
            this.buttonSetValue.TabIndex = 2;
            this.buttonSetValue.Click += new System.EventHandler(this.buttonSetValue_Click);
            // 
            // buttonSetDefault
            // 
            this.buttonSetDefault.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.buttonSetDefault.Location = new System.Drawing.Point(264, 20);
            this.buttonSetDefault.Name = "buttonSetDefault";
            this.buttonSetDefault.Shortcut = System.Windows.Forms.Keys.None;
            this.buttonSetDefault.Size = new System.Drawing.Size(209, 26);
            this.buttonSetDefault.TabIndex = 3;
            this.buttonSetDefault.Text = "Przypisz domyślną";
            this.buttonSetDefault.Click += new System.EventHandler(this.buttonSetDefault_Click);
            // 
            // textBoxValue
            // 
            this.textBoxValue.Location = new System.Drawing.Point(62, 24);
            this.textBoxValue.MaxLength = 0;
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.PasswordChar = '\0';
            this.textBoxValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.textBoxValue.Size = new System.Drawing.Size(139, 20);
            this.textBoxValue.TabIndex = 1;
            this.textBoxValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxValue.UseSystemPasswordChar = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Wartość:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // labelTypeDesc
            // 
            this.labelTypeDesc.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.labelTypeDesc.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.labelTypeDesc.Location = new System.Drawing.Point(6, 49);
            this.labelTypeDesc.Name = "labelTypeDesc";
            this.labelTypeDesc.Size = new System.Drawing.Size(0, 13);
            this.labelTypeDesc.TabIndex = 4;
            this.labelTypeDesc.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // groupBoxPluginParams
            // 
            this.groupBoxPluginParams.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(235)), ((byte)(236)), ((byte)(239)));
            this.groupBoxPluginParams.Appearance.ForeColor = System.Drawing.Color.FromArgb(((byte)(32)), ((byte)(31)), ((byte)(53)));
            this.groupBoxPluginParams.Appearance.Options.UseBackColor = true;
            this.groupBoxPluginParams.Appearance.Options.UseForeColor = true;
            this.groupBoxPluginParams.AppearanceCaption.ForeColor = System.Drawing.Color.FromArgb(((byte)(32)), ((byte)(31)), ((byte)(53)));
            this.groupBoxPluginParams.AppearanceCaption.Options.UseForeColor = true;
            this.groupBoxPluginParams.Controls.Add(this.listViewParams);
            this.groupBoxPluginParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPluginParams.Location = new System.Drawing.Point(3, 3);
            this.groupBoxPluginParams.Name = "groupBoxPluginParams";
            this.groupBoxPluginParams.Size = new System.Drawing.Size(479, 247);
            this.groupBoxPluginParams.TabIndex = 0;
            this.groupBoxPluginParams.Text = "Parametry wtyczki bazy danych";
            // 
            // listViewParams
            // 
            this.listViewParams.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chNazwa,
            this.chWartosc,
            this.chStatus});
            this.listViewParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewParams.FullRowSelect = true;
            this.listViewParams.GridLines = true;
            this.listViewParams.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewParams.HideSelection = false;
            this.listViewParams.Location = new System.Drawing.Point(2, 21);
            this.listViewParams.Name = "listViewParams";
            this.listViewParams.Size = new System.Drawing.Size(475, 224);
            this.listViewParams.SmallImageList = this.imageList;
            this.listViewParams.TabIndex = 0;
            this.listViewParams.UseCompatibleStateImageBehavior = false;
            this.listViewParams.View = System.Windows.Forms.View.Details;
            this.listViewParams.SelectedIndexChanged += new System.EventHandler(this.listViewParams_SelectedIndexChanged);
            this.listViewParams.Resize += new System.EventHandler(this.listViewParams_Resize);
            // 
            // chNazwa
            // 
            this.chNazwa.Name = "chNazwa";
            this.chNazwa.Text = "Nazwa parametru";
            this.chNazwa.Width = 130;
            // 
            // chWartosc
            // 
            this.chWartosc.Name = "chWartosc";
            this.chWartosc.Text = "Wartość";
            this.chWartosc.Width = 100;
            // 
            // chStatus
            // 
            this.chStatus.Name = "chStatus";
            this.chStatus.Text = "Status";
            this.chStatus.Width = 141;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Attribute.ico");
            this.imageList.Images.SetKeyName(1, "Checked.ico");
            this.imageList.Images.SetKeyName(2, "delete16x16.ico");
            // 
            // DALPluginConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(330, 220);
            this.Name = "DALPluginConfig";
            this.Size = new System.Drawing.Size(487, 388);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPluginParamProps)).EndInit();
            this.groupBoxPluginParamProps.ResumeLayout(false);
            this.groupBoxPluginParamProps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPluginParams)).EndInit();
            this.groupBoxPluginParams.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region IUIControl and IDataObject implementation

        #region IDataSupplier Members

        // Lets the base class read its data first, then rebuilds the rows from ControlDataObject.
        // Failures from both steps are gathered in one result.
        public override IResult ReadData(ReadDataParameters readParams)
        {
            CResult result = CResult.New("ReadData");
            result.Check(base.ReadData(readParams));

            result.Check(ReloadContents());

            // Freshly read data counts as unchanged. Only the user actions below set HasChanges to
            // true.
            HasChanges = false;

            return result;
        }

        // Rebuilds every row from the current parameter list. It reports failures through the
        // returned result rather than by throwing.
        private IResult ReloadContents()
        {
            CResult result = CResult.New("ReloadContents");

            try
            {
                // BeginUpdate is paired with EndUpdate in finally, so the list repaints even if
                // building an item throws.
                listViewParams.BeginUpdate();
                // Old rows are removed first, so reading twice does not duplicate parameters.
                listViewParams.Items.Clear();

                DALPluginParameterHolderList paramsList = ControlDataObject as DALPluginParameterHolderList;

                // If ControlDataObject is not a DALPluginParameterHolderList, paramsList is null
                // and this foreach throws. The catch then records the exception in the result.
                foreach (DALPluginParameterHolder paramHolder in paramsList)
                {
                    // The visible name is the parameter's Description. Lookups elsewhere use
                    // ParameterAttribute.Name.
                    ListViewItem lvItem = new ListViewItem(paramHolder.ParameterAttribute.Description);
                    lvItem.Tag = paramHolder;

                    // Two empty subitems are created so that indexes COLUMN_VALUE (1) and
                    // COLUMN_STATUS (2) exist before UpdateItemStatus writes to them.
                    lvItem.SubItems.Add("");
                    lvItem.SubItems.Add("");

                    lvItem.ImageIndex = ICON_PARAMETER;

                    // The ListViewItem overload is used because the row is not yet in
                    // listViewParams.Items. The holder overload searches Items and would find
                    // nothing here.
                    UpdateItemStatus(lvItem);

                    // With the sorter already installed, Add places the row at its sorted
                    // position.
                    listViewParams.Items.Add(lvItem);
                }
            }
            catch (Exception ex)
            {
                // An exception is recorded in the result instead of being thrown. Items added
                // before it stay in the list.
                result.Add(ex);
            }
            finally
            {
                listViewParams.EndUpdate();
            }

            return result;
        }
        #endregion

        // True after any value edit or default assignment, and false after each ReadData.
        public bool HasChanges
        {
            get { return hasChanges; }
            // Only this control marks changes. Callers can read the flag but cannot reset it.
            private set { hasChanges = value; }
        }

        #endregion

        // Identifies the plugin whose default parameters are fetched. Set it before calling
        // SetDefaultValues or using the default button.
        public Guid PluginGuid
        {
            get { return pluginGuid; }
            set { this.pluginGuid = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            CResult result = CResult.New("OnLoad");


            base.OnLoad(e);
        }
    }
}
