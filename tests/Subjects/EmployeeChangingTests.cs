/*
 * Attaches a handler that cancels any change to the static EmployeeChanging event. It then checks
 * that CanChangeEmployee fails with an EmployeeChangeCancelledException.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Employees;
using Xunit;

namespace Backend.Tests.Subjects
{
	[Collection("sessions")]
	public class EmployeeChangingTests
	{
		private static void Veto(object sender, CancelEmployeeChangingEventArgs e)
		{
			e.CancelChange("Pracownik ma otwartą listę płac.");
		}

		[Fact]
		public void AModuleThatVetoesTheChangeStopsIt()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("employee-changing-test", false, out tag).Success);
			// The event is static, so finally detaches the handler along with closing the session;
			// left attached, it would veto changes in later tests.
			FEmployees.EmployeeChanging += Veto;
			try
			{
				CResult result = (CResult)FEmployees.CanChangeEmployee(new CancelEmployeeChangingEventArgs(CIdentifier.Empty, DataChangeType.Add));

				Assert.False(result.Success);
				Assert.True(result.HasErrors(true, typeof(EmployeeChangeCancelledException)));
			}
			finally
			{
				FEmployees.EmployeeChanging -= Veto;
				FCommonServer.CloseSession("employee-changing-test", tag);
			}
		}
	}
}
