/*
 * Builds a form with two radio options inside a group box and reports the user's choice.
 * ValidateControl passes only when the base validation succeeds and one option is checked.
 * MoveLicences exposes whether the first option was chosen.
 */
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
	public class LicenceMove4DivideControl : DaltedorUIControl
	{
		private IContainer components;
		private DaltedorButton daltedorButton1;
		private DaltedorGroupControl daltedorGroupControl1;
		private DaltedorRadioButton daltedorRadioButton1;
		private DaltedorLabel daltedorLabel3;
		private DaltedorLabel daltedorLabel2;
		private DaltedorRadioButton daltedorRadioButton2;
		public LicenceMove4DivideControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// False both when the second option is checked and when neither is.
		/// </summary>
		public bool MoveLicences => this.daltedorRadioButton1.Checked;

		public bool ValidateControl()
		{
			bool flag = !base.Validate();
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				// Clearing first removes an earlier "no choice" error once the user has picked an
				// option.
				this.ErrorProvider.Clear();
				bool flag2 = !this.daltedorRadioButton1.Checked && !this.daltedorRadioButton2.Checked;
				if (flag2)
				{
					this.ErrorProvider.SetError(this.daltedorRadioButton2, "Nie dokonano wyboru");
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			// Components are released only on explicit disposal, not from a finalizer.
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.daltedorButton1 = new DaltedorButton();
			this.daltedorGroupControl1 = new DaltedorGroupControl();
			this.daltedorLabel3 = new DaltedorLabel();
			this.daltedorLabel2 = new DaltedorLabel();
			this.daltedorRadioButton2 = new DaltedorRadioButton();
			this.daltedorRadioButton1 = new DaltedorRadioButton();
			((ISupportInitialize)this.errorProvider).BeginInit();
			((ISupportInitialize)this.daltedorGroupControl1).BeginInit();
			this.daltedorGroupControl1.SuspendLayout();
			this.daltedorRadioButton2.Properties.BeginInit();
			this.daltedorRadioButton1.Properties.BeginInit();
			base.SuspendLayout();
			this.daltedorButton1.Location = new global::System.Drawing.Point(0, 0);
			this.daltedorButton1.Name = "daltedorButton1";
			this.daltedorButton1.Shortcut = global::System.Windows.Forms.Keys.None;
			this.daltedorButton1.Size = new global::System.Drawing.Size(75, 23);
			this.daltedorButton1.TabIndex = 0;
			this.daltedorGroupControl1.Controls.Add(this.daltedorLabel3);
			this.daltedorGroupControl1.Controls.Add(this.daltedorLabel2);
			this.daltedorGroupControl1.Controls.Add(this.daltedorRadioButton2);
			this.daltedorGroupControl1.Controls.Add(this.daltedorRadioButton1);
			this.daltedorGroupControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.daltedorGroupControl1.Location = new global::System.Drawing.Point(0, 0);
			this.daltedorGroupControl1.Name = "daltedorGroupControl1";
			this.daltedorGroupControl1.Size = new global::System.Drawing.Size(416, 277);
			this.daltedorGroupControl1.TabIndex = 0;
			this.daltedorGroupControl1.Text = "Wybierz opcję";
			this.daltedorLabel3.Appearance.Options.UseTextOptions = true;
			this.daltedorLabel3.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.daltedorLabel3.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Center;
			this.daltedorLabel3.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.daltedorLabel3.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.daltedorLabel3.Location = new global::System.Drawing.Point(47, 155);
			this.daltedorLabel3.Name = "daltedorLabel3";
			this.daltedorLabel3.Size = new global::System.Drawing.Size(346, 41);
			this.daltedorLabel3.TabIndex = 3;
			this.daltedorLabel3.Text = "Uwaga: Wydzielona baza Vendo Kadry i Płace będzie pracowała w trybie awaryjnym. Przeniesienie licencji zostanie dokonane w późniejszym terminie.";
			this.daltedorLabel3.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
			this.daltedorLabel2.Appearance.Options.UseTextOptions = true;
			this.daltedorLabel2.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.daltedorLabel2.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Center;
			this.daltedorLabel2.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.daltedorLabel2.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.daltedorLabel2.Location = new global::System.Drawing.Point(47, 67);
			this.daltedorLabel2.Name = "daltedorLabel2";
			this.daltedorLabel2.Size = new global::System.Drawing.Size(346, 41);
			this.daltedorLabel2.TabIndex = 2;
			this.daltedorLabel2.Text = "Uwaga! Operacja jest nieodwracalna! Z bazy Vendo Lorvomex zostanie usunięta licencja: KIP i HRC. Numery seryjne EDX, EPF nie zostaną przeniesione.";
			this.daltedorLabel2.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
			this.daltedorRadioButton2.Location = new global::System.Drawing.Point(18, 131);
			this.daltedorRadioButton2.Name = "daltedorRadioButton2";
			this.daltedorRadioButton2.Properties.Appearance.Options.UseTextOptions = true;
			this.daltedorRadioButton2.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.daltedorRadioButton2.Properties.Caption = "Nie przenoś licencji z bazy Vendo Lorvomex do bazy Vendo Lorvomex Kadry i Płace";
			this.daltedorRadioButton2.Properties.CheckStyle = global::DevExpress.XtraEditors.Controls.CheckStyles.Radio2;
			this.daltedorRadioButton2.Size = new global::System.Drawing.Size(374, 19);
			this.daltedorRadioButton2.TabIndex = 1;
			this.daltedorRadioButton1.Location = new global::System.Drawing.Point(19, 33);
			this.daltedorRadioButton1.Name = "daltedorRadioButton1";
			this.daltedorRadioButton1.Properties.Appearance.Options.UseTextOptions = true;
			this.daltedorRadioButton1.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.daltedorRadioButton1.Properties.Caption = "Przenieś licencje na moduły KIP i HRC z bazy Vendo Lorvomex do nowo wydzielanej bazy Vendo Kadry i Płace";
			this.daltedorRadioButton1.Properties.CheckStyle = global::DevExpress.XtraEditors.Controls.CheckStyles.Radio2;
			this.daltedorRadioButton1.Size = new global::System.Drawing.Size(374, 30);
			this.daltedorRadioButton1.TabIndex = 0;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.daltedorGroupControl1);
			base.Name = "LicenceMove4DivideControl";
			base.Size = new global::System.Drawing.Size(416, 277);
			base.Controls.SetChildIndex(this.daltedorGroupControl1, 0);
			((ISupportInitialize)this.errorProvider).EndInit();
			((ISupportInitialize)this.daltedorGroupControl1).EndInit();
			this.daltedorGroupControl1.ResumeLayout(false);
			this.daltedorRadioButton2.Properties.EndInit();
			this.daltedorRadioButton1.Properties.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
