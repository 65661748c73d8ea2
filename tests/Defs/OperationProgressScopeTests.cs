/*
 * Checks that progress reported in a nested scope reaches the root scope's OnProgressChanged, and
 * that only AddResultWithChangeLast sets ChangeLastNode. The root records every event, so the
 * events can be found by operation name once the worker thread ends.
 */
using System.Collections.Generic;
using System.Threading;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	public class OperationProgressScopeTests
	{
		private class RecordingScope : OperationProgressScope
		{
			public readonly List<ProgressChangedEventArgs> Seen = new List<ProgressChangedEventArgs>();

			public RecordingScope() : base("root", 100) { }

			protected override void OnProgressChanged(ProgressChangedEventArgs e)
			{
				Seen.Add(e);
			}
		}

		[Fact]
		public void ChangeLastFromNestedScopeReachesTheRoot()
		{
			ProgressChangedEventArgs first = null, second = null;
			// A fresh thread starts with an empty scope stack.
			Thread worker = new Thread(() =>
			{
				using (RecordingScope root = new RecordingScope())
				{
					root.BeginNested(50);
					using (OperationProgressScope child = new OperationProgressScope("child", 10))
					{
						child.AddResult(1, "first", null);
						child.AddResultWithChangeLast(2, "second", null);
					}
					first = root.Seen.Find(e => e.Operation == "first");
					second = root.Seen.Find(e => e.Operation == "second");
				}
			});
			worker.Start();
			worker.Join();

			// first and second are assigned only inside the worker; Join before these asserts
			// makes the assigned values visible here.
			Assert.False(first.ChangeLastNode);
			Assert.True(second.ChangeLastNode);
		}
	}
}
