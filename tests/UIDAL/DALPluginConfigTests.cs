/*
 * Each test builds a DALPluginConfig, hands it a parameter list, and inspects the ListView it
 * fills, found by a depth-first search of its child controls. The first test supplies the list
 * itself through ReadDataEvent and re-reads after each change to the holders. The second drives
 * the value editor on a shown form. The third wires a DALPluginConfigDataSupplier to a plugin
 * registered under a fresh Guid. xUnit makes a new instance per test, so each test runs between
 * its own OpenSession in the constructor and CloseSession in Dispose.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.DAL;
using Lorvomex.Modules.DALPlugin.MSSQL;
using Xunit;

namespace Backend.Tests.UIDAL
{
	/// <summary>
	/// The DAL plugin configuration control of Lorvomex.Common.UI.DAL on a parameter list the test gives, or for the
	/// defaults on a plugin it registers (no database): the parameters it lists, their value and status, and whether
	/// the plugin counts as configured.
	/// </summary>
	[Collection("sessions")]
	public class DALPluginConfigTests : IDisposable
	{
		/// <summary>
		/// The tag returned by OpenSession, which Dispose must pass back to CloseSession for the
		/// same session name.
		/// </summary>
		private readonly string sessionTag;

		public DALPluginConfigTests()
		{
			Assert.True(FCommonServer.OpenSession("dalplugincfg-test", false, out sessionTag).Success);
		}

		public void Dispose()
		{
			FCommonServer.CloseSession("dalplugincfg-test", sessionTag);
		}

		/// <summary>
		/// Builds a string-typed holder with a null fourth attribute argument, public share scope
		/// and global search scope; hidden sets the attribute's Hidden flag, whose effect on the
		/// shown value is checked below.
		/// </summary>
		private static DALPluginParameterHolder Parameter(string name, string description, bool obligatory, bool hidden = false)
		{
			DALPluginParameterAttribute attribute = new DALPluginParameterAttribute(name, description, typeof(string), null, obligatory,
				DALPluginParameterAttribute.DALPluginShareScope.Public, DALPluginParameterAttribute.DALPluginSearchScope.Global);
			attribute.Hidden = hidden;
			return new DALPluginParameterHolder(attribute, "TestPlugin");
		}

		[Fact]
		public void ListsTheParametersReadAndIsConfiguredOnlyWhenEveryObligatoryOneHasACorrectValue()
		{
			DALPluginParameterHolder server = Parameter("Server", "Serwer bazy danych", true);
			DALPluginParameterHolder password = Parameter("Password", "Hasło", true, hidden: true);
			DALPluginParameterHolder timeout = Parameter("Timeout", "Limit czasu", false);

			// The control is never placed on a form, so it is disposed in the finally block.
			DALPluginConfig config = new DALPluginConfig();
			try
			{
				// The data the control reads: its parameter list filled in place, as its data supplier does.
				config.ReadDataEvent += delegate(ref object data, ReadDataParameters readParams)
				{
					// The control passes its own list by ref; clearing it first makes every one of
					// the reads below list exactly these three holders.
					DALPluginParameterHolderList list = (DALPluginParameterHolderList)data;
					list.Clear();
					list.AddRange(new[] { server, password, timeout });
					// ReadData reports this result, and each ReadData call in the test asserts its
					// success.
					return new CResult("ReadPluginParameters");
				};

				Assert.True(config.ReadData(new ReadDataParameters()).Success);
				ListView list = Find<ListView>(config);
				Assert.Equal(3, list.Items.Count);
				ListViewItem serverItem = list.Items.Cast<ListViewItem>().Single(i => i.Tag == server);
				Assert.Equal("Serwer bazy danych", serverItem.Text);
				// SubItems[1] holds the value and SubItems[2] the status: the empty obligatory
				// Server reads "Brak wartości", while the equally empty optional Timeout reads
				// "OK".
				Assert.Equal("Brak wartości", serverItem.SubItems[2].Text);
				Assert.Equal("OK", list.Items.Cast<ListViewItem>().Single(i => i.Tag == timeout).SubItems[2].Text);
				// Two obligatory parameters are empty, so the plugin is not configured; a read
				// alone does not count as a change.
				Assert.False(config.PluginConfigured);
				Assert.False(config.HasChanges);

				// Values given but not yet validated are not enough.
				server.Value = @"SQL01\LORVOMEX";
				password.Value = "tajne";
				// The list only reflects the holders after another read; Correct is still false,
				// so a value alone gives "Niepoprawna wartość".
				Assert.True(config.ReadData(new ReadDataParameters()).Success);
				Assert.Equal("Niepoprawna wartość", list.Items.Cast<ListViewItem>().Single(i => i.Tag == server).SubItems[2].Text);
				Assert.False(config.PluginConfigured);

				// Only the two obligatory holders need Correct; Timeout stays empty and optional,
				// yet the plugin now counts as configured.
				server.Correct = password.Correct = true;
				Assert.True(config.ReadData(new ReadDataParameters()).Success);
				Assert.True(config.PluginConfigured);
				Assert.Equal(@"SQL01\LORVOMEX", list.Items.Cast<ListViewItem>().Single(i => i.Tag == server).SubItems[1].Text);
				// A hidden parameter's value is not shown.
				Assert.Equal("<ukryty>", list.Items.Cast<ListViewItem>().Single(i => i.Tag == password).SubItems[1].Text);

				// A value of another type than the parameter's fails it.
				server.Value = 1433;
				Assert.True(config.ReadData(new ReadDataParameters()).Success);
				Assert.Equal("Niezgodność typu", list.Items.Cast<ListViewItem>().Single(i => i.Tag == server).SubItems[2].Text);
				Assert.False(config.PluginConfigured);
			}
			finally
			{
				config.Dispose();
			}
		}

		[Fact]
		public void AnEnumParameterTakesOneOfItsListedNames()
		{
			// The parameter is typed DayOfWeek, so its value must be one of that enum's names.
			DALPluginParameterHolder day = new DALPluginParameterHolder(new DALPluginParameterAttribute("Day", "Dzień kopii", typeof(DayOfWeek), null, true,
				DALPluginParameterAttribute.DALPluginShareScope.Public, DALPluginParameterAttribute.DALPluginSearchScope.Global), "TestPlugin");

			// The control sits on a shown form so its edit box and button work; disposing the form
			// in finally also disposes the control it holds.
			Form form = new Form();
			DALPluginConfig config = new DALPluginConfig { Dock = DockStyle.Fill };
			form.Controls.Add(config);
			try
			{
				config.ReadDataEvent += delegate(ref object data, ReadDataParameters readParams)
				{
					((DALPluginParameterHolderList)data).Add(day);
					return new CResult("ReadPluginParameters");
				};
				Assert.True(config.ReadData(new ReadDataParameters()).Success);
				form.Show();
				// Pumping lets the shown form finish its pending messages before the list is used.
				Backend.Tests.UI.Ui.Pump();

				// Selecting the only item, typing "Sunday" and clicking the set button stores
				// DayOfWeek.Sunday in the holder, and the only obligatory parameter now makes the
				// plugin configured.
				Find<ListView>(config).Items[0].Selected = true;
				config.Controls.Find("textBoxValue", true).Single().Text = "Sunday";
				((IButtonControl)config.Controls.Find("buttonSetValue", true).Single()).PerformClick();

				Assert.Equal(DayOfWeek.Sunday, day.Value);
				Assert.True(config.PluginConfigured);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void DefaultValuesFillTheParametersWithThePluginsDefaults()
		{
			// A new Guid identifies the registration; ForceReplace lets it be registered
			// regardless of what is already there.
			Guid pluginGuid = Guid.NewGuid();
			MSSQLServerDALPluginDefault plugin = new MSSQLServerDALPluginDefault();
			Assert.True(DALFRegistration.RegisterPlugin(new CDALPluginRegistration(plugin, "MSSQL", "MSSQL-config-test", pluginGuid,
				DALPluginBehavior.ForceReplace, new string[0])).Success);
			// Set after registration so the read below shows "Firma1", distinct from the plugin's
			// default.
			plugin.Database = "Firma1";

			DALPluginConfig config = new DALPluginConfig { PluginGuid = pluginGuid };
			try
			{
				// As the multi-plugin page sets up each plugin's tab.
				new DALPluginConfigDataSupplier(config);
				// Here the parameters come through the data supplier, and ReadData gets null
				// rather than parameters.
				Assert.True(config.ReadData(null).Success);
				DALPluginParameterHolder database = Find<ListView>(config).Items.Cast<ListViewItem>()
					.Select(i => (DALPluginParameterHolder)i.Tag).Single(h => h.ParameterAttribute.Name == "Database");
				Assert.Equal("Firma1", database.Value);

				// Replaces the read value "Firma1" with the plugin's default "master" on the same
				// holder and marks the control changed.
				config.SetDefaultValues();

				Assert.Equal("master", database.Value);
				Assert.True(config.HasChanges);
			}
			finally
			{
				config.Dispose();
			}
		}

		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				// A control of type T is returned itself; otherwise its own children are searched
				// before its later siblings, and null comes back when none matches.
				T found = c as T ?? Find<T>(c);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
