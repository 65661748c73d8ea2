using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using System.ComponentModel;
using PrilaDex.UI.Presentation;
using System.Runtime.CompilerServices;
using Lorvomex.Common.Users;

namespace PrilaDex.UI.Controls
{
	#region NavigationPanel

	/// <summary>
	/// Udostępnia panel z nawigacją po administracji.
	/// </summary>
	public class NavigationPanel : UserControl
	{
		//globalna lista grup nawigacji do obsługi
		private List<NavigationBar> _elems;
		//informacja ile nawigacji powinno znajdować się u góry, do 9, licząc od 1.
		private int _visible;
		//informacja, czy trwa przerysowywanie panelu nawigacji
		private bool _redrawing;
		//zmienna do przechowywania pozostałej części paska, grupującego nazwy modułów
		private int _temp;
		//zmienna do przechowywania informacji na temat wysokości całego pola nawigacji
		private int _wind;
		///integracja grup nawigacji modułów
		private INavigationGroup _current;

		private TableLayoutPanel tlpMain;
		private Panel pnlTitle;
		private Panel pnlMain;
		private SplitContainer scMain;
		private Panel pnlBars;
		private Panel pnlNavigation;
		private Label lblTitle;
		private Panel pnlBarsBorder;
		private Panel pnlElements;
		private IContainer components = null;

		/// <summary>
		/// Konstruktor obiektu panelu.
		/// </summary>
		public NavigationPanel()
		{
			_elems = new List<NavigationBar>();
			_visible = 0;
			_redrawing = false;
			_temp = 0;
			_wind = 0;
			InitializeComponent();
		}

		/// <summary>
		/// Zdarzenie informujące, że nastąpiła zmiana panelu nawigacji modułów.
		/// </summary>
		public event NotifyEventHandler GroupChanged;

		/// <summary>
		/// Zdarzenie informujące o tym, że zmiana panelu nawigacji jest w toku i nastąpi za chwilę.
		/// </summary>
		public event NotifyEventHandler<CancelEventArgs> GroupChanging;

		/// <summary>
		/// Restores the header row to 27 px and the bottom strip to 32 px, the same heights
		/// InitializeComponent gives them.
		/// </summary>
		internal void CorrectSize()
		{
			tlpMain.RowStyles[0].Height = 27;
			tlpMain.RowStyles[2].Height = 32;
		}

		/// <summary>
		/// Metoda czyszcząca panel nawigacji z wszystkich informacji.
		/// </summary>
		public void ClearNavigation()
		{
			_elems.Clear();
			_visible = 0;
			pnlBars.Controls.Clear();
			pnlElements.Controls.Clear();
		}

		/// <summary>
		/// Metoda umożliwiająca dołączenie nowej nawigacji do panelu.
		/// </summary>
		/// <param name="group">Grupa nawigacji do wyświetlenia w panelu.</param>
		/// <returns></returns>
		public IResult AddNavigationElement(INavigationGroup group)
		{
			CResult result = new CResult("NavigationPanel.AddNavigationElement");

			try
			{
				NavigationBar bar = new NavigationBar(group);
				//odłączamy zdarzenie (metodę), bez względu czy jest podłączone, 
				//gdyż jakieś zdarzenia mogą być pozostałościami.
				group.Selected -= navigation_Selected;
				//przyłączamy zdarzenie (metodę) do grupy modułów integracji.
				group.Selected += navigation_Selected;
				group.Selecting -= navigation_Selecting;
				group.Selecting += navigation_Selecting;
				bar.NavigationClick += bar_NavigationClick;

				// 32 px is the height of one bar. The splitter math counts in 32 px steps, and
				// SplitterIncrement is also 32.
				bar.CollapsedSize = new Size(20, 32);
				bar.NonCollapsedHeight = 32;

				//dodajemy grupę do listy grup do obsłużenia
				_elems.Add(bar);

				// Only the first group added gets an initial navigation point. Groups added later
				// get none here.
				if (_elems.Count == 1)
					if (result.Add(bar.SetNavigationPoint(Guid.Empty, null, null)).Error)
						return result;

				// Every newly added group raises the count of full bars, so new groups always
				// appear as full bars.
				_visible++;

				if (result.Add(_RedrawNavigation(true, true)).Error)
					return result;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		public IResult SetNavigationPoint(Guid navigationGroupIdentifier, Guid navigationElementIdentifier, string navigationLabelExtension,
			List<IListedDetailedElementFeatureGroupValue> filters)
		{
			CResult result = new CResult("NavigationPanel.SetNavigationPoint");

			try
			{
				// Stops at the first group with a matching identifier. If none matches, nothing
				// changes and the result carries no error.
				foreach (NavigationBar bar in _elems)
				{
					if (bar.NavigationElement.Identifier == navigationGroupIdentifier)
					{
						if (result.Add(bar.SetNavigationPoint(navigationElementIdentifier, navigationLabelExtension, filters)).Error)
							return result;

						break;
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Metoda odpowiedzialna za ustawienie właściwego wyglądu panelu nawigacji modułów
		/// </summary>
		/// <returns>Wynik funkcji.</returns>
		private IResult _RedrawNavigation(bool changeSizeLock, bool changeElements)
		{
			CResult result = new CResult("RedrawNavigation");
			// Setting SplitterDistance below raises SplitterMoved. This flag keeps that handler
			// from treating it as a user drag. The finally block clears it even when an exception
			// occurs.
			_redrawing = true;
			try
			{
				// Saved before it is zeroed, so an unlocked redraw can restore it.
				int minPanel = scMain.Panel1MinSize;

				if (changeElements)
				{
					//czyścimy panele dodatków
					pnlElements.Controls.Clear();
					pnlBars.Controls.Clear();
					// Zeroed so the old minimum does not hold back the new splitter position.
					scMain.Panel1MinSize = 0;

					//przebudowywujemy pola włączonych/wyłączonych modułów integracji.
					foreach (NavigationBar bar in _elems)
					{
						// The first _visible groups, in list order, become full bars. The rest
						// become 20 px collapsed icons in the bottom strip.
						if (pnlBars.Controls.Count < _visible)
						{
							bar.ViewState = NavigationBarState.normal;
							bar.Dock = DockStyle.Bottom;
							bar.Top = pnlBars.Height;
							pnlBars.Controls.Add(bar);
						}
						else
						{
							bar.ViewState = NavigationBarState.collapsed;
							bar.Dock = DockStyle.Right;
							bar.Left = pnlElements.Width;
							pnlElements.Controls.Add(bar);
						}
					}
				}
				//jezeli okno jest wystraczająco duże, żeby pomieścić pasek modułów
				if (scMain.Height > pnlBars.Height + scMain.SplitterWidth)
				{
					// Leaves the lower panel exactly as tall as the full bars. For example, 441 -
					// 96 (three bars) - 6 = 339.
					scMain.SplitterDistance = scMain.Height - pnlBars.Height - scMain.SplitterWidth;
					// The drag handler measures how far the splitter moved from this position.
					_temp = scMain.SplitterDistance;
					//tylko, gdy blokujemy proporcje, lub, gdy chcemy powrócić do normalnego stanu
					if (changeSizeLock)
						scMain.Panel1MinSize = scMain.Height - scMain.SplitterWidth - _elems.Count * 32;
					else
						scMain.Panel1MinSize = minPanel;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			finally
			{
				_redrawing = false;
			}

			return result;
		}


		/// <summary>
		/// Metoda od zmiany ilości modułów integracji wyświetlanych w górnej części panelu.
		/// </summary>
		private IResult _ChangeVisibleNavigation(int change)
		{
			CResult result = new CResult("ChangeVisibleNavigation");
			try
			{
				_visible += change;

				// Clamped to the range 0 to the number of groups.
				if (_visible < 0) _visible = 0;
				if (_visible > _elems.Count) _visible = _elems.Count;

				if (result.Add(_RedrawNavigation(false, true)).Error)
					return result;

				// Recorded again because the redraw skips the splitter when the window is too
				// small.
				_temp = scMain.SplitterDistance;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Meroda uruchamiane po wybraniu danego modułu w dolnym panelu.
		/// </summary>
		/// <param name="cancelArgs">Parametr informacyjny.</param>
		void navigation_Selecting(CancelEventArgs cancelArgs)
		{
			if (GroupChanging != null)
				GroupChanging(cancelArgs);
		}

		/// <summary>
		/// Meroda uruchamiane po wybraniu danego modułu w dolnym panelu.
		/// </summary>
		void navigation_Selected()
		{
			if (GroupChanged != null)
				GroupChanged();
		}

		/// <summary>
		/// SizeChanged and Resize both redraw and record the height. The drag handler uses that
		/// height to tell a resize from a drag.
		/// </summary>
		void scMain_SizeChanged(object sender, EventArgs e)
		{
			_RedrawNavigation(true, false);
			_wind = scMain.Height;
		}

		void scMain_Resize(object sender, EventArgs e)
		{
			_RedrawNavigation(true, false);
			_wind = scMain.Height;
		}

		void scMain_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Reacts only to a real user drag: not during a redraw, after the first layout, and
			// with the height unchanged.
			if (!_redrawing && _temp > 0 && _wind == scMain.Height)//jeśli nie ruszaliśmy myszką od ostatniego pzesunięcia splittera
			{
				//integer div
				int diff = (_temp - e.SplitY) / 32;
				if (diff != 0)
					_ChangeVisibleNavigation(diff);
			}
		}

		/// <summary>
		/// Metoda wywoływana przy kliknięciu na pasek nawigacji w panelu moduł.
		/// </summary>
		/// <param name="parent">Pasek nawigacji, który został kliknięty.</param>
		/// <param name="e">Parametr informacyjny.</param>
		void bar_NavigationClick(NavigationBar parent, CancelEventArgs e)
		{
			// If the current list control refuses to close, the click is cancelled and the current
			// group stays.
			if (_current != null)
			{
				Control control = _current.ProvideListControl();
				if (control != null && control is IAskBeforeClosing)
				{
					if (!((IAskBeforeClosing)control).CanClose())
					{
						e.Cancel = true;
						return;
					}
				}
			}

			// When the new group has no NavigationControl, only _current changes. The title, the
			// content and GroupChanged stay as they were.
			_current = parent.NavigationElement;

			if (_current.NavigationControl != null)
			{
				foreach (Control control in pnlNavigation.Controls)
					control.Visible = false;

				foreach (NavigationBar bar in _elems)
					bar.Select(false);

				// Clear detaches the controls without disposing them, so each group can show its
				// control again later.
				pnlNavigation.Controls.Clear();

				lblTitle.Text = _current.Name;
				_current.NavigationControl.Dock = DockStyle.Fill;
				_current.NavigationControl.Margin = new Padding(8);
				_current.NavigationControl.Visible = true;
				pnlNavigation.Controls.Add(_current.NavigationControl);

				// Raised only after the new title and content are in place.
				navigation_Selected();
			}
		}

		private void NavigationPanel_Load(object sender, EventArgs e)
		{
			ControlPresentationManager.PerformSimplePresentation(lblTitle, SpecificAppElementKind.NavigationBar);
			ControlPresentationManager.PerformSimplePresentation(pnlTitle, SpecificAppElementKind.SplitterPanelSideBorder);
			ControlPresentationManager.PerformSimplePresentation(pnlBarsBorder, SpecificAppElementKind.SplitterPanelSideBorder);
			ControlPresentationManager.PerformSimplePresentation(pnlElements, SpecificAppElementKind.NavigationArea);
			ControlPresentationManager.PerformSimplePresentation(this, SpecificAppElementKind.SplitterPanelSideBorder);
		}

		/// <summary>
		/// Właściwość zwracająca informację na temat aktualnej nawigacji w panelu.
		/// </summary>
		public INavigationGroup Current { get { return _current; } }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			tlpMain = new TableLayoutPanel();
			pnlTitle = new Panel();
			lblTitle = new Label();
			pnlMain = new Panel();
			scMain = new SplitContainer();
			pnlNavigation = new Panel();
			pnlBars = new Panel();
			pnlBarsBorder = new Panel();
			pnlElements = new Panel();
			tlpMain.SuspendLayout();
			pnlTitle.SuspendLayout();
			pnlMain.SuspendLayout();
			scMain.Panel1.SuspendLayout();
			scMain.Panel2.SuspendLayout();
			scMain.SuspendLayout();
			pnlBarsBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			tlpMain.ColumnCount = 1;
			tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tlpMain.Controls.Add(pnlTitle, 0, 0);
			tlpMain.Controls.Add(pnlMain, 0, 1);
			tlpMain.Controls.Add(pnlBarsBorder, 0, 2);
			tlpMain.Dock = DockStyle.Fill;
			tlpMain.Location = new Point(0, 0);
			tlpMain.Margin = new Padding(0);
			tlpMain.Name = "tlpMain";
			tlpMain.RowCount = 3;
			tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
			tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			tlpMain.Size = new Size(354, 500);
			tlpMain.TabIndex = 0;
			// 
			// pnlTitle
			// 
			pnlTitle.BackColor = Color.RosyBrown;
			pnlTitle.Controls.Add(lblTitle);
			pnlTitle.Dock = DockStyle.Fill;
			pnlTitle.Location = new Point(0, 0);
			pnlTitle.Margin = new Padding(0);
			pnlTitle.Name = "pnlTitle";
			pnlTitle.Padding = new Padding(1, 1, 1, 0);
			pnlTitle.Size = new Size(354, 27);
			pnlTitle.TabIndex = 2;
			// 
			// lblTitle
			// 
			lblTitle.BackColor = SystemColors.Control;
			lblTitle.Dock = DockStyle.Fill;
			lblTitle.Location = new Point(1, 1);
			lblTitle.Margin = new Padding(0);
			lblTitle.Name = "lblTitle";
			lblTitle.Padding = new Padding(12, 0, 0, 0);
			lblTitle.Size = new Size(352, 26);
			lblTitle.TabIndex = 0;
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// pnlMain
			// 
			pnlMain.Controls.Add(scMain);
			pnlMain.Dock = DockStyle.Fill;
			pnlMain.Location = new Point(0, 27);
			pnlMain.Margin = new Padding(0);
			pnlMain.Name = "pnlMain";
			pnlMain.Size = new Size(354, 441);
			pnlMain.TabIndex = 3;
			// 
			// scMain
			// 
			scMain.Dock = DockStyle.Fill;
			scMain.FixedPanel = FixedPanel.Panel2;
			scMain.Location = new Point(0, 0);
			scMain.Name = "scMain";
			scMain.Orientation = Orientation.Horizontal;
			scMain.Panel1.BackColor = Color.Salmon;
			scMain.Panel1.Controls.Add(pnlNavigation);
			scMain.Panel1.RightToLeft = RightToLeft.No;
			scMain.Panel1MinSize = 0;
			scMain.Panel2.AutoScroll = true;
			scMain.Panel2.BackColor = SystemColors.Control;
			scMain.Panel2.Controls.Add(pnlBars);
			scMain.Panel2.RightToLeft = RightToLeft.No;
			scMain.Panel2MinSize = 0;
			scMain.Size = new Size(354, 441);
			scMain.SplitterDistance = 85;
			scMain.SplitterIncrement = 32;
			scMain.SplitterWidth = 6;
			scMain.TabIndex = 0;
			scMain.Resize += new EventHandler(scMain_Resize);
			scMain.SplitterMoved += new SplitterEventHandler(scMain_SplitterMoved);
			scMain.SizeChanged += new EventHandler(scMain_SizeChanged);
			// 
			// pnlNavigation
			// 
			pnlNavigation.BackColor = SystemColors.Control;
			pnlNavigation.Dock = DockStyle.Fill;
			pnlNavigation.Location = new Point(0, 0);
			pnlNavigation.Margin = new Padding(0);
			pnlNavigation.Name = "pnlNavigation";
			pnlNavigation.Size = new Size(354, 85);
			pnlNavigation.TabIndex = 0;
			// 
			// pnlBars
			// 
			pnlBars.AutoSize = true;
			pnlBars.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			pnlBars.BackColor = Color.Ivory;
			pnlBars.Dock = DockStyle.Bottom;
			pnlBars.Location = new Point(0, 350);
			pnlBars.Margin = new Padding(0);
			pnlBars.Name = "pnlBars";
			pnlBars.Size = new Size(354, 0);
			pnlBars.TabIndex = 5;
			// 
			// pnlBarsBorder
			// 
			pnlBarsBorder.Controls.Add(pnlElements);
			pnlBarsBorder.Dock = DockStyle.Fill;
			pnlBarsBorder.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Pixel, 238);
			pnlBarsBorder.Location = new Point(0, 468);
			pnlBarsBorder.Margin = new Padding(0);
			pnlBarsBorder.Name = "pnlBarsBorder";
			pnlBarsBorder.Padding = new Padding(1, 0, 1, 1);
			pnlBarsBorder.Size = new Size(354, 32);
			pnlBarsBorder.TabIndex = 4;
			// 
			// pnlElements
			// 
			pnlElements.BackColor = SystemColors.ButtonFace;
			pnlElements.Dock = DockStyle.Fill;
			pnlElements.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Pixel, 238);
			pnlElements.Location = new Point(1, 0);
			pnlElements.Margin = new Padding(0);
			pnlElements.Name = "pnlElements";
			pnlElements.Size = new Size(352, 31);
			pnlElements.TabIndex = 2;
			// 
			// NavigationPanel
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(tlpMain);
			this.Name = "NavigationPanel";
			this.Size = new Size(354, 500);
			this.Load += new EventHandler(NavigationPanel_Load);
			tlpMain.ResumeLayout(false);
			pnlTitle.ResumeLayout(false);
			pnlMain.ResumeLayout(false);
			scMain.Panel1.ResumeLayout(false);
			scMain.Panel2.ResumeLayout(false);
			scMain.Panel2.PerformLayout();
			scMain.ResumeLayout(false);
			pnlBarsBorder.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}

	#endregion
}
