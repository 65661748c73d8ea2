/*
 * Runs, inside an open session, a server whose _Run returns at once. After waiting for it, Stop is
 * called on the already finished thread, and the static ServerSession check must then report
 * false.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Server;
using Xunit;

namespace Backend.Tests.Defs
{
	[Collection("sessions")]
	public class EVRIVIKServerTests
	{
		private class QuickServer : EVRIVIKServer
		{
			public QuickServer() : base("quick") { }

			protected override void _Run() { }
		}

		[Fact]
		public void ServerThatFinishedOnItsOwnNoLongerCountsAfterStop()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("server-test", false, out tag).Success);
			try
			{
				using (QuickServer server = new QuickServer())
				{
					Assert.True(server.RunAndWait(TimeSpan.FromSeconds(30)).Success);
					Assert.False(server.ThreadAlive);
					server.Stop();
					Assert.False(EVRIVIKServer.ServerSession());
				}
			}
			finally
			{
				// Closing in finally keeps a failed assertion from leaving the session open for
				// the other tests of the "sessions" collection.
				FCommonServer.CloseSession("server-test", tag);
			}
		}
	}
}
