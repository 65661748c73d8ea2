/*
 * Opens a session per test under a unique name, then checks the licence layer without its device:
 * the component refuses every command and reports a no-device error. TryLicence fails a
 * well-formed licence with LicenceException and leaves it not activated. A malformed number fails
 * with LicenceNumberException.
 */
using System;
using Interop.SymDM;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Licencing;
using Xunit;

namespace Backend.Tests.Users
{
	/// <summary>
	/// The device-backed licence check of Lorvomex.Common.Licencing (FSecure over the licence
	/// component, here its stand-in): without the device no licence passes.
	/// </summary>
	[Collection("sessions")]
	public class LicenceCheckTests : IDisposable
	{
		/// <summary>
		/// A Guid in the name keeps each test's session apart from others in the collection.
		/// </summary>
		private readonly string sessionId = "licence-" + Guid.NewGuid();
		private readonly string ownerTag;

		public LicenceCheckTests()
		{
			Assert.True(FCommonServer.OpenSession(sessionId, false, out ownerTag).Success);
		}

		public void Dispose()
		{
			FCommonServer.CloseSession(sessionId, ownerTag);
		}

		[Fact]
		public void TheLicenceComponentRefusesEveryCommand()
		{
			SDMObj4Class component = new SDMObj4Class();
			// Cmd4 takes eight arguments by ref; the same variables are reused across commands,
			// and GetLastError writes its code into pr1 and its message into pr2.
			object pr1 = string.Empty, pr2 = string.Empty, pr3 = string.Empty, pr4 = string.Empty,
				pr5 = string.Empty, pr6 = string.Empty, pr7 = string.Empty, pr8 = string.Empty;

			foreach (string command in new[] { "Create", "LoadSec", "Activate", "IsActivated", "IsFull", "CheckFirmName" })
				Assert.False((bool)component.Cmd4(command, ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));

			// Only GetLastError itself succeeds, returning the error the refused commands left.
			Assert.True((bool)component.Cmd4("GetLastError", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));
			Assert.Equal(SDMObj4Class.NoDeviceErrorCode, pr1);
			Assert.Equal(SDMObj4Class.NoDeviceMessage, pr2);
		}

		[Fact]
		public void AWellFormedLicenceIsNotAcceptedWithoutTheDevice()
		{
			// The licence is built with a well-formed number and key and the flag false.
			CLicence licence = new CLicence("ABC123-12345", "AB1CD-EF2GH-IJ3KL-MN4OP", false);

			IResult result = FLicencing.TryLicence(licence, "Firma testowa", "5260001246", true, null);

			Assert.True(result.Error);
			Assert.True(result.HasErrors(false, typeof(LicenceException)));
			Assert.False(licence.Activated);
		}

		[Fact]
		public void AMalformedLicenceNumberIsRefusedBeforeTheDeviceIsAsked()
		{
			// The number alone differs from the test above, and the error type changes from
			// LicenceException to LicenceNumberException.
			CLicence licence = new CLicence("not-a-licence", "AB1CD-EF2GH-IJ3KL-MN4OP", false);

			IResult result = FLicencing.TryLicence(licence, "Firma testowa", "5260001246", true, null);

			Assert.True(result.Error);
			Assert.True(result.HasErrors(false, typeof(LicenceNumberException)));
		}
	}
}
