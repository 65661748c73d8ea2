/*
 * Declares the result codes, configuration stages and callback shapes used by the diagnostic
 * tests, plus a COM-visible dual interface for running those tests against a server and database
 * with a host and port. Test results and exit codes are plain integers, so COM and process callers
 * can read them without these types.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.SqlClient;


namespace Lorvomex.Common.DTCDiagnoser {
	[ComVisible(true)]
	public enum DTCTestResults {
		/// <summary>
		/// OK is zero and every failure code is negative, so a caller can tell success from failure
		/// by the sign alone.
		/// </summary>
		OK = 0,
		GenericError = -1,
		CmdLineProcessingError = -2,
		InternalError = -3,
		TextResultsWriteError = -4,
		DBGeneralConnectionError = -5,
		ServerNorFoundOrAccessDenied = -6,
		ServerEstablishingConnectionError = -7,
		DBOpeningError = -8,
		DBLoginFailed = -9
	}

	/// <summary>
	/// Unlike DTCTestResults, these codes are zero or positive, so they can serve as a non-negative
	/// exit code.
	/// </summary>
	public enum DTCDefaultConfigExitCode {
		DefaultConfigSucceed = 0,
		DefaultConfigNotSet = 1,
		GenericError = 2
	}

	public enum DTCVersionExceptionComponentType : int {
		OS = 0,
		SQL = 1,
		DTC = 2
	}

	public delegate DTCTestResults SimpleTestDelegate();

	[ComVisible(true)]
	[Guid("266121F3-1231-4603-9BBC-54C61A5B0CEB")]
	// zgodnie z http://msdn.microsoft.com/en-us/library/ms182123.aspx 
	// dla interfejsow COM visible zaleca sie uzywac IDispatch
	// Description: SYSLIB1093 – ComVisible interfaces should specify ComInterfaceType
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDTCDiagnoser {
		/// <summary>
		/// Uses no explicit credentials, unlike TestNonIntegrated, which adds a user name and
		/// password.
		/// </summary>
		DTCTestResults TestIntegrated(string server, string database, string scsHost, int scsPort);

		DTCTestResults TestNonIntegrated(string server, string database, string userName, string userPassword, string scsHost, int scsPort);

		string GetLastTestResult();

		Exception GetLastException();
	}

	/// <summary>
	/// Values rise from 0 to 3 in the order the stages are named, so stages can be compared
	/// numerically.
	/// </summary>
	public enum DefaultConfigStage {
		BeforeDefaultConfig = 0,
		BeforeDTCAndFirewallConfig = 1,
		BeforeDTCConfig = 2,
		AfterFinishedConfig = 3
	}

	public delegate void DefaultConfigExceptionDelegate(Exception ex, string info);

	public delegate bool DefaultConfigStageDelegate(DefaultConfigStage configStage);
}
