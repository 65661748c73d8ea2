/*
 * Marks that a company split is in progress in the current session and carries the credentials and
 * target names the split needs. The constructor claims a fixed session slot under a lock on the
 * type. It throws if a live scope already holds the slot. Instance returns that scope to other
 * code in the session, and Dispose empties the slot. The two version thresholds are read once from
 * app settings, with built-in defaults when a key is missing or unparsable. Each password is held
 * in a SecureString that its setter rebuilds and makes read-only.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Security;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Defs
{
	public class DividingCompanyScope : IDisposable
	{
		private static readonly string sessionKey = "{C96E0ECE-3DBD-4AD1-A294-4E9E16AA2A3E}";

		bool disposed;
		static DividingCompanyScope()
		{
			try
			{
				Version ver;
				// The field is assigned only when TryParse succeeds, so a bad value leaves it null
				// for the finally block to replace with the default.
				if (ConfigurationManager.AppSettings.AllKeys.Contains("VersionEligible2Divide") &&
					Version.TryParse(ConfigurationManager.AppSettings["VersionEligible2Divide"], out ver))
					VersionEligible2Divide = ver;
				if (ConfigurationManager.AppSettings.AllKeys.Contains("Version2JoinAfterDivide") &&
					Version.TryParse(ConfigurationManager.AppSettings["Version2JoinAfterDivide"], out ver))
					Version2JoinAfterDivide = ver;
			}
			finally
			{
				// Because this runs in finally, the defaults are applied even when reading the
				// configuration throws.
				if (VersionEligible2Divide == null)
					VersionEligible2Divide = new Version(19, 20, 1, 0);

				if (Version2JoinAfterDivide == null)
					Version2JoinAfterDivide = new Version(20, 0, 1, 0);
			}
		}

		public static readonly Version VersionEligible2Divide;
		public static readonly Version Version2JoinAfterDivide;

		SecureString appUserPwd = new SecureString();
		SecureString sqlUserPwd = new SecureString();

		public DividingCompanyScope()
		{
			lock (typeof(DividingCompanyScope))
			{
				if (FCommonServer.CurrentSession.ContainsKey(sessionKey) && FCommonServer.CurrentSession[sessionKey] != null)
				{
					throw new EVRIVIKCriticalException("Trwa rozdzielanie firmy");
				}
				else
				{
					FCommonServer.CurrentSession[sessionKey] = this;
				}
			}
		}

		public static DividingCompanyScope Instance
		{
			get
			{
				if (FCommonServer.CurrentSession.ContainsKey(sessionKey) && FCommonServer.CurrentSession[sessionKey] != null)
				{
					return FCommonServer.CurrentSession[sessionKey] as DividingCompanyScope;
				}
				else
				{
					return null;
				}
			}
		}
		#region Credentions
		public bool AppUserIntegrated { get; set; }

		public string AppUserLogin { get; set; }

		public string AppUserPwd
		{
			get
			{
				return _Secure2String(appUserPwd);
			}
			set
			{
				// A null value leaves an empty, writable SecureString, which the getter turns into
				// an empty string.
				appUserPwd.Dispose();
				appUserPwd = new SecureString();
				if (value == null)
					return;
				foreach (char c in value)
				{
					appUserPwd.AppendChar(c);
				}
				appUserPwd.MakeReadOnly();
			}
		}

		public bool SQLUserIntegrated { get; set; }

		public string SQLUserLogin { get; set; }

		public string SQLUserPwd
		{
			get
			{
				return _Secure2String(sqlUserPwd);
			}
			set
			{
				sqlUserPwd.Dispose();
				sqlUserPwd = new SecureString();
				if (value == null)
					return;
				foreach (char c in value)
				{
					sqlUserPwd.AppendChar(c);
				}
				sqlUserPwd.MakeReadOnly();
			}
		}

		public string FirmName { get; set; }

		public string DbName { get; set; }

		public string ServerName { get; set; }

		#endregion Credentions

		string _Secure2String(SecureString secString)
		{
			IntPtr ptrUnSecuredPassword = IntPtr.Zero;
			try
			{
				// The plain copy sits in unmanaged memory only until the finally block zeroes and
				// frees it; the managed string returned to the caller remains.
				ptrUnSecuredPassword = Marshal.SecureStringToGlobalAllocUnicode(secString);
				return Marshal.PtrToStringUni(ptrUnSecuredPassword);
			}
			finally
			{
				Marshal.ZeroFreeGlobalAllocUnicode(ptrUnSecuredPassword);
			}
		}

		public void Dispose()
		{
			if (!disposed)
			{
				try
				{
					sqlUserPwd.Dispose();
					lock (typeof(DividingCompanyScope))
					{
						FCommonServer.CurrentSession[sessionKey] = null;
					}
				}
				finally
				{
					disposed = true;
				}
			}
		}
	}
}
