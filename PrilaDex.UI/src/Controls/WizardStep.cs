/*
 * Builds the wizard's visible pieces in code: a panel that shows the current step's control with a
 * title above and a button row below, a marker for the step list, and a plain text step control.
 * Button clicks become parameterless events for the form that drives the wizard. After the last
 * step, ShowLastStepPerform runs the wizard operation inline or on a BackgroundWorker. _Performed
 * then either leaves only the Close button or raises CloseClicked at once when there is no perform
 * step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI.Controls
{
	/// <summary>
	/// Bieżący krok kreatora: tytuł, kontrolka kroku i przyciski (Wstecz, Dalej, Zakończ, Anuluj, Zamknij)
	/// </summary>
	public class WizardStep : UserControl
	{
		private Label lblStepTitle;
		private Panel pnlContent;
		private FlowLayoutPanel pnlButtons;
		private Button btnPrevious;
		private Button btnNext;
		private Button btnFinish;
		private Button btnCancel;
		private Button btnClose;

		public event NotifyEventHandler PreviuosClicked;
		public event NotifyEventHandler NextClicked;
		public event NotifyEventHandler FinishClicked;
		public event NotifyEventHandler CancelClicked;
		public event NotifyEventHandler CloseClicked;

		public WizardStep()
		{
			lblStepTitle = new Label { Dock = DockStyle.Top, Height = 30, Padding = new Padding(12, 8, 0, 0), Font = new Font(Font, FontStyle.Bold) };
			pnlContent = new Panel { Dock = DockStyle.Fill, Padding = new Padding(12) };
			// RightToLeft flow puts the first added button at the right edge, so the creation
			// order below gives Close rightmost and Back leftmost.
			pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
			btnClose = _Button("Zamknij", delegate { _Raise(CloseClicked); });
			btnCancel = _Button("Anuluj", delegate { _Raise(CancelClicked); });
			btnFinish = _Button("Zakończ", delegate { _Raise(FinishClicked); });
			btnNext = _Button("Dalej >", delegate { _Raise(NextClicked); });
			btnPrevious = _Button("< Wstecz", delegate { _Raise(PreviuosClicked); });
			btnClose.Visible = false;
			// Docking is laid out from the last added control back to the first, so adding the
			// Fill panel first lets it take only the space left by the title and the button row.
			Controls.Add(pnlContent);
			Controls.Add(pnlButtons);
			Controls.Add(lblStepTitle);
		}

		/// <summary>
		/// Creates a button, hooks its click and appends it to the button row; because the row
		/// flows right to left, each later call lands further left.
		/// </summary>
		private Button _Button(string text, EventHandler click)
		{
			Button btn = new Button { Text = text, AutoSize = true };
			btn.Click += click;
			pnlButtons.Controls.Add(btn);
			return btn;
		}

		/// <summary>
		/// A click on a button whose event has no subscriber does nothing.
		/// </summary>
		private static void _Raise(NotifyEventHandler handler)
		{
			if (handler != null)
				handler();
		}

		/// <summary>
		/// Pokazuje krok: jego tytuł i kontrolkę; Wstecz nie działa na pierwszym kroku, na ostatnim Dalej zastępuje Zakończ.
		/// </summary>
		public void Initialize(IWizardStep step, bool firstStep, bool lastStep)
		{
			lblStepTitle.Text = step.Title;
			_ShowContent(step.WizardControl);
			btnPrevious.Visible = true;
			btnPrevious.Enabled = !firstStep;
			btnNext.Visible = !lastStep;
			btnFinish.Visible = lastStep;
			btnCancel.Visible = true;
			// Undoes the state left by ShowLastStepPerform, which hides the navigation buttons and
			// can show Close.
			btnClose.Visible = false;
		}

		private void _ShowContent(Control control)
		{
			// The previous step's control is removed before the new one is docked; a null control
			// leaves the panel empty.
			pnlContent.Controls.Clear();
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				pnlContent.Controls.Add(control);
			}
		}

		/// <summary>
		/// Wykonuje operację kreatora po ostatnim kroku: z krokiem wykonania pokazuje jego postęp, a po zakończeniu
		/// zostaje tylko Zamknij; bez kroku wykonania kreator zamyka się zaraz po operacji.
		/// </summary>
		public void ShowLastStepPerform(IWizard wizard, string description, NotifyEventHandler perform, IWizardPerformStep performStep)
		{
			// The navigation buttons are hidden so the user cannot move or cancel while the
			// operation runs.
			btnPrevious.Visible = false;
			btnNext.Visible = false;
			btnFinish.Visible = false;
			btnCancel.Visible = false;
			if (performStep != null)
			{
				lblStepTitle.Text = description;
				_ShowContent(performStep.GetControl());
				performStep.ShowPerform(description);
			}

			// With AsyncPerform the operation runs on a pool thread; RunWorkerCompleted comes back
			// on the thread that started the worker, here the UI thread, so _Performed can change
			// the buttons.
			if (wizard.AsyncPerform)
			{
				BackgroundWorker worker = new BackgroundWorker();
				worker.DoWork += delegate { perform(); };
				worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
				{
					// An exception thrown by perform arrives as e.Error and is wrapped in the
					// result; otherwise a result built from the name alone is passed on.
					IResult result = e.Error != null ? new CResult("Wizard.Perform", e.Error) : new CResult("Wizard.Perform");
					_Performed(wizard, performStep, result);
				};
				worker.RunWorkerAsync();
			}
			else
			{
				perform();
				// The synchronous path passes no result, so AsyncPerformCallback is called only
				// after an asynchronous run.
				_Performed(wizard, performStep, null);
			}
		}

		/// <summary>
		/// The perform step is told to finish and the callback sees the result before the wizard
		/// either closes or offers Close.
		/// </summary>
		private void _Performed(IWizard wizard, IWizardPerformStep performStep, IResult asyncResult)
		{
			if (performStep != null)
				performStep.FinishPerform();
			if (asyncResult != null && wizard.AsyncPerformCallback != null)
				wizard.AsyncPerformCallback(asyncResult);
			if (performStep == null)
			{
				// With no perform step there is nothing left to show, so the close event fires as
				// if Close had been clicked.
				_Raise(CloseClicked);
				return;
			}
			btnClose.Visible = true;
		}

		/// <summary>
		/// Rozmiar potrzebny do pokazania bieżącego kroku
		/// </summary>
		public Size GetRequiredSize()
		{
			// Starts from the current size and only grows it, so the result is never smaller than
			// the control is now.
			Size size = Size;
			if (pnlContent.Controls.Count > 0)
			{
				Control content = pnlContent.Controls[0];
				// Uses the content's MinimumSize when set, else its current size; a 400x300
				// minimum with 12 px padding, the 30 px title and the 40 px button row needs at
				// least 424 by 394.
				Size needed = content.MinimumSize.IsEmpty ? content.Size : content.MinimumSize;
				size.Width = Math.Max(size.Width, needed.Width + pnlContent.Padding.Horizontal);
				size.Height = Math.Max(size.Height, needed.Height + pnlContent.Padding.Vertical + lblStepTitle.Height + pnlButtons.Height);
			}
			return size;
		}
	}

	/// <summary>
	/// Znacznik kroku na liście kroków kreatora (albo odstęp między znacznikami)
	/// </summary>
	public class WizardStepVisualisation : UserControl
	{
		private Label lblStep;
		private int _index;
		private bool _active = true;
		/// <summary>
		/// True when the marker is only a gap in the list; such a marker ignores ChangeCurrent and
		/// its Index is not updated.
		/// </summary>
		private bool _space;

		public WizardStepVisualisation()
		{
			lblStep = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(12, 0, 0, 0) };
			Controls.Add(lblStep);
		}

		/// <summary>Indeks kroku w kreatorze</summary>
		public int Index
		{
			get { return _index; }
		}

		/// <summary>Czy to odstęp, a nie krok</summary>
		public bool SpaceShowed
		{
			get { return _space; }
		}

		/// <summary>Czy krok jest dostępny; niedostępny jest wyszarzony</summary>
		public bool StepActive
		{
			get { return _active; }
			set
			{
				_active = value;
				// Disabling the label is what greys out an inactive step.
				lblStep.Enabled = value;
			}
		}

		public void InitializeSpace()
		{
			_space = true;
			lblStep.Text = "";
		}

		public void Initialize(IWizardStep step, int index, int count, int current)
		{
			_space = false;
			_index = index;
			// Numbers are shown from one, so the step at index 0 is labelled "1. " followed by its
			// title.
			lblStep.Text = String.Format("{0}. {1}", index + 1, step.Title);
			ChangeCurrent(current);
		}

		/// <summary>
		/// Wyróżnia znacznik bieżącego kroku
		/// </summary>
		public void ChangeCurrent(int current)
		{
			if (_space)
				return;
			// A new Font is built from the control's own font on each call, bold only for the
			// marker whose index equals current.
			lblStep.Font = new Font(Font, _index == current ? FontStyle.Bold : FontStyle.Regular);
		}
	}

	/// <summary>
	/// Krok kreatora z samym tekstem
	/// </summary>
	public class WizardText : UserControl
	{
		private Label lblText;

		public WizardText(string text)
		{
			lblText = new Label { Dock = DockStyle.Fill, Text = text };
			Controls.Add(lblText);
		}
	}
}
