/*
 * Drives CWizard dialogs, which WizardService.Show shows modally, with WinForms timers that run on
 * the message loop. Each timer tick finds the visible MainWizardForm and clicks its buttons step
 * by step. ExportWizard's step callbacks write into its Log, so the tests can assert the order of
 * step checks, choice reports and Perform. Two more tests place a RadioWizardStep alone on a form
 * that is never shown and force a layout, to see how the selection moves away from hidden choices.
 * The wizard tests set the presentation first, because the wizard sizes its title row from the
 * WizardLogo image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Backend.Tests.UI;
using PrilaDex.UI;
using PrilaDex.UI.Presentation;
using Xunit;

namespace Backend.Tests.PrilaDexUI
{
	[Collection("sessions")]
	public class WizardTests
	{
		/// <summary>The look the application registers: plain colours, the wizard logo an image (the wizard sizes its title row from it).</summary>
		private class Presentation : IControlPresentation
		{
			public IControlPresentationDefinition GetDefinition(SpecificAppElementKind kind)
			{
				if (kind == SpecificAppElementKind.WizardLogo)
					return new ControlPresentationBackImage(new Bitmap(120, 40), ImageLayout.None, Color.Black, null);
				return new ControlPresentationSolid(Color.White, Color.Black, null);
			}
		}

		/// <summary>A wizard of three steps (text, a choice, a last step that checks the choice) whose work records what ran.</summary>
		private class ExportWizard : CWizard
		{
			/// <summary>
			/// Records what ran, in order: "stepN" entries from step checks, "choiceN" from the
			/// choice step, "perform" from Perform.
			/// </summary>
			public readonly List<string> Log = new List<string>();
			/// <summary>
			/// Stays -1 until the choice step reports a selection.
			/// </summary>
			public int Choice = -1;

			public ExportWizard()
			{
				Title = "Eksport danych";
				Description = "Eksportowanie";
				// The keys set the step order; the intro's check logs and lets the wizard go on.
				Steps.Add(0, new TextWizardStep("Wstęp", "Kreator wyeksportuje dane.", () => { Log.Add("step0"); return true; }));
				Steps.Add(1, new RadioWizardStep("Format", "Wybierz format", new Dictionary<int, string> { { 0, "XML" }, { 1, "CSV" } }, c => { Choice = c; Log.Add("choice" + c); }));
				// The last check passes only when CSV (1) was chosen; the first test picks CSV, so
				// Perform runs after it.
				Steps.Add(2, new CustomWizardStep<Label>("Podsumowanie", new Label { Text = "Gotowe" }, () => { Log.Add("step2:" + Choice); return Choice == 1; }));
			}

			public override void Perform()
			{
				Log.Add("perform");
			}
		}

		/// <summary>
		/// Takes the first visible button with this text; hidden buttons with the same text are
		/// skipped.
		/// </summary>
		private static Button Button(Control root, string text)
		{
			return Ui.All<Button>(root).First(b => b.Text == text && b.Visible);
		}

		[Fact]
		public void TheWizardRunsItsStepsInOrderAndPerformsAtTheEnd()
		{
			ControlPresentationManager.Initialize(new Presentation());
			ExportWizard wizard = new ExportWizard();
			List<string> titles = new List<string>();
			Exception failure = null;

			// The wizard window is modal: it is driven from the message loop once it is shown.
			Timer driver = new Timer { Interval = 50 };
			int stage = 0;
			// On each tick while the wizard is visible, the current step's title is recorded and
			// the stage decides which button to press.
			driver.Tick += delegate
			{
				Form form = Application.OpenForms.OfType<PrilaDex.UI.Forms.MainWizardForm>().FirstOrDefault();
				if (form == null || !form.Visible)
					return;
				try
				{
					// A step's title is the bold, non-empty label whose parent is a WizardStep.
					Label title = Ui.All<Label>(form).First(l => l.Font.Bold && !string.IsNullOrEmpty(l.Text) && l.Parent is PrilaDex.UI.Controls.WizardStep);
					titles.Add(title.Text);
					switch (stage++)
					{
						// Stage 0 leaves the intro; stage 1 picks CSV and goes on; stage 2
						// finishes; every later tick stops the timer first, so it cannot click
						// again, then closes the wizard.
						case 0: Button(form, "Dalej >").PerformClick(); break;
						case 1:
							Ui.All<RadioButton>(form).First(r => r.Text == "CSV").Checked = true;
							Button(form, "Dalej >").PerformClick();
							break;
						case 2: Button(form, "Zakończ").PerformClick(); break;
						default: driver.Stop(); Button(form, "Zamknij").PerformClick(); break;
					}
				}
				catch (Exception ex)
				{
					// Records the failure and closes the form so that Show returns and the test
					// does not hang.
					failure = ex;
					driver.Stop();
					form.Close();
				}
			};
			driver.Start();
			WizardService.Show(wizard);
			driver.Stop();

			Assert.Null(failure);
			// Only the first three titles are compared, because the closing tick records one more
			// title.
			Assert.Equal(new[] { "Wstęp", "Format", "Podsumowanie" }, titles.Take(3).ToArray());
			// The choice step starts on its first option (reported when it is built); each step's check runs when
			// leaving it, the user's choice arrives before the last step checks it, and the work runs last.
			Assert.Equal(new[] { "choice0", "step0", "choice1", "step2:1", "perform" }, wizard.Log.ToArray());
		}

		[Fact]
		public void AStepWhoseFinishHandlerEndsTheWizardClosesItOnFinish()
		{
			ControlPresentationManager.Initialize(new Presentation());
			ExportWizard wizard = new ExportWizard();
			// Replaces the three steps with a single custom step: its check logs "check" and
			// returns false, and its finish handler logs "finish" and sets finish to true.
			wizard.Steps.Clear();
			wizard.Log.Clear();
			wizard.Steps.Add(0, new CustomWizardStep<Label>("Podsumowanie", new Label { Text = "Gotowe" },
				() => { wizard.Log.Add("check"); return false; },
				(out bool finish) => { wizard.Log.Add("finish"); finish = true; return false; }));
			bool leftOpen = false;

			Timer driver = new Timer { Interval = 50 };
			int stage = 0;
			// The first tick presses "Zakończ"; if the form is still visible on a later tick, the
			// test records that and closes the form.
			driver.Tick += delegate
			{
				Form form = Application.OpenForms.OfType<PrilaDex.UI.Forms.MainWizardForm>().FirstOrDefault();
				if (form == null || !form.Visible)
					return;
				if (stage++ == 0)
					Button(form, "Zakończ").PerformClick();
				else
				{
					leftOpen = true;
					driver.Stop();
					form.Close();
				}
			};
			driver.Start();
			WizardService.Show(wizard);
			driver.Stop();

			// The finish handler ends the wizard at this step; the wizard's work does not run.
			Assert.False(leftOpen);
			// Only "finish" is logged: neither the step's check nor Perform runs.
			Assert.Equal(new[] { "finish" }, wizard.Log.ToArray());
		}

		[Fact]
		public void AChoiceHiddenBeforeItsStepIsShownHandsTheSelectionToTheNextChoice()
		{
			List<int> chosen = new List<int>();
			// The last argument hides XML (0), the option the step starts on, so the selection
			// must move forward to CSV and be reported as 1.
			RadioWizardStep step = new RadioWizardStep("Format", "Wybierz format",
				new Dictionary<int, string> { { 0, "XML" }, { 1, "CSV" }, { 2, "PDF" } }, chosen.Add, i => i != 0);
			using Form notShown = new Form();
			notShown.Controls.Add(step.WizardControl);

			// A layout on a form that is never shown is enough to move the selection.
			step.WizardControl.PerformLayout();

			Assert.True(Ui.All<RadioButton>(step.WizardControl).Single(r => r.Text == "CSV").Checked);
			Assert.Equal(1, chosen.Last());
		}

		[Fact]
		public void AHiddenLastChoiceHandsTheSelectionBackToTheNearestVisibleChoice()
		{
			List<int> chosen = new List<int>();
			// Only XML (0) stays visible; PDF is checked, then hidden, so the selection goes back
			// past the hidden CSV to XML and is reported as 0.
			RadioWizardStep step = new RadioWizardStep("Format", "Wybierz format",
				new Dictionary<int, string> { { 0, "XML" }, { 1, "CSV" }, { 2, "PDF" } }, chosen.Add, i => i == 0);
			using Form notShown = new Form();
			notShown.Controls.Add(step.WizardControl);
			Ui.All<RadioButton>(step.WizardControl).Single(r => r.Text == "PDF").Checked = true;

			step.WizardControl.PerformLayout();

			Assert.True(Ui.All<RadioButton>(step.WizardControl).Single(r => r.Text == "XML").Checked);
			Assert.Equal(0, chosen.Last());
		}
	}
}
