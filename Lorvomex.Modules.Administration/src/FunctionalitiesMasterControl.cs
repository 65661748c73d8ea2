/*
 * Fills a single-select details list with the functionalities that FFunctionality returns, one
 * item each holding its number and its description, with the value itself in Tag. OnLoad calls
 * LoadFunctionalities outside design mode and shows the result only on error. The list is cleared
 * first, so calling the method again refreshes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using PrilaDex.Functionality;

namespace Lorvomex.Modules.Administration
{
	/// <summary>
	/// Lista zdefiniowanych funkcjonalności (FFunctionality.GetFunctionalities): numer i opis każdej.
	/// Tylko pokazuje listę; licencji nie tworzy ani nie zmienia.
	/// </summary>
	public class FunctionalitiesMasterControl : DaltedorUIControl
	{
		private ListView m_List;

		public FunctionalitiesMasterControl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			m_List = new ListView();

			SuspendLayout();

			m_List.Dock = DockStyle.Fill;
			m_List.View = View.Details;
			m_List.FullRowSelect = true;
			m_List.MultiSelect = false;
			m_List.HideSelection = false;
			m_List.Columns.Add("Numer", 80);
			m_List.Columns.Add("Funkcjonalność", 360);

			Controls.Add(m_List);
			Name = "FunctionalitiesMasterControl";
			Size = new System.Drawing.Size(480, 320);

			ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!DesignMode)
			{
				IResult result = LoadFunctionalities();
				if (result != null && result.Error)
					UserInteraction.ShowResult(result);
			}
		}

		/// <summary>
		/// Wczytuje listę funkcjonalności.
		/// </summary>
		public IResult LoadFunctionalities()
		{
			CResult result = CResult.New("Zdefiniowane funkcjonalności");
			try
			{
				// Paired with EndUpdate in finally, so the list redraws even when the lookup
				// throws.
				m_List.BeginUpdate();
				m_List.Items.Clear();

				List<Functionality> list;
				result.Check(FFunctionality.GetFunctionalities(out list));
				// After a failed lookup or a null list, the list stays empty and the failure is
				// returned in the result.
				if (result.Success && list != null)
				{
					foreach (Functionality functionality in list)
					{
						// The number is the int cast of the value, so a value of 12 shows as "12".
						ListViewItem item = new ListViewItem(((int)functionality).ToString());
						item.SubItems.Add(functionality.GetDescription());
						item.Tag = functionality;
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
	}
}
