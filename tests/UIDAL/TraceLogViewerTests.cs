using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.UI.DAL;
using Xunit;

namespace Backend.Tests.UIDAL
{
	/// <summary>
	/// The trace log viewer of Lorvomex.Common.UI.DAL on rows of a DSTraceLog the test fills (no database):
	/// records made from the rows, the filters the list offers, and the detail card of the selected record.
	/// </summary>
	[Collection("sessions")]
	public class TraceLogViewerTests : IDisposable
	{
		private readonly string sessionTag;

		/// <summary>The records' icons and the controls read session data: each test runs in an open session.</summary>
		public TraceLogViewerTests()
		{
			Assert.True(FCommonServer.OpenSession("tracelog-test", false, out sessionTag).Success);
		}

		public void Dispose()
		{
			FCommonServer.CloseSession("tracelog-test", sessionTag);
		}

		private static DSTraceLog.TraceLogRow Row(DSTraceLog.TraceLogDataTable table, string eventType, string message)
		{
			return table.AddTraceLogRow(new DateTime(2026, 3, 5, 10, 15, 0), eventType, "Logon_1", "STACJA-7", "jkowalski",
				"Lorvomex.Modules.Login", message, 1200, 7, "", Guid.NewGuid());
		}

		[Fact]
		public void ARecordTakesItsRowsColumnsAndTheIconOfItsEventType()
		{
			DSTraceLog.TraceLogDataTable table = new DSTraceLog.TraceLogDataTable();

			// The event type column holds the type's name; it is read regardless of case.
			TraceLogRecord error = new TraceLogRecord(Row(table, "error", "Nieudane logowanie"));
			TraceLogRecord critical = new TraceLogRecord(Row(table, "Critical", "Awaria"));
			TraceLogRecord warning = new TraceLogRecord(Row(table, "Warning", "Ostrzeżenie"));
			TraceLogRecord information = new TraceLogRecord(Row(table, "Information", "Informacja"));
			TraceLogRecord audit = new TraceLogRecord(Row(table, "Access", "Dostęp"));

			Assert.Equal(EVRIVIKTraceEventType.Error, error.EventType);
			Assert.Equal(new DateTime(2026, 3, 5, 10, 15, 0), error.DateTimeStamp);
			Assert.Equal("Logon_1", error.EventID);
			Assert.Equal("STACJA-7", error.MachineName);
			Assert.Equal("jkowalski", error.UserName);
			Assert.Equal("Lorvomex.Modules.Login", error.EventSource);
			Assert.Equal("Nieudane logowanie", error.Message);

			// Errors and critical errors share the error icon, warnings have theirs, every other type the info icon.
			Assert.NotNull(error.Icon);
			Assert.Same(error.Icon, critical.Icon);
			Assert.NotSame(error.Icon, warning.Icon);
			Assert.NotSame(error.Icon, information.Icon);
			Assert.NotSame(warning.Icon, information.Icon);
			Assert.Same(information.Icon, audit.Icon);
		}

		[Fact]
		public void AnUnknownEventTypeFailsTheRecord()
		{
			DSTraceLog.TraceLogDataTable table = new DSTraceLog.TraceLogDataTable();
			Assert.Throws<ArgumentException>(() => new TraceLogRecord(Row(table, "NoSuchType", "x")));
		}

		[Fact]
		public void TheListFiltersOnTheRecordsColumnsUnderTheirTitles()
		{
			FilterItems filters = FilterItems.GetFilterItems<TraceLogRecord>();
			string[] names = filters.Cast<FilterItem>().Select(f => f.Name).ToArray();

			Assert.Equal(new[] { "DateTimeStamp", "EventType", "EventID", "MachineName", "UserName", "EventSource", "Message" }.OrderBy(n => n),
				names.OrderBy(n => n));
			Assert.Equal("Nazwa użytkownika", filters.Cast<FilterItem>().Single(f => f.Name == "UserName").DisplayName);
			// The event id is filtered on the table's EventId column.
			Assert.Equal("EventId", filters.Cast<FilterItem>().Single(f => f.Name == "EventID").ColumnName);
		}

		[Fact]
		public void TheDetailCardShowsACopyOfTheSelectedRecordWithItsMessageTrimmed()
		{
			DSTraceLog.TraceLogDataTable table = new DSTraceLog.TraceLogDataTable();
			TraceLogRecord selected = new TraceLogRecord(Row(table, "Warning", "  Hasło wygasa za 3 dni  "));

			TraceLogDetailControl detail = new TraceLogDetailControl();
			try
			{
				ReadDataParameters readParams = new ReadDataParameters();
				readParams["CurrentRowData"] = selected;
				IResult result = detail.ReadData(readParams);
				Assert.True(result.Success, string.Join(Environment.NewLine, result.GetErrors(true, typeof(Exception)).Select(e => e.ToString())));

				GridControl grid = Find<GridControl>(detail);
				Assert.NotNull(grid);
				ColumnView view = (ColumnView)grid.MainView;
				Assert.Equal(1, view.RowCount);
				TraceLogRecord shown = (TraceLogRecord)view.GetRow(0);
				Assert.NotSame(selected, shown);
				Assert.Equal("Hasło wygasa za 3 dni", shown.Message);
				Assert.Equal(EVRIVIKTraceEventType.Warning, shown.EventType);
				// The master list's record keeps its message as it was read.
				Assert.Equal("  Hasło wygasa za 3 dni  ", selected.Message);

				// A read without a selected record empties the card.
				Assert.True(detail.ReadData(new ReadDataParameters()).Success);
				Assert.Equal(0, view.RowCount);
			}
			finally
			{
				detail.Dispose();
			}
		}

		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T found = c as T ?? Find<T>(c);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
