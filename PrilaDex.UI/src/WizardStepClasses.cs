/*
 * Concrete wizard steps built on BaseWizardStep: a text step, custom steps around a caller's
 * control, one that relays SMF data from its control, and one that asks for its control on demand.
 * Each passes its step type and control to the base, whose Perform picks the finish handler, the
 * perform handler or the _Perform override.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PrilaDex.UI
{
	/// <summary>
	/// Text dla kreatora
	/// </summary>
	public class TextWizardStep : BaseWizardStep, IWizardStep
	{
		public TextWizardStep(string title, string text)
			: this(title, text, null)
		{
		}

		/// <summary>
		/// The optional check becomes the perform handler; without it Perform falls back to
		/// _Perform, which returns true.
		/// </summary>
		public TextWizardStep(string title, string text, ReturnEventHandler<bool> lastMinuteCheckHandler)
			: base(WizardStepType.Text, title, new Controls.WizardText(text), lastMinuteCheckHandler)
		{
		}

		protected override bool _Perform()
		{
			return true;
		}
	}

	/// <summary>
	/// Custom (w³asny) element dla kreatora
	/// </summary>
	public class CustomWizardStep<T> : BaseWizardStep, IWizardStep where T : Control
	{
		public CustomWizardStep(string title, T wizardControl, ReturnEventHandler<bool> performHandler)
			: base(WizardStepType.Custom, title, wizardControl, performHandler)
		{
		}

		public CustomWizardStep(string title, T wizardControl, ReturnEventHandler<bool> performHandler, ReturnOutEventHandler<bool, bool> finishHandler)
			: base(WizardStepType.Custom, title, wizardControl, performHandler, finishHandler)
		{
		}
	}

	/// <summary>
	/// CustomWizardStep z dodatkowym zdarzeniem dotycz¹cym parametróww SMF
	/// </summary>
	public class CustomWizardStepSMF<T> : BaseWizardStep, IWizardStep, IWizardStepSMF where T : Control, IWizardStepSMFControl
	{
		public event NotifyEventHandler<Dictionary<string, string>> SetSMFData;

		public CustomWizardStepSMF(string title, T wizardControl, ReturnEventHandler<bool> performHandler)
			: base(WizardStepType.Custom, title, wizardControl, performHandler)
		{
			// Forwards each data set raised by the control to SetSMFData; with no subscribers the
			// data is dropped.
			wizardControl.GetSMFData += new NotifyEventHandler<Dictionary<string, string>>(wizardControl_GetSMFData);
		}


		private void wizardControl_GetSMFData(Dictionary<string, string> smfData)
		{
			if (SetSMFData != null)
				SetSMFData(smfData);
		}

	}

	/// <summary>
	/// Custom (w³asny) element dla kreatora nazywany w momiencie obs³ugi wyliczenia krów
	/// </summary>
	public class AskForControlWizardStep<T> : BaseWizardStep, IWizardStep where T : Control
	{
		/// <summary>
		/// Funkcja zwracaj¹ca kontrolkê
		/// </summary>
		ReturnEventHandler<T> _controlHandler;

		/// <summary>
		/// Null is passed as the control, so the base WizardControl stays null and the control
		/// comes from the handler instead.
		/// </summary>
		public AskForControlWizardStep(string title, ReturnEventHandler<T> controlHandler, ReturnEventHandler<bool> performHandler)
			: base(WizardStepType.AskForControl, title, null, performHandler)
		{
			_controlHandler = controlHandler;
		}

		/// <summary>
		/// Kontrolka do umieszczenia na kroku.
		/// </summary>
		public new Control WizardControl 
		{ 
			// Calls the handler on every read, so each read may return a new control; a
			// BaseWizardStep reference reads the base property, which is null.
			get 
			{
				if (_controlHandler != null)
					return _controlHandler();
				return null;
			} 
		}
	}
}
