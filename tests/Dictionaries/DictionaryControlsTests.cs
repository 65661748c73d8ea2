/*
 * Drives two dictionary controls in real forms inside a session. The delegations grid gets its
 * rows from GivenDelegations, and the test checks sorting by login, selection and deleting a
 * delegation. The import settings control is confirmed with OK and must leave the text qualifier
 * empty. Each test shows its form and pumps messages before asserting, then disposes the form and
 * closes its session in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Backend.Tests.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries.UI;
using Lorvomex.Common.Dictionaries.UI.DictionaryElements;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Users;
using Xunit;

namespace Backend.Tests.Dictionaries
{
	[Collection("sessions")]
	public class DictionaryControlsTests
	{
		/// <summary>Reads the delegations it is given, in their order, as FDicts reads a dictionary's delegations.</summary>
		class GivenDelegations : DaltedorDataSupplier
		{
			readonly CDictPermissionsDelegation[] delegations;

			public GivenDelegations(params CDictPermissionsDelegation[] delegations) { this.delegations = delegations; }

			protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
			{
				// The control passes in its own binding list as data. Clearing it first keeps a
				// repeated read from adding the same delegations a second time.
				DaltedorBindingList<CDictPermissionsDelegation> list = (DaltedorBindingList<CDictPermissionsDelegation>)data;
				list.Clear();
				foreach (CDictPermissionsDelegation d in delegations)
					list.Add(d);
				return CResult.New("GivenDelegations.OnReadData");
			}

			/// <summary>
			/// The remaining operations change no data and only return a result named after the
			/// method.
			/// </summary>
			protected override IResult OnNewData(ref object data, NewDataParameters newParams) { return CResult.New("GivenDelegations.OnNewData"); }
			protected override IResult OnWriteData(object data, WriteDataParameters writeParams) { return CResult.New("GivenDelegations.OnWriteData"); }
			protected override IResult OnValidateData(object data, ValidateDataParameters validateParams) { return CResult.New("GivenDelegations.OnValidateData"); }
			protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams) { return CResult.New("GivenDelegations.OnCancelChanges"); }
		}

		/// <summary>
		/// Builds a user from an id and a login, with a fresh Guid on each call and a validity
		/// range from DateTime.MinValue to DateTime.MaxValue.
		/// </summary>
		static IUser User(int id, string login)
		{
			return new CUser(new CIdentifier(id, Guid.NewGuid()), login, login, false, UserAuthenticationMode.UsingStandardLogon,
				DateTime.MinValue, DateTime.MaxValue, "", new Dictionary<string, object>());
		}

		[Fact]
		public void TheDelegationsGridSortedByLoginActsOnTheHighlightedUser()
		{
			string tag;
			Ui.Ok(FCommonServer.OpenSession("delegations-test", false, out tag));
			DaltedorForm form = new DaltedorForm { Text = "Udostępnianie słownika", Width = 600, Height = 400 };
			try
			{
				CDict dict = new CDict { Name = "Regiony", Shortcut = "REG" };
				DelegatePermissionsMasterControl delegations = new DelegatePermissionsMasterControl();
				// zenon (id 5) is supplied before adam (id 3). Because adam is expected at row 0,
				// the grid's order must come from sorting by LoginName and not from the order of
				// supply.
				delegations.DataSupplier = new GivenDelegations(
					new CDictPermissionsDelegation(User(5, "zenon"), dict, new List<Guid>(CDelegateLevelType.modify.Operations)),
					new CDictPermissionsDelegation(User(3, "adam"), dict, new List<Guid>(CDelegateLevelType.modify.Operations)));
				form.HostControl(delegations);
				form.Show();
				Ui.Pump();

				// The rows are asserted only after Dict is set and messages are pumped, so the
				// assignment is what brings the delegations into the grid here.
				delegations.Dict = dict;
				Ui.Pump();
				Assert.Equal(2, delegations.View.RowCount);
				Assert.Equal("adam", delegations.View.GetRowCellValue(0, "LoginName"));

				// Clearing first makes adam, row 0 after sorting, the only selected row, so the
				// current delegation and the delete act on him alone.
				delegations.View.ClearSelection();
				delegations.View.SelectRow(0);
				Ui.Pump();
				Assert.Equal("adam", delegations.CurrentDelegation.LoginName);

				// Deleting adam records his user id, 3, in DeletedUserDelegations and leaves zenon
				// as the only row, now at index 0.
				delegations.DeleteSelectedUsers();
				Assert.Equal(new[] { 3 }, delegations.DeletedUserDelegations.ToArray());
				Assert.Equal("zenon", delegations.View.GetRowCellValue(0, "LoginName"));
			}
			finally
			{
				form.Dispose();
				FCommonServer.CloseSession("delegations-test", tag);
			}
		}

		[Fact]
		public void ImportSettingsWithoutATextQualifierKeepItWhenConfirmed()
		{
			string tag;
			Ui.Ok(FCommonServer.OpenSession("importsettings-test", false, out tag));
			DaltedorForm form = new DaltedorForm { Text = "Ustawienia importu", Width = 400, Height = 320 };
			try
			{
				ImportElemsSettings settings = new ImportElemsSettings();
				form.HostControl(new ImportElemsFKSettingsCtrl(settings));
				form.Show();
				Ui.Pump();

				((IButtonControl)Ui.All<Control>(form).Single(c => c.Text == "OK")).PerformClick();
				Ui.Pump();

				// The assertion reads the settings object passed to the constructor, so confirming
				// must write the empty qualifier back into that same instance.
				Assert.Equal(string.Empty, settings.TextQualifier);
			}
			finally
			{
				form.Dispose();
				FCommonServer.CloseSession("importsettings-test", tag);
			}
		}
	}
}
