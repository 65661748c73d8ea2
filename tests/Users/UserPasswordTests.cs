/*
 * Checks that a stored encrypted password whose decrypt key is missing throws on both compare and
 * hash, and keeps its stored text and encrypted flag.
 */
using System;
using Lorvomex.Common.Users;
using Xunit;

namespace Backend.Tests.Users
{
	/// <summary>
	/// The stored (encrypted) password of Lorvomex.Common.Users.
	/// </summary>
	public class UserPasswordTests
	{
		[Fact]
		public void AStoredPasswordWithoutItsKeyStaysAsItWasAfterACompareOrAHash()
		{
			CUserPassword stored = new CUserPassword("c3RvcmVk", true);

			Assert.Throws<UserPasswordDecryptKeyMissing>(() => stored.CompareWith(new CUnEncrypedUserPassword("secret")));
			// This is checked after each throw, so a failed decrypt must leave the stored text as
			// it was.
			Assert.Equal("c3RvcmVk", stored.Password);

			Assert.Throws<UserPasswordDecryptKeyMissing>(() => stored.GetHash());
			Assert.Equal("c3RvcmVk", stored.Password);
			Assert.True(stored.Encrypted);
		}
	}
}
