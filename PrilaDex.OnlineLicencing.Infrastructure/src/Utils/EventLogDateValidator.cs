/*
 * Reads the local Application event log and returns false as soon as an entry's written time is
 * more than dateTolerance after the current local time, as when the clock has been set back;
 * otherwise it returns true.
 */
namespace PrilaDex.OnlineLicencing.Infrastructure.Utils
{
	using ApplicationLayer;
	using PrilaDex.Tools;
	using System;
	using System.Diagnostics;
	using System.Linq;

	public static class EventLogDateValidator
	{
		public static bool IsValid(int entriesCount, TimeSpan dateTolerance)
		{
			using (new PerformanceMeterScope($"{nameof(EventLogDateValidator)}.{nameof(IsValid)}"))
			{
				EventLogEntryCollection eventLogEntries;
				using (new PerformanceMeterScope($"{nameof(EventLogDateValidator)}.{nameof(IsValid)}", "EventLog.GetEventLogs()"))
				{
					eventLogEntries = EventLog.GetEventLogs().FirstOrDefault(i => string.Equals(i.Log, "Application")).Entries;
				}

				var counter = 0;
				using (new PerformanceMeterScope($"{nameof(EventLogDateValidator)}.{nameof(IsValid)}", $"IEnumerator.MoveNext()"))
				{
					foreach (EventLogEntry logEntry in eventLogEntries)
					{
						if (logEntry.TimeWritten.Subtract(DateTime.Now) > dateTolerance)
						{
							return false;
						}

						// The post-increment is compared with >, so entriesCount + 2 entries are
						// checked: with entriesCount 2000 the loop stops after the 2002nd.
						if (counter++ > entriesCount)
						{
							break;
						}
					}
				}

				return true;
			}
		}
	}
}
