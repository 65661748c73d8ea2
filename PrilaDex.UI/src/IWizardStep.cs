using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls.Interfaces;

namespace PrilaDex.UI
{
	/// <summary>
	/// Rodzaj kroku kreatora
	/// </summary>
	public enum WizardStepType
	{
		Text,
		Radio,
		Custom,
		AskForControl
	}

	/// <summary>
	/// Krok kreatora
	/// </summary>
	public interface IWizardStep
	{
		/// <summary>Rodzaj kroku</summary>
		WizardStepType StepType { get; }

		/// <summary>Tytuł kroku</summary>
		string Title { get; set; }

		/// <summary>Kontrolka umieszczana na kroku</summary>
		Control WizardControl { get; }

		/// <summary>Czy krok zakończył kreator (ustawiane przez <see cref="Perform"/>)</summary>
		bool FinishWizardStep { get; }

		/// <summary>Wykonanie kroku; prawda pozwala przejść dalej</summary>
		bool Perform();
	}

	/// <summary>
	/// Krok pokazujący wykonywanie operacji kreatora
	/// </summary>
	public interface IWizardPerformStep : IUIControl
	{
		void ShowPerform(string title);

		void FinishPerform();
	}

	/// <summary>
	/// Szczegóły pokazywane pod postępem wykonywania kreatora
	/// </summary>
	public interface IWizardDetails
	{
		Control Control { get; }

		void ShowPerform();

		void FinishPerform();
	}

	/// <summary>
	/// Krok kreatora przekazujący parametry SMF
	/// </summary>
	public interface IWizardStepSMF
	{
		event NotifyEventHandler<Dictionary<string, string>> SetSMFData;
	}

	/// <summary>
	/// Kontrolka kroku kreatora podająca parametry SMF
	/// </summary>
	public interface IWizardStepSMFControl
	{
		event NotifyEventHandler<Dictionary<string, string>> GetSMFData;
	}
}
