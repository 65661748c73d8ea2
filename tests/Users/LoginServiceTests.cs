/*
 * Makes a LoginService for one session and counts its LoginRequired events while two sessions are
 * open. A call to FLoginService.GetAuthenticatedUser is relayed once. After Dispose the same call
 * adds nothing. Sessions are closed in reverse order in finally.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.Users.SQL.ApplicationLayer.Services;
using Prism.Events;
using Xunit;

namespace Backend.Tests.Users
{
	/// <summary>
	/// PrilaDex.Users.SQL.ApplicationLayer's login service relays the platform's static login events once the session it was made for opens; disposed,
	/// it relays none, whatever session is current then.
	/// </summary>
	[Collection("sessions")]
	public class LoginServiceTests
	{
		[Fact]
		public void DisposedServiceNoLongerRelaysLoginEventsWhenAnotherSessionIsCurrent()
		{
			string own = "loginservice-" + Guid.NewGuid(), other = "loginservice-" + Guid.NewGuid();
			string ownTag, otherTag;
			// The service is bound to the own session through RunParams and subscribed to before
			// either session opens.
			var service = new LoginService(new RunParams(own), new EventAggregator());
			int relayed = 0;
			service.LoginRequired += (s, e) => relayed++;
			Assert.True(FCommonServer.OpenSession(own, false, out ownTag).Success);
			Assert.True(FCommonServer.OpenSession(other, false, out otherTag).Success);
			try
			{
				FLoginService.GetAuthenticatedUser();
				// Exactly one relay: the own session is open and the service is live.
				Assert.Equal(1, relayed);

				service.Dispose();
				FLoginService.GetAuthenticatedUser();

				// Still one: the disposed service relays nothing, though the other session is open
				// too.
				Assert.Equal(1, relayed);
			}
			finally
			{
				FCommonServer.CloseSession(other, otherTag);
				FCommonServer.CloseSession(own, ownTag);
			}
		}

		/// <summary>
		/// Carries just a session id and fixed answers: no UI, no extra modules, no display
		/// resources.
		/// </summary>
		private class RunParams : ICMNLibsRunParams
		{
			public RunParams(string sessionId)
			{
				SessionId = sessionId;
			}

			public string ClientId => "test";

			public string SessionId { get; }

			public bool UIAllowed => false;

			public bool RegisterCyvetroModulesVersion => false;

			public IEnumerable<AssemblyName> AdditionalModulesToLoad => new AssemblyName[0];

			public ResourceManager DisplayResources => null;
		}
	}
}
