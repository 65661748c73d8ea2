/*
 * Holds one wizard step's type, title, control and the callbacks that decide whether the step may
 * proceed. Perform resets FinishWizardStep, then calls whichever callback was supplied, falling
 * back to the overridable _Perform. The base _Perform returns false, so a step with no callbacks
 * and no override never passes.
 */
using System.Windows.Forms;

namespace PrilaDex.UI
{
	/// <summary>
	/// Klasa bazowa kroku kreatora
	/// </summary>
	public abstract class BaseWizardStep
	{
		/// <summary>
		/// Set only through the finish handler's out parameter inside Perform; it stays false when
		/// the step runs any other way.
		/// </summary>
		private bool _finishWizardStep = false;

		private WizardStepType _type;

		private string _title;

		private Control _ctrl;

		private ReturnEventHandler<bool> _perform;

		/// <summary>
		/// Optional; when set it takes precedence, so a step given both handlers never runs its
		/// perform handler.
		/// </summary>
		private ReturnOutEventHandler<bool, bool> _finish;

		protected BaseWizardStep(WizardStepType type, string title, Control wizardControl, ReturnEventHandler<bool> performHandler)
		{
			_type = type;
			_title = title;
			_ctrl = wizardControl;
			_perform = performHandler;
		}

		protected BaseWizardStep(WizardStepType type, string title, Control wizardControl, ReturnEventHandler<bool> performHandler, ReturnOutEventHandler<bool, bool> finishHandler)
		{
			_type = type;
			_title = title;
			_ctrl = wizardControl;
			_perform = performHandler;
			_finish = finishHandler;
		}

		public WizardStepType StepType
		{
			get { return _type; }
		}

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public Control WizardControl
		{
			get { return _ctrl; }
		}

		public bool FinishWizardStep
		{
			get
			{
				return _finishWizardStep;
			}
		}

		public bool Perform()
		{
			_finishWizardStep = false;
			// Priority: finish handler, then perform handler, then _Perform; only the finish
			// handler can set FinishWizardStep.
			if (_finish != null)
				return _finish(out _finishWizardStep);

			if (_perform != null)
				return _perform();

			return _Perform();
		}

		protected virtual bool _Perform()
		{
			return false;
		}
	}
}
