/*
 * Round-trips users' exceptions through an in-memory BinaryFormatter and checks that the copy
 * keeps its type, its message and its change type.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Xunit;

namespace Backend.Tests.Users
{
	/// <summary>
	/// Users' exceptions carried across a serialization boundary, as a result is sent from the server to its client.
	/// </summary>
	public class UsersExceptionSerializationTests
	{
		private static T Transport<T>(T exception) where T : Exception
		{
			BinaryFormatter formatter = new BinaryFormatter();
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, exception);
				// Rewinds to the start of the stream; otherwise Deserialize would read from the
				// end of what was just written and fail.
				stream.Position = 0;
				return (T)formatter.Deserialize(stream);
			}
		}

		[Fact]
		public void BadLoginOrPasswordReachesTheClient()
		{
			// Only Instance | NonPublic are passed, so this matches a non-public constructor
			// taking one string; a public constructor would not be found.
			Exception exception = (Exception)Activator.CreateInstance(typeof(UsersNotLoggedBadLoginOrPasswordException),
				BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { "jkowalski" }, null);

			Exception copy = Transport(exception);

			Assert.IsType<UsersNotLoggedBadLoginOrPasswordException>(copy);
			Assert.Equal(exception.Message, copy.Message);
		}

		[Fact]
		public void CancelledUserChangeKeepsItsTypeOfChange()
		{
			UsersChangeCancelledException exception = (UsersChangeCancelledException)Activator.CreateInstance(typeof(UsersChangeCancelledException),
				BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { "Zmiana anulowana", DataChangeType.Delete }, null);

			// Delete is compared rather than the message, so this field must come through the
			// round trip on its own.
			Assert.Equal(DataChangeType.Delete, Transport(exception).TypeOfChange);
		}
	}
}
