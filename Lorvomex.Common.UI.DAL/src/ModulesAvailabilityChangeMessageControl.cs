/*
 * A message box control whose daltedorButton1 starts disabled and is enabled only while
 * checkBoxZastosuj is checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.UI.DAL;
public class ModulesAvailabilityChangeMessageControl : DaltedorMessageBoxControl
{
	private System.ComponentModel.IContainer components;

	public ModulesAvailabilityChangeMessageControl()
	{
		InitializeComponent();
		checkBoxZastosuj.CheckedChanged += checkBoxZastosuj_CheckedChanged;
	}

	private void checkBoxZastosuj_CheckedChanged(object sender, EventArgs e)
	{
		// This follows the check box both ways, so unchecking it disables the button again.
		daltedorButton1.Enabled = (sender as CheckBox).Checked;
	}

	#region Kod wygenerowany przez Windows Formy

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
		SuspendLayout();
		// 
		// daltedorButton1
		// 
		daltedorButton1.Enabled = false;
		daltedorButton1.Location = new Point(6, 71);
		daltedorButton1.Size = new Size(78, 24);
		// 
		// checkBoxZastosuj
		// 
		checkBoxZastosuj.Location = new Point(47, 46);
		// 
		// ModulesAvaibilityChangeMessageControl
		// 
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		Name = "ModulesAvaibilityChangeMessageControl";
		Size = new Size(258, 103);
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion
}
