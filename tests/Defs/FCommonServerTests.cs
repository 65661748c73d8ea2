/*
 * Walks one thread through the session lifecycle. Opening a second session makes it current with
 * empty data, and SwitchSession returns the id it left. StartThreadWithSession carries the current
 * session into a new thread, and SessionScope restores the earlier session when disposed.
 * CloseSession takes the tag that OpenSession handed out.
 */
using System.Threading;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	[Collection("sessions")]
	public class FCommonServerTests
	{
		[Fact]
		public void SessionOpensSwitchesRunsWorkAndCloses()
		{
			string tagA, tagB;
			Assert.True(FCommonServer.OpenSession("test-a", false, out tagA).Success);
			FCommonServer.CurrentSession["value"] = 42;
			Assert.True(FCommonServer.OpenSession("test-b", false, out tagB).Success);
			Assert.Equal("test-b", FCommonServer.CurrentSession.SessionId);
			Assert.False(FCommonServer.CurrentSession.ContainsKey("value"));

			Assert.Equal("test-b", FCommonServer.SwitchSession("test-a"));
			Assert.Equal(42, FCommonServer.CurrentSession.GetData<int>("value"));

			string seenInThread = null;
			Thread worker = FCommonServer.StartThreadWithSession(() => seenInThread = FCommonServer.CurrentSession.SessionId);
			worker.Join();
			Assert.Equal("test-a", seenInThread);

			using (new SessionScope("test-b"))
				Assert.Equal("test-b", FCommonServer.CurrentSession.SessionId);
			Assert.Equal("test-a", FCommonServer.CurrentSession.SessionId);

			Assert.True(FCommonServer.CloseSession("test-b", tagB).Success);
			Assert.True(FCommonServer.CloseSession("test-a", tagA).Success);
			// A closed session cannot be switched to, so SwitchSession gives null instead of the
			// id it left.
			Assert.Null(FCommonServer.SwitchSession("test-a"));
		}
	}
}
