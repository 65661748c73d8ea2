/*
 * Validates plain-form passwords against the elevated, basic and plain policies and checks which
 * exception types the result carries. It also checks that a copied policy keeps level and
 * constraints and owns them, and that a generated password passes the policy that made it.
 */
using System;
using System.Linq;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Xunit;

namespace Backend.Tests.Users
{
	/// <summary>
	/// The password policies of Lorvomex.Common.Users: what each policy's constraints accept and
	/// refuse, on passwords given in plain form.
	/// </summary>
	public class PasswordPolicyTests
	{
		/// <summary>
		/// Dated now, so age limits cannot fail the password and only its content is judged.
		/// </summary>
		private static IUserPassword Fresh(string password)
		{
			return new CUnEncrypedUserPassword(password, DateTime.Now);
		}

		[Fact]
		public void ElevatedPolicyRefusesAShortPasswordAndAbortsTheLogon()
		{
			// Three characters is too short, and the result also carries a login-abort error.
			IResult result = new ElevatedPasswordPolicy().Validate(Fresh("Ab1"), null);

			Assert.True(result.Error);
			Assert.True(result.HasErrors(false, typeof(PasswordPolicyIncorrectLengthException)));
			Assert.True(result.HasErrors(false, typeof(PasswordPolicyCausedLoginAbortException)));
		}

		[Fact]
		public void ElevatedPolicyRefusesAPasswordWithoutDigitsOrUpperCase()
		{
			// Ten lower-case letters pass the length check but fail as weak.
			IResult result = new ElevatedPasswordPolicy().Validate(Fresh("abcdefghij"), null);

			Assert.True(result.Error);
			Assert.True(result.HasErrors(false, typeof(PasswordPolicyPasswordWeakException)));
		}

		[Fact]
		public void ElevatedPolicyAcceptsALongMixedPasswordWithADigit()
		{
			// Ten characters with an upper-case letter and two digits meet every elevated
			// constraint.
			IResult result = new ElevatedPasswordPolicy().Validate(Fresh("Abcdefgh12"), null);

			Assert.True(result.Success, result.ToString());
		}

		[Fact]
		public void BasicPolicyRefusesAPasswordOlderThanThirtyDays()
		{
			// Dated 40 days back, past the thirty days the test name gives, so it fails with a
			// too-old error.
			IResult result = new BasicPasswordPolicy().Validate(new CUnEncrypedUserPassword("abcdefgh", DateTime.Now.AddDays(-40)), null);

			Assert.True(result.Error);
			Assert.True(result.HasErrors(false, typeof(PasswordPolicyTooOldException)));
		}

		[Fact]
		public void PlainPolicyHasNoConstraintsAndAcceptsAnyPassword()
		{
			CPasswordPolicy policy = new CPasswordPolicy();

			Assert.Empty(policy.PolicyConstraints);
			Assert.True(policy.Validate(Fresh("x"), null).Success);
		}

		[Fact]
		public void CopyKeepsTheConstraintsAndLevelAndOwnsTheCopies()
		{
			ElevatedPasswordPolicy source = new ElevatedPasswordPolicy();
			// Each constraint of the copy has the copy as its Parent, not the source.
			CPasswordPolicy copy = new CPasswordPolicy(source);

			Assert.Equal(PasswordSecurityLevel.Elevated, copy.SecurityLevel);
			Assert.Equal(source.PolicyConstraints.Count, copy.PolicyConstraints.Count);
			Assert.All(copy.PolicyConstraints, c => Assert.Same(copy, c.Parent));
			// The copied constraints still refuse a too-short password.
			Assert.True(copy.Validate(Fresh("Ab1"), null).Error);
		}

		[Fact]
		public void GeneratedPasswordMeetsThePolicyThatMadeIt()
		{
			ElevatedPasswordPolicy policy = new ElevatedPasswordPolicy();
			string password = policy.GenerateRandomPassword();

			// The password is passed as the assertion message, so a failing one is shown.
			Assert.True(password.Length >= 8);
			Assert.True(policy.Validate(Fresh(password), null).Success, password);
		}
	}
}
