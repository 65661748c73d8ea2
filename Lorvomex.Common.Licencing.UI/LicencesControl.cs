/*
 * Builds a WinForms control that lists licences in a details view with a refresh button above it.
 * When the control loads outside the designer, and on each refresh click, LoadLicences clears the
 * list, asks FLicencing for the visible licences and adds one row per licence, keeping the licence
 * object in the row's Tag. Errors are collected into a result rather than thrown, and only a
 * failed result is shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Licencing.UI
{
	/// <summary>
	/// Lista licencji zapisanych w systemie (FLicencing.GetVisibleLicences): numer, prefiks, rodzaj, limit stanowisk,
	/// termin, aktywacja. Tylko pokazuje licencje; żadnej nie tworzy ani nie zmienia.
	/// </summary>
	public class LicencesControl : DaltedorUIControl
	{
		private ListView m_List;
		private Button m_Refresh;

		public LicencesControl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			m_List = new ListView();
			m_Refresh = new Button();
			FlowLayoutPanel buttons = new FlowLayoutPanel();

			SuspendLayout();

			m_List.Dock = DockStyle.Fill;
			m_List.View = View.Details;
			m_List.FullRowSelect = true;
			m_List.MultiSelect = false;
			m_List.HideSelection = false;
			m_List.Columns.Add("Numer licencji", 180);
			m_List.Columns.Add("Prefiks", 80);
			m_List.Columns.Add("Rodzaj", 100);
			m_List.Columns.Add("Stanowiska", 80);
			m_List.Columns.Add("Ważna do", 100);
			m_List.Columns.Add("Aktywowana", 80);
			m_List.Columns.Add("Uwagi", 200);

			m_Refresh.Text = "&Odśwież";
			m_Refresh.AutoSize = true;
			m_Refresh.Click += new EventHandler(Refresh_Click);

			buttons.Dock = DockStyle.Top;
			buttons.Height = 34;
			buttons.Controls.Add(m_Refresh);

			Controls.Add(m_List);
			Controls.Add(buttons);
			Name = "LicencesControl";
			Size = new System.Drawing.Size(760, 320);

			ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Skipping the load in the designer keeps the form designer from calling FLicencing
			// while it draws the control.
			if (!DesignMode)
				ShowErrors(LoadLicences());
		}

		/// <summary>
		/// Wczytuje listę licencji.
		/// </summary>
		public IResult LoadLicences()
		{
			CResult result = CResult.New("Lista licencji");
			try
			{
				// BeginUpdate pairs with EndUpdate in the finally block, so the list redraws even
				// when reading the licences throws.
				m_List.BeginUpdate();
				m_List.Items.Clear();

				List<ILicence> licences;
				result.Check(FLicencing.GetVisibleLicences(out licences));
				// The list was already cleared, so after a failed read it stays empty instead of
				// showing stale rows.
				if (result.Success && licences != null)
				{
					foreach (ILicence licence in licences)
					{
						ListViewItem item = new ListViewItem(licence.LicenceNumber);
						item.SubItems.Add(licence.Prefix);
						item.SubItems.Add(licence.Kind.ToString());
						item.SubItems.Add(licence.UsersLimit.ToString());
						item.SubItems.Add(licence.IsPerpetual ? "bezterminowa" : licence.TimeOut.ToShortDateString());
						item.SubItems.Add(licence.Activated ? "tak" : "nie");
						item.SubItems.Add(licence.ErrorInfo);
						item.Tag = licence;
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

		private void Refresh_Click(object sender, EventArgs e)
		{
			ShowErrors(LoadLicences());
		}

		private static void ShowErrors(IResult result)
		{
			if (result != null && result.Error)
				UserInteraction.ShowResult(result);
		}
	}
}
