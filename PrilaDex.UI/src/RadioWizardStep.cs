/*
 * Radio-choice step whose control is built from the text, the int-keyed options and the notify
 * handler; no perform handler is passed, so Perform falls back to _Perform, which returns true.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PrilaDex.UI
{
	/// <summary>
	/// Radio Group step
	/// </summary>
	public class RadioWizardStep : BaseWizardStep, IWizardStep
	{
		public RadioWizardStep(string title, string text, Dictionary<int, string> radios, NotifyEventHandler<int> notifyHandler) :
			base(WizardStepType.Radio, title, new Controls.WizardRadioChoose(text, radios, notifyHandler), null)
		{
		}

		/// <summary>
		/// Step with auto next button activity
		/// </summary>
		public RadioWizardStep(string title, string text, Dictionary<int, string> radios, NotifyEventHandler<int> notifyHandler, ReturnEventHandler<bool, int> askForButtonsVisible) :
			base(WizardStepType.Radio, title, new Controls.WizardRadioChoose(text, radios, notifyHandler, askForButtonsVisible), null)
		{
		}

		protected override bool _Perform()
		{
			return true;
		}
	}
}
