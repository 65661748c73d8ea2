/*
 * Shows the page of one IOptionsItem inside a detail control, with toolbar buttons to apply,
 * cancel or restore defaults. ReadData takes the previous item's page control out, lets the base
 * class read data, then takes the current ControlDataObject as an IOptionsItem, makes its page
 * control read the same parameters and docks that page to fill this control. Change tracking and
 * restoring defaults go through the same IOptionsItem, while apply and cancel go to the base
 * class's SaveChanges and CancelChanges.
 */
namespace Lorvomex.Modules.Options
{
	using System;
	using System.Windows.Forms;
    using Lorvomex.Common.Defs;
	using Lorvomex.Common.UI.Controls;
	using Lorvomex.Common.UI.Controls.Interfaces;

	/// <summary>
	/// Summary description for DaltedorOptionsEditor.
	/// </summary>
	public class DaltedorOptionsEditor : Lorvomex.Common.UI.Controls.DaltedorDetailControl
	{		
		private Lorvomex.Common.UI.Controls.DaltedorToolStripButton btnApply;
		private Lorvomex.Common.UI.Controls.DaltedorToolStripButton btnCancel;
		private Lorvomex.Common.UI.Controls.DaltedorToolStripButton btnDefault;
		private System.ComponentModel.IContainer components;

		public DaltedorOptionsEditor()
		{
			// This call is important!!!
			InitializeComponent();

			this.DataSupplier = new DaltedorOptionsEditorSupplier();

			this.ImageKey = Lorvomex.Common.Resources.DaltedorStandardIcons.Settings.ToString();

			this.btnApply = this.CreateToolStripButton("Zastosuj", Lorvomex.Common.Resources.DaltedorStandardIcons.Approve, new EventHandler(this.AppyClick));
			this.btnCancel = this.CreateToolStripButton("Anuluj", Lorvomex.Common.Resources.DaltedorStandardIcons.Cancel, new EventHandler(this.CancelClick));
			// The defaults button reuses the Cancel icon, and all three handlers are bound here
			// rather than in InitializeComponent.
			this.btnDefault = this.CreateToolStripButton("Przywróć domyślne", Lorvomex.Common.Resources.DaltedorStandardIcons.Cancel, new EventHandler(this.DefaultsClick));

			this.AddToolStripItems(new object[] { this.btnApply, this.btnCancel, this.btnDefault });
			this.IsMainDetailControl = true;
		}

		protected override string GetDataName(object data)
		{
			// Every data object gets the same name, the IOptionsItem type name, whatever is passed
			// in.
			return (typeof (IOptionsItem)).Name;
		}

		private void AppyClick(object sender, System.EventArgs args)
		{
			this.SaveChanges();
		}

		private void CancelClick(object sender, System.EventArgs args)
		{
			this.CancelChanges();
		}

		private void DefaultsClick(object sender, System.EventArgs args)
		{
			// When the current data object is not an IOptionsItem the button does nothing.
			IOptionsItem item = this.ControlDataObject as IOptionsItem;

			if(item != null)
			{
				item.RestoreDefaults();
			}
		}

		public override bool IsDataChanged(IsDataChangedParameters isChangedParams)
		{
			IOptionsItem item = this.ControlDataObject as IOptionsItem;

			if(item != null)
			{
				// The item answers for itself; the base check runs only when the data object is
				// not an IOptionsItem.
				return item.Changed();
			}
			
			return base.IsDataChanged(isChangedParams);
		}

		public override IResult ReadData(ReadDataParameters readParams)
		{
			IOptionsItem item = this.ControlDataObject as IOptionsItem;

			// Usuwamy, aby nikt nie zauwayzł co my robimy :]
			if(item != null)
			{
				Control control = item.Control.GetControl();
						
				this.SuspendLayout();
				
				try
				{
					// The page of the item shown so far is removed before base.ReadData, so a page
					// from an earlier item does not stay next to the new one.
					this.Controls.Remove(control);
				}
				finally
				{
					this.ResumeLayout();
				}
			}
						
			IResult result = base.ReadData(readParams);

			if(result.Success)
			{
				// ControlDataObject is read again because base.ReadData may have replaced it, and
				// the earlier variable could still point at the previous object.
				item = this.ControlDataObject as IOptionsItem;

				if(item != null)
				{
					// Chwytamy bezpieczny typ, który wygenerał nam edytor

					DaltedorUIControl optionsControl = item.Control.GetControl() as DaltedorUIControl;

					// No i czytamy dane

					optionsControl.ReadData(readParams);
							
					// Zabierajmy się za zymianę zawartości e v e r y t h i n g
				
					this.SuspendLayout();
				
					try
					{
						optionsControl.Dock = DockStyle.Fill;

						this.Controls.Add(optionsControl);

						// The caption is taken from the page, so each options item shows its own
						// label.
						this.Label = optionsControl.Label;

						// Index 0 puts the page at the front of the z-order; WinForms docks
						// controls from the back, so a Fill control at index 0 is laid out last
						// and takes only the room left by the other docked children.
						this.Controls.SetChildIndex(optionsControl, 0);
					}
					finally
					{
						this.ResumeLayout();
					}
				}
			}

			return result;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
