/*
 * Shows the currencies of the control data as a single-selection list and lets the user pick one:
 * Wybierz or a double click closes the hosting form with OK once a currency can be resolved. The
 * choice is remembered as a dictionary element, and SetSelectedElement, FillList and
 * GetSelectedCurrency all match currencies to it through IsCurrencyOfElement. When the control is
 * not read-only, Add_Click saves a new active currency, rereads the whole dictionary and reselects
 * the new currency through that same element.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.Currencies;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Subjects.UI.Currencies
{
	/// <summary>
	/// Słownik walut jako okno wyboru: lista walut (skrót, nazwa, aktywna) z danych kontrolki; przycisk Wybierz
	/// zamyka okno z wynikiem OK, a wybraną walutę zwraca GetSelectedCurrency. Gdy kontrolka nie jest tylko do
	/// odczytu, użytkownik z prawem dodawania walut dopisuje tu nową walutę (skrót i nazwa) do słownika walut.
	/// </summary>
	public class CurrenciesControl : DaltedorUIControl
	{
		/// <summary>
		/// Dane kontrolki: waluty pokazywane na liście.
		/// </summary>
		public class CurrencyControlData
		{
			public CurrencyControlData(IList<ICurrency> currencies)
			{
				// A null list becomes an empty one, so FillList and GetSelectedCurrency can
				// enumerate Currencies without a null check.
				Currencies = currencies ?? new List<ICurrency>();
			}

			public IList<ICurrency> Currencies { get; private set; }
		}

		private readonly bool readOnly;
		private CurrencyControlData controlData;
		/// <summary>
		/// Kept apart from the ListView selection so the choice survives a rebuild of the list;
		/// FillList reapplies it after each refill.
		/// </summary>
		private IElement selectedElement;

		private ListView m_List;
		private TextBox m_Shortcut;
		private TextBox m_Name;
		private Button m_Add;
		private Button m_Select;

		public CurrenciesControl(bool readOnly)
		{
			this.readOnly = readOnly;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			m_List = new ListView();
			m_Shortcut = new TextBox();
			m_Name = new TextBox();
			m_Add = new Button();
			m_Select = new Button();
			FlowLayoutPanel buttons = new FlowLayoutPanel();

			SuspendLayout();

			m_List.Dock = DockStyle.Fill;
			m_List.View = View.Details;
			m_List.FullRowSelect = true;
			m_List.MultiSelect = false;
			m_List.HideSelection = false;
			m_List.Columns.Add("Skrót", 80);
			m_List.Columns.Add("Nazwa", 200);
			m_List.Columns.Add("Aktywna", 70);
			m_List.DoubleClick += new EventHandler(Select_Click);

			m_Shortcut.Width = 60;
			m_Name.Width = 160;
			m_Add.Text = "&Dodaj";
			m_Add.AutoSize = true;
			m_Add.Click += new EventHandler(Add_Click);
			m_Select.Text = "&Wybierz";
			m_Select.AutoSize = true;
			m_Select.Click += new EventHandler(Select_Click);

			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 34;
			buttons.Controls.Add(m_Select);
			if (!readOnly)
			{
				buttons.Controls.Add(new Label { Text = "Skrót:", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
				buttons.Controls.Add(m_Shortcut);
				buttons.Controls.Add(new Label { Text = "Nazwa:", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
				buttons.Controls.Add(m_Name);
				buttons.Controls.Add(m_Add);
			}

			Controls.Add(m_List);
			Controls.Add(buttons);
			Name = "CurrenciesControl";
			Size = new System.Drawing.Size(520, 320);

			ResumeLayout(false);
		}

		/// <summary>
		/// Waluty na liście; ustawienie wypełnia listę od nowa.
		/// </summary>
		public CurrencyControlData ControlData
		{
			get { return controlData; }
			set
			{
				controlData = value;
				FillList();
			}
		}

		/// <summary>
		/// Zaznacza na liście walutę danego elementu słownika walut.
		/// </summary>
		public void SetSelectedElement(IElement element)
		{
			selectedElement = element;
			foreach (ListViewItem item in m_List.Items)
			{
				ICurrency currency = (ICurrency)item.Tag;
				// Every item is assigned, so earlier selections that do not match the element are
				// cleared.
				item.Selected = IsCurrencyOfElement(currency, element);
				if (item.Selected)
					item.EnsureVisible();
			}
		}

		/// <summary>
		/// Zaznaczona waluta; bez zaznaczenia waluta wskazana przez SetSelectedElement (null, gdy nie ma żadnej).
		/// </summary>
		public ICurrency GetSelectedCurrency()
		{
			if (m_List.SelectedItems.Count > 0)
				return (ICurrency)m_List.SelectedItems[0].Tag;
			// Without a selection on the list, the remembered element is matched against the data
			// instead, and the first matching currency is returned.
			if (selectedElement != null && controlData != null)
				foreach (ICurrency currency in controlData.Currencies)
					if (IsCurrencyOfElement(currency, selectedElement))
						return currency;
			return null;
		}

		private static bool IsCurrencyOfElement(ICurrency currency, IElement element)
		{
			if (currency == null || element == null)
				return false;
			// Ids decide only when the currency has an element and both Ids are set; otherwise an
			// element with Shortcut "eur" matches currency "EUR" by the case-insensitive ordinal
			// comparison.
			if (currency.Element != null && !CIdentifier.IsNullOrEmpty(currency.Element.Id) && !CIdentifier.IsNullOrEmpty(element.Id))
				return currency.Element.Id.Equals(element.Id);
			return String.Equals(currency.Shortcut, element.Shortcut, StringComparison.OrdinalIgnoreCase);
		}

		private void FillList()
		{
			m_List.BeginUpdate();
			try
			{
				m_List.Items.Clear();
				if (controlData != null)
					foreach (ICurrency currency in controlData.Currencies)
					{
						ListViewItem item = new ListViewItem(currency.Shortcut);
						item.SubItems.Add(currency.Name);
						item.SubItems.Add(currency.Active ? "Tak" : "Nie");
						item.Tag = currency;
						m_List.Items.Add(item);
					}
			}
			finally
			{
				m_List.EndUpdate();
			}
			if (selectedElement != null)
				SetSelectedElement(selectedElement);
		}

		/// <summary>
		/// Dopisuje walutę do słownika walut (FCurrencies.SaveCurrency) i czyta listę walut od nowa, z nową
		/// walutą zaznaczoną.
		/// </summary>
		private void Add_Click(object sender, EventArgs e)
		{
			// The shortcut is trimmed and uppercased, so " eur " is saved as "EUR"; the name is
			// only trimmed and may be empty.
			string shortcut = m_Shortcut.Text.Trim().ToUpperInvariant();
			if (shortcut.Length == 0)
			{
				UserInteraction.ShowErrorMessage("Podaj skrót waluty.");
				return;
			}
			if (!FCurrencies.HasCurrentUserPermissionToAddCurrency)
			{
				UserInteraction.ShowErrorMessage("Brak prawa do dodawania walut.");
				return;
			}

			CResult result = new CResult("Dodawanie waluty");
			ICurrency currency = new CCurrency(m_Name.Text.Trim(), shortcut, true);
			IList<ICurrency> currencies;
			// The list is reread only after a successful save, and errors from both calls collect
			// in one result that is shown once.
			if (result.Check(FCurrencies.SaveCurrency(currency)).Success
				&& result.Check(FCurrencies.GetAllCurrencies(out currencies)).Success)
			{
				// Setting ControlData refills the list, and FillList then selects the new currency
				// through this element.
				selectedElement = currency.Element;
				ControlData = new CurrencyControlData(currencies);
				m_Shortcut.Text = m_Name.Text = string.Empty;
			}
			if (result.Error)
				UserInteraction.ShowResult(result);
		}

		private void Select_Click(object sender, EventArgs e)
		{
			// When nothing can be resolved, the form stays open.
			if (GetSelectedCurrency() == null)
				return;
			Form form = FindForm();
			if (form != null)
			{
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
		}
	}
}
