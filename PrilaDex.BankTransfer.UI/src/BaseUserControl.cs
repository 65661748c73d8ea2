/*
 * A DevExpress base user control that sets up a help provider and can switch all of its editors
 * between editable and read-only. Size changes are passed to the base handler asynchronously once
 * a window handle exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PrilaDex.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace PrilaDex.BankTransfer.UI
{
	public class BaseUserControl : XtraUserControl, IDaltedorHelpTarget
	{
		private HelpProvider helpProvider;
		private bool editable = true;
		private IContainer components = null;

		public BaseUserControl()
		{
			InitializeComponent();
			// InitializeComponent runs first so that helpProvider exists before the help settings
			// and HelpNamespace are applied to it.
			EVRIVIKUtility.Verify(HelpHelper.ApplyHelpSettings(this));

			// Domyślny prefiks do nazw plików pomocy
			this.HelpProvider.HelpNamespace = UIManager.HelpFile;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// The base handler is queued on the message loop instead of running inline; before the
			// handle exists, the size change is not forwarded at all.
			if (this.IsHandleCreated)
				BeginInvoke(new MethodInvoker(() => base.OnSizeChanged(e) ));
		}

		public HelpProvider HelpProvider
		{
			get
			{
				return this.helpProvider;
			}
		}

		public virtual bool Editable
		{
			get
			{
				return editable;
			}
			set
			{
				editable = value;
				// The flag is stored and applied to the editors found now; editors added later
				// keep their own ReadOnly value.
				List<BaseEdit> editors = GetEditors(this.Controls);
				foreach (BaseEdit editor in editors)
				{
					editor.Properties.ReadOnly = !editable;
				}
			}
		}

		/// <summary>
		/// Zwraca czy można wywołać metodę CheckAndBeginEdit
		/// </summary>
		public virtual bool MayEdit()
		{
			return true;
		}

		protected List<BaseEdit> GetEditors(Control.ControlCollection controls)
		{
			List<BaseEdit> editors = new List<BaseEdit>();
			foreach (Control control in controls)
			{
				BaseEdit edit = control as BaseEdit;
				// A BaseEdit is collected without looking inside it, while any other control is
				// searched recursively, so editors nested at any depth in plain containers are
				// found.
				if (edit != null)
					editors.Add(edit);
				else
					editors.AddRange(GetEditors(control.Controls));
			}
			return editors;
		}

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

		private void InitializeComponent()
		{
			helpProvider = new HelpProvider();
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(6F, 13F);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Name = nameof(BaseUserControl);
			base.ResumeLayout(false);
		}
	}
}
