using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI.Controls
{
	/// <summary>
	/// Wygląd paska grupy nawigacji: pełny (obrazek i nazwa) albo zwinięty (sam mały obrazek)
	/// </summary>
	public enum NavigationBarState
	{
		normal,
		collapsed
	}

	/// <summary>
	/// Pasek grupy nawigacji w panelu nawigacji: kliknięcie wybiera grupę (panel może wybór anulować).
	/// </summary>
	public class NavigationBar : UserControl
	{
		private readonly INavigationGroup _group;
		private readonly Label lblBar;
		private NavigationBarState _state = NavigationBarState.normal;

		/// <summary>Kliknięcie paska; anulowanie zostawia dotychczasową grupę</summary>
		public event NotifyEventHandler<NavigationBar, CancelEventArgs> NavigationClick;

		public NavigationBar(INavigationGroup group)
		{
			_group = group;
			lblBar = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft, Padding = new Padding(4, 0, 0, 0) };
			lblBar.Click += delegate { _Navigate(); };
			Controls.Add(lblBar);
			_ShowState();
		}

		/// <summary>Grupa paska</summary>
		public INavigationGroup NavigationElement
		{
			get { return _group; }
		}

		/// <summary>Rozmiar paska zwiniętego</summary>
		public Size CollapsedSize { get; set; }

		/// <summary>Wysokość paska pełnego</summary>
		public int NonCollapsedHeight { get; set; }

		public NavigationBarState ViewState
		{
			get { return _state; }
			set
			{
				_state = value;
				_ShowState();
			}
		}

		/// <summary>
		/// Wyróżnia (albo nie) pasek wybranej grupy
		/// </summary>
		public void Select(bool selected)
		{
			lblBar.Font = new Font(Font, selected ? FontStyle.Bold : FontStyle.Regular);
		}

		/// <summary>
		/// Wybiera grupę paska (jak kliknięcie) i ustawia w niej punkt nawigacji
		/// </summary>
		public IResult SetNavigationPoint(Guid navigationElementIdentifier, string navigationLabelExtension, System.Collections.Generic.List<IListedDetailedElementFeatureGroupValue> filters)
		{
			CResult result = new CResult("NavigationBar.SetNavigationPoint");
			if (!_Navigate())
				return result;
			result.Add(_group.SetNavigationPoint(navigationElementIdentifier, navigationLabelExtension, filters));
			return result;
		}

		private bool _Navigate()
		{
			CancelEventArgs e = new CancelEventArgs();
			if (NavigationClick != null)
				NavigationClick(this, e);
			if (e.Cancel)
				return false;
			Select(true);
			_group.Perform();
			return true;
		}

		private void _ShowState()
		{
			if (_state == NavigationBarState.collapsed)
			{
				lblBar.Text = "";
				lblBar.Image = _group.SmallNavigationImage;
				if (!CollapsedSize.IsEmpty)
					Size = CollapsedSize;
			}
			else
			{
				lblBar.Text = "      " + _group.Name;
				lblBar.Image = _group.NavigationImage;
				if (NonCollapsedHeight > 0)
					Height = NonCollapsedHeight;
			}
		}
	}
}
