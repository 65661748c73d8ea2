/*
 * Shows a tab for each plugin and gathers state from the DALPluginConfig control on each tab. On
 * load it reads its data object, expected to be a Guid-to-name dictionary, and then rebuilds the
 * tabs from it. HasChanges and PluginsConfigured scan the child controls of every tab page. The
 * default-reset methods call SetDefaultValues on all tabs or only on the selected one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.UI.DAL
{
	public class DALMultiPluginConfig : DaltedorUIControl
	{
		private System.ComponentModel.IContainer components = null;
		#region Controlls Definitions
		DaltedorTabControl daltedorTabControlPlugins;
		DaltedorGroupBox daltedorGroupBoxPlugs;
		#endregion

		public DALMultiPluginConfig()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns true at the first plugin config that reports changes. It returns false when
		/// there are no tabs or no config controls.
		/// </summary>
		public bool HasChanges
		{
			get
			{
				foreach (DaltedorTabPage p in daltedorTabControlPlugins.TabPages)
				{
					foreach (Control control in p.Controls)
					{
						DALPluginConfig cfg = control as DALPluginConfig;

						if (cfg != null)
						{
							if (cfg.HasChanges)
								return true;
						}
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Returns false for a tab whose config is not configured, and for a tab with no config
		/// control at all. With zero tabs the loop never runs, so the result is true.
		/// </summary>
		public bool PluginsConfigured
		{
			get
			{
				foreach (DaltedorTabPage p in daltedorTabControlPlugins.TabPages)
				{
					bool isPlugin = false;
					foreach (Control control in p.Controls)
					{
						DALPluginConfig cfg = control as DALPluginConfig;

						if (cfg != null)
						{
							isPlugin = true;
							if (!cfg.PluginConfigured)
								return false;
						}
					}

					// jeli zakadka nie zawiera konfiguratora wtyczki, co zwraca false (niektre wtyczki w og贸le nie maj konfiguratora)
					if (!isPlugin)
						return false;
				}

				return true;
			}
		}

		public void SetDefaultValuesForAll()
		{
			foreach (DaltedorTabPage tpage in daltedorTabControlPlugins.TabPages)
				foreach (Control item in tpage.Controls)
				{
					var dalpage = item as DALPluginConfig;
					if (dalpage != null)
						dalpage.SetDefaultValues();
				}
		}

		public void SetDefaultValuesForSelected()
		{
			if (daltedorTabControlPlugins.SelectedTabPage != null)
				foreach (Control item in daltedorTabControlPlugins.SelectedTabPage.Controls)
				{
					var dalpage = item as DALPluginConfig;
					if (dalpage != null)
						dalpage.SetDefaultValues();
				}
		}

		#region Controls' events
		protected override void OnLoad(EventArgs e)
		{
			CResult r = CResult.New("OnLoad");
			base.OnLoad(e);
			// Data is read first because ReloadContents builds the tabs from ControlDataObject.
			// The returned results are checked but not passed on.
			r.Check(ReadData(null));
			r.Check(ReloadContents());
		}
		#endregion

		/// <summary>
		/// The default data object is an empty Guid-to-name dictionary, so by default no tabs are
		/// built.
		/// </summary>
		protected override object PrepareDataObject()
		{
			return new Dictionary<Guid, string>();
		}

		private IResult ReloadContents()
		{
			CResult result = CResult.New("ReloadContents");
			try
			{
				SuspendLayout();
				// Clearing first means that reloading replaces the tabs instead of adding
				// duplicates.
				daltedorTabControlPlugins.TabPages.Clear();
				if (ControlDataObject != null)
				{
					Dictionary<Guid, string> pluginEnum = ControlDataObject as Dictionary<Guid, string>;
					if (pluginEnum != null)
					{
						foreach (KeyValuePair<Guid, string> entry in pluginEnum)
						{
							Guid pluginGuid = entry.Key;
							string pluginName = entry.Value;

							// Dodanie konfiguratora wtyczki na zakadce TabControla
							DaltedorTabPage pluginTPage = new DaltedorTabPage();
							DALPluginConfig dalPluginConfig = new DALPluginConfig();
							dalPluginConfig.PluginGuid = pluginGuid;
							dalPluginConfig.Dock = DockStyle.Fill;
							// The supplier is built with the config control and is not stored
							// here. It is created before ReadData is called on that control.
							new DALPluginConfigDataSupplier(dalPluginConfig);
							pluginTPage.Controls.Add(dalPluginConfig);
							EVRIVIKUtility.Verify(dalPluginConfig.ReadData(null));
							daltedorTabControlPlugins.TabPages.Add(pluginTPage);
						}
					}
				}
			}
			catch (Exception ee)
			{
				// An exception is recorded in the result rather than rethrown. Any tabs added
				// before the failure stay in place.
				result.Add(ee);
			}
			finally
			{
				// This runs in finally, so index 0 is selected even after an error or when no tabs
				// were added.
				daltedorTabControlPlugins.SelectedTabPageIndex = 0;
				ResumeLayout(true);
			}

			return result;
		}
		#region Dispose/Initialize Component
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
			this.daltedorTabControlPlugins = new Lorvomex.Common.UI.Controls.DaltedorTabControl();
			this.daltedorGroupBoxPlugs = new Lorvomex.Common.UI.Controls.DaltedorGroupBox();
			this.daltedorGroupBoxPlugs.SuspendLayout();
			this.SuspendLayout();
			// 
			// daltedorTabControlPlugins
			// 
			this.daltedorTabControlPlugins.Dock = DockStyle.Fill;
			this.daltedorTabControlPlugins.ShowTabHeader = DefaultBoolean.True;
			this.daltedorTabControlPlugins.Location = new System.Drawing.Point(3, 16);
			this.daltedorTabControlPlugins.Name = "daltedorTabControlPlugins";
			this.daltedorTabControlPlugins.Size = new System.Drawing.Size(471, 370);
			this.daltedorTabControlPlugins.TabIndex = 0;
			// 
			// daltedorGroupBoxPlugs
			// 
			this.daltedorGroupBoxPlugs.Controls.Add(this.daltedorTabControlPlugins);
			this.daltedorGroupBoxPlugs.Dock = DockStyle.Fill;
			this.daltedorGroupBoxPlugs.Location = new System.Drawing.Point(0, 0);
			this.daltedorGroupBoxPlugs.Name = "daltedorGroupBoxPlugs";
			this.daltedorGroupBoxPlugs.Size = new System.Drawing.Size(477, 389);
			this.daltedorGroupBoxPlugs.TabIndex = 1;
			this.daltedorGroupBoxPlugs.TabStop = false;
			this.daltedorGroupBoxPlugs.Text = "Parametry wtyczek baz danych";
			// 
			// DALMultiPluginConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.daltedorGroupBoxPlugs);
			this.Name = "DALMultiPluginConfig";
			this.Size = new System.Drawing.Size(477, 389);
			this.daltedorGroupBoxPlugs.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
