/*
 * Hosts a step-by-step wizard. ShowWizard takes an IWizard, builds a column of step visuals in
 * pnlSteps and shows the step at _current in ctrlStep. The WizardStep child raises Next, Previous,
 * Finish, Close and Cancel. Next and Finish first run the current step's Perform and only act when
 * it returns true; Previous moves back without it. _current is the shared cursor, and the wizard
 * is handed _StepsActivityChanged so the left column follows which steps are active. Cancel and
 * Close are passed up through CancelClicked and FinishedClicked.
 */
using PrilaDex.UI.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PrilaDex.UI.Controls
{
	public partial class MainWizard : UserControl
	{
		/// <summary>
		/// _current is used as a key into _wizard.Steps, so step keys are expected to run from 0 to
		/// Count - 1.
		/// </summary>
		private IWizard _wizard;
		private int _current;
		private List<WizardStepVisualisation> _steps;
		public event NotifyEventHandler CancelClicked;
		public event NotifyEventHandler FinishedClicked;

		public MainWizard()
		{
			InitializeComponent();
			_current = 0;
		}

		private void MainWizard_Load(object sender, EventArgs e)
		{
			ControlPresentationManager.PerformSimplePresentation(this, SpecificAppElementKind.TaskWindowBackground);
			ControlPresentationManager.PerformSimplePresentation(this.lblTitle, SpecificAppElementKind.WizardTitle);
			ControlPresentationManager.PerformSimplePresentation(this.lblLogoSecurity, SpecificAppElementKind.WizardLogo);
			ControlPresentationManager.PerformSimplePresentation(this.pnlLeft, SpecificAppElementKind.WizardTitle);

			// The title row is fitted to the logo image plus the title panel's vertical padding.
			// For example, a 44-pixel image with 0 top and 1 bottom padding gives a 45-pixel row.
			// This relies on the presentation call above having set BackgroundImage on
			// lblLogoSecurity.
			tlpMain.RowStyles[0].Height = lblLogoSecurity.BackgroundImage.Height + pnlTitle.Padding.Bottom + pnlTitle.Padding.Top;
			lblLogoSecurity.Width = lblLogoSecurity.BackgroundImage.Width;
		}

		private void ctrlStep_CancelClicked()
		{
			if (CancelClicked != null)
				CancelClicked();
		}

		/// <summary>
		/// Walks forward to the next active step. Past the end it clamps to the last index and
		/// stops there, active or not. For example, with 4 steps, _current 1 and step 2 inactive,
		/// it lands on 3.
		/// </summary>
		private void SetNextStep()
		{
			bool ready = false;
			while (!ready)
			{
				_current += 1;
				if (_current >= _wizard.Steps.Count)
				{
					_current = _wizard.Steps.Count - 1;
					ready = true;
				}
				else
				{
					ready = _wizard.IsStepActive(_current);
				}
			}
		}

		/// <summary>
		/// Mirror of SetNextStep: it walks back to the previous active step and clamps to index 0
		/// when none is found.
		/// </summary>
		private void SetPreviousStep()
		{
			bool ready = false;
			while (!ready)
			{
				_current -= 1;
				if (_current < 0)
				{
					_current = 0;
					ready = true;
				}
				else
				{
					ready = _wizard.IsStepActive(_current);
				}
			}
		}

		private void ctrlStep_FinishClicked()
		{
			// A successful Perform hands the wizard's Description, Perform and PerformStep to
			// ctrlStep to show the closing run. Otherwise the step's FinishWizardStep flag decides
			// whether the wizard closes at once.
			if (_CurrentStep != null && _CurrentStep.Perform())
			{
				ctrlStep.ShowLastStepPerform(_wizard, _wizard.Description, _wizard.Perform, _wizard.PerformStep);
			}
			else
			{
				if (_CurrentStep.FinishWizardStep) ctrlStep_CloseClicked();
			}
		}

		private void ctrlStep_CloseClicked()
		{
			if (FinishedClicked != null)
				FinishedClicked();
		}

		private void ctrlStep_NextClicked()
		{
			if ((_CurrentStep != null) && _CurrentStep.Perform())
			{
				SetNextStep();
				_ShowWizardStep();
			}
		}

		private void ctrlStep_PreviuosClicked()
		{
			SetPreviousStep();
			_ShowWizardStep();
		}

		private void _StepsActivityChanged()
		{
			foreach (var sv in _steps)
			{
				sv.StepActive = _wizard.IsStepActive(sv.Index);
			}
		}

		public void ShowWizard(IWizard wizard)
		{
			_wizard = wizard;
			_wizard.StepsActivityChanged = _StepsActivityChanged;
			_current = 0;
			lblTitle.Text = wizard.Title;

			// Each step is inserted at index 0, with a spacer before every step but the first, so
			// the list ends reversed. Because later-added Top-docked controls sit above earlier
			// ones, the first step still appears at the top.
			_steps = new List<WizardStepVisualisation>();
			foreach (KeyValuePair<int, IWizardStep> item in _wizard.Steps)
			{
				if (_steps.Count > 0)
				{
					var stepSpace = new WizardStepVisualisation();
					stepSpace.InitializeSpace();
					_steps.Insert(0, stepSpace);
				}

				var stepVisual = new WizardStepVisualisation();
				stepVisual.Initialize(item.Value, item.Key, _wizard.Steps.Count, _current);
				_steps.Insert(0, stepVisual);
			}

			foreach (WizardStepVisualisation item in _steps)
			{
				// Spacers are 10 pixels high and steps 36, with widths held between 200 and 5200.
				item.Top = pnlSteps.Height;
				item.Margin = new Padding(0);
				if (item.SpaceShowed)
				{
					item.Height = 10;
					item.MaximumSize = new System.Drawing.Size(5200, 10);
					item.MinimumSize = new System.Drawing.Size(200, 10);
				}
				else
				{
					item.Height = 36;
					item.MaximumSize = new System.Drawing.Size(5200, 36);
					item.MinimumSize = new System.Drawing.Size(200, 36);
				}

				item.Dock = DockStyle.Top;
				item.Visible = true;
				pnlSteps.Controls.Add(item);
			}

			_ShowWizardStep();
		}

		private void _ShowWizardStep()
		{
			if (_CurrentStep != null)
			{
				// Last means the highest index, whether or not that step is active.
				bool lastStep = _current == _wizard.Steps.Count - 1;
				ctrlStep.Initialize(_CurrentStep, _current == 0, lastStep);
				foreach (var item in _steps)
					item.ChangeCurrent(_current);
			}
		}

		/// <summary>
		/// The step control's required size is offset by its position, which adds the 204-pixel
		/// left column and the title row height.
		/// </summary>
		internal System.Drawing.Size GetSize()
		{
			System.Drawing.Size size = ctrlStep.GetRequiredSize();
			
			return new System.Drawing.Size(ctrlStep.Left + size.Width, ctrlStep.Top + size.Height);
		}

		private IWizardStep _CurrentStep
		{
			get
			{
				// Returns null when no wizard is set, it has no steps, or _current is past the
				// end.
				if (_wizard == null || _wizard.Steps.Count == 0 || _current >= _wizard.Steps.Count)
					return null;
				return _wizard.Steps[_current];
			}
		}

		/// <summary>
		/// True while no wizard is loaded; otherwise the wizard decides.
		/// </summary>
		public bool CanClose
		{
			get
			{
				if (_wizard != null)
				{
					return _wizard.CanClose;
				}
				return true;
			}
		}
	}
}
