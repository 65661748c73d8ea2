/*
 * Exercises FConfig inside a session. Each entity is defined per scope, so Session and User keep
 * separate Port values. A User scope saved to a stream and loaded back replaces a change made
 * after the save. Initialize and Deinitialize bracket the use, and finally undoes both even when
 * an assertion fails.
 */
using System.IO;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	[Collection("sessions")]
	public class FConfigTests
	{
		[Fact]
		public void ScopesKeepTheirOwnValuesAndAScopeSurvivesSaveAndLoad()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("config-test", false, out tag).Success);
			try
			{
				Assert.True(FConfig.Initialize("config-test", null, false).Success);
				Assert.True(FConfig.DefineEntity("Port", 5, ConfigEntryScope.Session).Success);
				Assert.True(FConfig.DefineEntity("Port", 9, ConfigEntryScope.User).Success);
				// Defining again keeps the value already there.
				Assert.True(FConfig.DefineEntity("Port", 7, ConfigEntryScope.Session).Success);
				// Only a defined entity can be set.
				Assert.False(FConfig.SetEntityValue("Missing", 1, ConfigEntryScope.Session).Success);

				int value;
				Assert.True(FConfig.GetEntityValue("Port", ConfigEntryScope.Session, out value).Success);
				Assert.Equal(5, value);
				Assert.True(FConfig.GetEntityValue("Port", ConfigEntryScope.User, out value).Success);
				Assert.Equal(9, value);

				MemoryStream saved = new MemoryStream();
				Assert.True(FConfig.SaveConfig(saved, ConfigEntryScope.User).Success);
				Assert.True(FConfig.SetEntityValue("Port", 11, ConfigEntryScope.User).Success);
				// SaveConfig has just written into the stream, so its position must go back to 0
				// before LoadConfig reads. Loading then restores 9 over the 11 set after the save.
				saved.Position = 0;
				Assert.True(FConfig.LoadConfig(saved, ConfigEntryScope.User).Success);
				Assert.True(FConfig.GetEntityValue("Port", ConfigEntryScope.User, out value).Success);
				Assert.Equal(9, value);
			}
			finally
			{
				FConfig.Deinitialize();
				FCommonServer.CloseSession("config-test", tag);
			}
		}
	}
}
