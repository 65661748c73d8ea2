/*
 * Checks the licences screen with in-memory fakes: a manager holding one licence in the file and
 * one in the database, plus a list view model and a details view model. Choosing a row in the list
 * is the only input; the details are then read back for the licence, the LicenceData, the status
 * and the info text they show.
 */
using System;
using System.Linq;
using DevExpress.Mvvm.POCO;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Enums;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;
using Xunit;

namespace Backend.Tests.Licencing
{
	/// <summary>
	/// The licences screen: the list shows what the licencing manager holds, and the row chosen there
	/// reaches the details through the shared SynchroObject, which show the licence's state.
	/// </summary>
	public class LicenceScreenTests
	{
		private readonly HeldLicences manager = new HeldLicences();
		private readonly OneRegisteredModule modules = new OneRegisteredModule();

		/// <summary>
		/// Builds a "KD" licence whose "Main" functionality ends at mainValidTo, while "Eksport"
		/// always runs a year ahead, so the two test licences differ only in number, kind, minimum
		/// version and Main's end date.
		/// </summary>
		private static Licence Licence(string number, string kind, string versionMin, DateTime mainValidTo)
		{
			var licence = new Licence { LicenceNumber = number, Kind = kind, Module = "KD", VersionMin = versionMin };
			licence.Functionalities.Add(new Functionality { Code = "Main", Name = "Kadry", Enabled = true, ValidTo = mainValidTo });
			licence.Functionalities.Add(new Functionality { Code = "Eksport", Name = "Eksport", Enabled = true, ValidTo = DateTime.Now.AddYears(1) });
			return licence;
		}

		private static LicenceData Holding(Licence licence)
		{
			var data = new LicenceData();
			data.Licences.Items.Add(licence);
			return data;
		}

		[Fact]
		public void ChosenLicenceShowsWhyItDoesNotHold()
		{
			// Module KD is 2.0: the serial licence in the file is for 3.0 and later; the trial in the database has run out.
			Licence tooNew = Licence("KD-1", "Seryjna", "3.0", DateTime.Now.AddYears(1));
			// A null VersionMin sets no lower version bound, and Main ended yesterday.
			Licence expired = Licence("KD-2", "Próbna", null, DateTime.Now.AddDays(-1));
			manager.File = Holding(tooNew);
			manager.Database = Holding(expired);
			// The manager returns this licence for module "KD", and the IsUsed asserts show that
			// the list marks it as used: KD-2 is used, KD-1 is not.
			manager.ModuleLicence = expired;

			var list = new LicenceListViewModel(manager, null, null, null);
			var details = ViewModelSource.Create(() => new LicenceDetailsViewModel(manager, modules, modules));
			var synchroObject = new SynchroObject();
			list.SynchroObject = synchroObject;
			// The list is never handed to the details, so sharing this one instance is their only
			// link.
			details.SynchroObject = synchroObject;

			// File rows come before database rows, so KD-1 is first.
			Assert.Equal(new[] { "KD-1", "KD-2" }, list.ListInfo.Select(r => r.Number));
			Assert.True(list.ListInfo[0].Activated);
			Assert.False(list.ListInfo[0].IsUsed);
			Assert.False(list.ListInfo[1].Activated);
			Assert.True(list.ListInfo[1].IsUsed);

			list.CurrentLicenceRow = list.ListInfo[0];
			Assert.Same(tooNew, details.CurrentLicence);
			Assert.Equal(LicenceStatus.Inactive, details.CurrentLicenceStatus);
			// The registered KD module is 2.0, below this licence's 3.0 minimum, so the text
			// reports the version.
			Assert.Equal("Wersja modułu za niska", details.CurrentLicenceValidToInfo);
			Assert.Equal(LicenceStatus.Inactive, Assert.Single(details.Functionalities).Status);

			list.CurrentLicenceRow = list.ListInfo[1];
			Assert.Same(manager.Database, details.CurrentLicenceData);
			// Main ended yesterday, so this licence reads as Expired.
			Assert.Equal(LicenceStatus.Expired, details.CurrentLicenceStatus);
			Assert.Equal("Licencja wygasła", details.CurrentLicenceValidToInfo);
		}
	}
}
