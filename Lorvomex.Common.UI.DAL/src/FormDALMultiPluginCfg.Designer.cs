namespace Lorvomex.Common.UI.DAL
{
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.UI.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class FormDALMultiPluginCfg : DaltedorForm
    {
        private IContainer components;
        private DALMultiPluginConfig dalMultiPluginConfig1;
        private DALPluginMultiConfigDataSupplier dalPluginMultiConfigDataSupplier1;
        private DaltedorButton daltedorButtonCancel;
        private DaltedorButton daltedorButtonDefault;
        private DaltedorButton daltedorButtonDefaultForAll;
        private DaltedorButton daltedorButtonOK;

        public FormDALMultiPluginCfg()
        {
            this.InitializeComponent();
            this.dalPluginMultiConfigDataSupplier1.AddDataTarget(this.dalMultiPluginConfig1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormDALMultiPluginCfg_Load(object sender, EventArgs e)
        {
            EVRIVIKUtility.Verify(this.dalMultiPluginConfig1.ReadData(null));
        }

        private void InitializeComponent()
        {
            this.daltedorButtonDefault = new DaltedorButton();
            this.daltedorButtonDefaultForAll = new DaltedorButton();
            this.daltedorButtonCancel = new DaltedorButton();
            this.daltedorButtonOK = new DaltedorButton();
            this.dalMultiPluginConfig1 = new DALMultiPluginConfig();
            this.dalPluginMultiConfigDataSupplier1 = new DALPluginMultiConfigDataSupplier();
            base.SuspendLayout();
            this.daltedorButtonDefault.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.daltedorButtonDefault.DialogResult = DialogResult.None;
            this.daltedorButtonDefault.GradientMode = LinearGradientMode.Vertical;
            this.daltedorButtonDefault.InformAboutColorSchemeChange = true;
            this.daltedorButtonDefault.Location = new Point(0x67, 0x1a1);
            this.daltedorButtonDefault.Name = "daltedorButtonDefault";
            this.daltedorButtonDefault.RotationState = DaltedorSimpleRotationState.Normal;
            this.daltedorButtonDefault.Shortcut = Keys.None;
            this.daltedorButtonDefault.ShowFocusFrame = true;
            this.daltedorButtonDefault.Size = new Size(0x55, 0x23);
            this.daltedorButtonDefault.TabIndex = 2;
            this.daltedorButtonDefault.Text = "Domyślne";
            this.daltedorButtonDefault.ToolbarButton = false;
            this.daltedorButtonDefault.UseVisualStyleBackColor = true;
            this.daltedorButtonDefault.Click += new EventHandler(this.daltedorButtonDefault_Click);
            this.daltedorButtonDefaultForAll.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.daltedorButtonDefaultForAll.DialogResult = DialogResult.None;
            this.daltedorButtonDefaultForAll.GradientMode = LinearGradientMode.Vertical;
            this.daltedorButtonDefaultForAll.InformAboutColorSchemeChange = true;
            this.daltedorButtonDefaultForAll.Location = new Point(12, 0x1a1);
            this.daltedorButtonDefaultForAll.Name = "daltedorButtonDefaultForAll";
            this.daltedorButtonDefaultForAll.RotationState = DaltedorSimpleRotationState.Normal;
            this.daltedorButtonDefaultForAll.Shortcut = Keys.None;
            this.daltedorButtonDefaultForAll.ShowFocusFrame = true;
            this.daltedorButtonDefaultForAll.Size = new Size(0x55, 0x23);
            this.daltedorButtonDefaultForAll.TabIndex = 1;
            this.daltedorButtonDefaultForAll.Text = "Domyślne dla wszystkich";
            this.daltedorButtonDefaultForAll.ToolbarButton = false;
            this.daltedorButtonDefaultForAll.UseVisualStyleBackColor = true;
            this.daltedorButtonDefaultForAll.Click += new EventHandler(this.daltedorButtonDefaultForAll_Click);
            this.daltedorButtonCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.daltedorButtonCancel.DialogResult = DialogResult.Cancel;
            this.daltedorButtonCancel.GradientMode = LinearGradientMode.Vertical;
            this.daltedorButtonCancel.InformAboutColorSchemeChange = true;
            this.daltedorButtonCancel.Location = new Point(0x1da, 0x1a1);
            this.daltedorButtonCancel.Name = "daltedorButtonCancel";
            this.daltedorButtonCancel.RotationState = DaltedorSimpleRotationState.Normal;
            this.daltedorButtonCancel.Shortcut = Keys.None;
            this.daltedorButtonCancel.ShowFocusFrame = true;
            this.daltedorButtonCancel.Size = new Size(0x55, 0x23);
            this.daltedorButtonCancel.TabIndex = 4;
            this.daltedorButtonCancel.Text = "Anuluj";
            this.daltedorButtonCancel.ToolbarButton = false;
            this.daltedorButtonCancel.UseVisualStyleBackColor = true;
            this.daltedorButtonOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.daltedorButtonOK.DialogResult = DialogResult.None;
            this.daltedorButtonOK.GradientMode = LinearGradientMode.Vertical;
            this.daltedorButtonOK.InformAboutColorSchemeChange = true;
            this.daltedorButtonOK.Location = new Point(0x17f, 0x1a1);
            this.daltedorButtonOK.Name = "daltedorButtonOK";
            this.daltedorButtonOK.RotationState = DaltedorSimpleRotationState.Normal;
            this.daltedorButtonOK.Shortcut = Keys.None;
            this.daltedorButtonOK.ShowFocusFrame = true;
            this.daltedorButtonOK.Size = new Size(0x55, 0x23);
            this.daltedorButtonOK.TabIndex = 3;
            this.daltedorButtonOK.Text = "OK";
            this.daltedorButtonOK.ToolbarButton = false;
            this.daltedorButtonOK.UseVisualStyleBackColor = true;
            this.daltedorButtonOK.Click += new EventHandler(this.daltedorButtonOK_Click);
            this.dalMultiPluginConfig1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.dalMultiPluginConfig1.DataSupplier = null;
            this.dalMultiPluginConfig1.Location = new Point(12, 12);
            this.dalMultiPluginConfig1.Name = "dalMultiPluginConfig1";
            this.dalMultiPluginConfig1.Size = new Size(0x223, 0x18f);
            this.dalMultiPluginConfig1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x23b, 0x1d0);
            base.Controls.Add(this.daltedorButtonDefault);
            base.Controls.Add(this.daltedorButtonDefaultForAll);
            base.Controls.Add(this.daltedorButtonCancel);
            base.Controls.Add(this.daltedorButtonOK);
            base.Controls.Add(this.dalMultiPluginConfig1);
            base.Name = "FormDALMultiPluginCfg";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Konfiguracja parametrów dostępu do danych";
            base.Load += new EventHandler(this.FormDALMultiPluginCfg_Load);
            base.ResumeLayout(false);
        }

        private void daltedorButtonDefault_Click(object sender, EventArgs e)
        {
            this.dalMultiPluginConfig1.SetDefaultValuesForSelected();
        }

        private void daltedorButtonDefaultForAll_Click(object sender, EventArgs e)
        {
            this.dalMultiPluginConfig1.SetDefaultValuesForAll();
        }

        private void daltedorButtonOK_Click(object sender, EventArgs e)
        {
            if (!this.dalMultiPluginConfig1.PluginsConfigured)
            {
                UserInteraction.ShowMessage("Plugin(y) źle skonfigurowany(e)!!!");
            }
            else
            {
                EVRIVIKUtility.Verify(this.dalMultiPluginConfig1.WriteData(null));
                base.DialogResult = DialogResult.OK;
            }
        }
    }
}
