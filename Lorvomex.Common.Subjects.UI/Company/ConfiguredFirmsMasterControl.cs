/*
 * Shows the databases configured in the main DAL plugin as a list, one row per firm with its
 * server and database. Each row carries a ConfiguredFirmsMasterControlData that wraps the
 * configuration, and SelectedFirm reads it back. LoadFirms fills the list when the control loads
 * and whenever Refresh is clicked. In administration mode an extra button unlinks the selected
 * firm after the user confirms, then reloads the list. Errors are shown to the user only when a
 * result reports Error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Subjects.UI.Company
{
	/// <summary>
	/// Lista firm skonfigurowanych w głównym pluginie DAL (FDALPlugin.GetMainPluginConfiguredDatabasesInfos):
	/// nazwa firmy, serwer i baza. W trybie administracji firmę można odłączyć (FCompany.UnlinkCompany).
	/// </summary>
	public class ConfiguredFirmsMasterControl : DaltedorUIControl
	{
		private readonly bool m_AdministrationMode;

		private ListView m_List;
		private Button m_Refresh;
		private Button m_Unlink;

		public ConfiguredFirmsMasterControl()
			: this(false)
		{
		}

		public ConfiguredFirmsMasterControl(bool administrationMode)
		{
			// Must be set before InitializeComponent, because that method reads it to decide
			// whether the unlink button is visible.
			m_AdministrationMode = administrationMode;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			m_List = new ListView();
			m_Refresh = new Button();
			m_Unlink = new Button();
			FlowLayoutPanel buttons = new FlowLayoutPanel();

			SuspendLayout();

			m_List.Dock = DockStyle.Fill;
			m_List.View = View.Details;
			m_List.FullRowSelect = true;
			m_List.MultiSelect = false;
			m_List.HideSelection = false;
			m_List.Columns.Add("Firma", 220);
			m_List.Columns.Add("Serwer", 160);
			m_List.Columns.Add("Baza danych", 160);

			m_Refresh.Text = "&Odśwież";
			m_Refresh.AutoSize = true;
			m_Refresh.Click += new EventHandler(Refresh_Click);
			m_Unlink.Text = "Odłą&cz firmę";
			m_Unlink.AutoSize = true;
			m_Unlink.Visible = m_AdministrationMode;
			m_Unlink.Click += new EventHandler(Unlink_Click);

			buttons.Dock = DockStyle.Top;
			buttons.Height = 34;
			buttons.Controls.Add(m_Refresh);
			buttons.Controls.Add(m_Unlink);

			Controls.Add(m_List);
			Controls.Add(buttons);
			Name = "ConfiguredFirmsMasterControl";
			Size = new System.Drawing.Size(560, 320);

			ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// In the designer there is no data access, so loading is skipped.
			if (!DesignMode)
				ShowErrors(LoadFirms());
		}

		/// <summary>
		/// Wczytuje listę skonfigurowanych firm.
		/// </summary>
		public IResult LoadFirms()
		{
			CResult result = CResult.New("Lista firm");
			try
			{
				// EndUpdate sits in finally, so the list repaints even when reading throws.
				m_List.BeginUpdate();
				m_List.Items.Clear();

				IList<IConfiguredDatabaseInfo> configs;
				// If the read fails or returns null, the list stays empty and the failure stays in
				// result for the caller.
				if (result.Check(FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out configs)) && configs != null)
				{
					foreach (IConfiguredDatabaseInfo info in configs)
					{
						ListViewItem item = new ListViewItem(info.FirmName);
						item.SubItems.Add(info.ServerName);
						item.SubItems.Add(info.DatabaseName);
						item.Tag = new ConfiguredFirmsMasterControlData(info);
						m_List.Items.Add(item);
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			finally
			{
				m_List.EndUpdate();
			}
			return result;
		}

		/// <summary>
		/// Firma zaznaczona na liście albo null.
		/// </summary>
		public ConfiguredFirmsMasterControlData SelectedFirm
		{
			// MultiSelect is off, so at most one item can be selected; with nothing selected this
			// returns null.
			get { return m_List.SelectedItems.Count > 0 ? m_List.SelectedItems[0].Tag as ConfiguredFirmsMasterControlData : null; }
		}

		private void Refresh_Click(object sender, EventArgs e)
		{
			ShowErrors(LoadFirms());
		}

		private void Unlink_Click(object sender, EventArgs e)
		{
			ConfiguredFirmsMasterControlData firm = SelectedFirm;
			if (firm == null)
				return;

			// Any answer other than Yes leaves the firm linked.
			if (InteractionResult.Yes != UserInteraction.ShowMessage(
				string.Format("Czy odłączyć firmę '{0}' ({1})?", firm.ConfiguredDatabaseInfo.FirmName, firm.ConfiguredDatabaseInfo.ServerAndDatabaseName),
				"Odłączanie firmy", PossibleInteractions.YesNo, InteractionType.Question))
				return;

			CResult result = CResult.New("Odłączanie firmy");
			try
			{
				using (new CursorScope(Cursors.WaitCursor))
				{
					// The list is reloaded only after a successful unlink, and any reload errors
					// are merged into the same result.
					if (result.Check(FCompany.UnlinkCompany(firm.ConfiguredDatabaseInfo)))
						result.Check(LoadFirms());
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			ShowErrors(result);
		}

		private static void ShowErrors(IResult result)
		{
			// Null or successful results show nothing.
			if (result != null && result.Error)
				UserInteraction.ShowResult(result);
		}
	}
}
