/*
 * Runs a details window end to end with a stub presentation and a message plugin that has no UI. A
 * one-field contractor editor is wrapped by the window manager and shown, and the window's save
 * button is then pressed after a valid edit and after a blank one. The editor raises
 * ElementChanged when its box differs from the contractor, which enables the buttons, and the
 * result of PerformSave decides whether they turn off again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Backend.Tests.UI;
using Lorvomex.Common.Defs;
using PrilaDex.UI;
using PrilaDex.UI.Forms;
using PrilaDex.UI.Presentation;
using Xunit;

namespace Backend.Tests.PrilaDexUI
{
	[Collection("sessions")]
	public class DetailsWindowTests
	{
		/// <summary>
		/// Gives every element kind the same solid two-colour definition, so no theme has to be
		/// loaded.
		/// </summary>
		private class Presentation : IControlPresentation
		{
			public IControlPresentationDefinition GetDefinition(SpecificAppElementKind kind)
			{
				return new ControlPresentationSolid(Color.White, Color.Black, null);
			}
		}

		/// <summary>A contractor's details: one name box; saving writes the name back.</summary>
		private class ContractorDetails : UserControl, IListedDetailedControl
		{
			public readonly TextBox Name = new TextBox();
			private Contractor _contractor;
			public int Saves;

			public ContractorDetails()
			{
				Controls.Add(Name);
				// Fires only once an element is set and the text differs from the contractor's
				// name. SetElement and SetElementUnchanged both put that name back into the box,
				// so they raise nothing.
				Name.TextChanged += (s, e) => { if (_contractor != null && Name.Text != _contractor.Name) ElementChanged?.Invoke(); };
			}

			public bool CanEdit => true;
			public Control Control => this;
			public Size MinimalRequiredSize => new Size(300, 120);
			public event NotifyEventHandler ChangesRejected;
			public event NotifyEventHandler ElementChanged;
			public event NotifyEventHandler<IListedDetailedElement> ElementSet;
			public void ClearElement(out bool forceCancel) { forceCancel = false; }

			public IResult PerformSave()
			{
				Saves++;
				// A blank or whitespace name returns a failed result and leaves the contractor
				// untouched, but Saves still counts the attempt.
				if (string.IsNullOrWhiteSpace(Name.Text))
					return new CResult("Save", new ArgumentException("Nazwa jest wymagana."));
				_contractor.Name = Name.Text;
				return new CResult("Save");
			}

			public void SetElement(IListedDetailedElement elementToEdit, NotifyEventHandler<RefreshMode, IListedDetailedElement> refreshHandler, out bool forceCancel, out bool documentExists)
			{
				// Closing the window sets no element.
				_contractor = (Contractor)elementToEdit;
				// With a null element the cast yields null and the box is emptied.
				Name.Text = _contractor?.Name ?? "";
				forceCancel = false;
				documentExists = true;
				ElementSet?.Invoke(elementToEdit);
			}

			public bool SetElementUnchanged()
			{
				Name.Text = _contractor?.Name ?? "";
				return true;
			}
		}

		[Fact]
		public void ADetailsWindowSavesTheEditedElement()
		{
			ControlPresentationManager.Initialize(new Presentation());
			Messenger.RegisterPlugin(new MessengerNoUIPlugin());
			Contractor contractor = new Contractor { Type = new ContractorType(), Name = "Alfa" };
			ContractorDetails details = new ContractorDetails();
			bool cancel, exists;
			// Setting the element first puts the contractor's name in the box before the window
			// wraps the editor.
			details.SetElement(contractor, null, out cancel, out exists);

			Control shown = DetailedWindowManagement.GetDetailedControl(details, contractor, true);
			// Details windows open once the program allows them (when a company is open).
			DetailedWindowManagement.AllowDetailedFormShowing();
			DetailedWindowManagement.ShowAndRegisterDetailForm(shown, "Kontrahent");
			// Showing the window must add exactly one open details form, which Single enforces.
			DetailsForm form = Application.OpenForms.OfType<DetailsForm>().Single();
			try
			{
				Ui.PumpUntil(() => form.Visible, 2000);
				Assert.Equal("Kontrahent", form.Text);
				Assert.Same(form, details.FindForm());
				ToolStrip edit = Ui.All<ToolStrip>(form).First(t => t.Items.OfType<ToolStripButton>().Any(b => b.Text == "Zapisz"));
				ToolStripButton save = edit.Items.OfType<ToolStripButton>().First(b => b.Text == "Zapisz");
				Assert.False(save.Enabled);

				// Editing turns the save and cancel buttons on; saving stores the edit and turns them off again.
				details.Name.Text = "Alfa sp. z o.o.";
				Assert.True(save.Enabled);
				save.PerformClick();
				Assert.Equal(1, details.Saves);
				Assert.Equal("Alfa sp. z o.o.", contractor.Name);
				Assert.False(save.Enabled);

				// A save that fails keeps the edit pending.
				details.Name.Text = " ";
				save.PerformClick();
				// The blank name is the second save attempt; the contractor keeps the name from
				// the first save and the button stays on.
				Assert.Equal(2, details.Saves);
				Assert.Equal("Alfa sp. z o.o.", contractor.Name);
				Assert.True(save.Enabled);
			}
			finally
			{
				// The form is closed and disposed even when an assertion fails, so later tests in
				// the collection find no details form left open.
				form.Close();
				form.Dispose();
			}
		}
	}
}
