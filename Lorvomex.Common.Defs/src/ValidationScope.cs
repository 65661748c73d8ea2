using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Zakres ustawień procedury walidacji danych dla bieżącej sesji użytkownika.
	/// Przeznaczony do instrukcji using() {}.
	/// </summary>
	public sealed class ValidationScope : IDisposable
	{
		private const string DETAILS_KEY = "{9A295C5F-6B78-4ce1-8A70-84848BDAF7D6}";
		private const string SKIP_PESEL_VALIDATION = "{C056B62B-2357-44da-AADD-D755FFE0DFD3}";
		private const string SKIP_NIP_VALIDATION = "{410D144C-ADB5-4392-9674-330B69F6F88A}";
		private const string SKIP_EMAIL_VALIDATION = "{711B8C00-44FF-4bd2-BD37-91402E9F7590}";

		bool bSkipPeselValidation;
		bool bSkipNipValidation;
		bool bSkipEMailValidation;

		private static CSessionData SessionData
		{
			get
			{
				// All scopes in one session share a single list stored under the class name; it is
				// created on first use.
				string key = typeof(ValidationScope).Name;

				CSessionData scli = FCommonServer.CurrentSession.GetData<CSessionData>(key);

				if (scli == null)
				{
					scli = new CSessionData();
					FCommonServer.CurrentSession[key] = scli;
				}				
				return scli;
			}
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public ValidationScope(bool skipPeselValidation, bool skipNipValidation, bool skipEMailValidation)
		{
			// A flag is remembered only if this scope added it. If an outer scope already set it,
			// this scope leaves it in place on Dispose.
			if (skipPeselValidation && !Details.Contains(SKIP_PESEL_VALIDATION))
			{
				Details.Add(SKIP_PESEL_VALIDATION);
				bSkipPeselValidation = skipPeselValidation;
			}

			if (skipNipValidation && !Details.Contains(SKIP_NIP_VALIDATION))
			{
				Details.Add(SKIP_NIP_VALIDATION);
				bSkipNipValidation = skipNipValidation;
			}

			if (skipEMailValidation && !Details.Contains(SKIP_EMAIL_VALIDATION))
			{
				Details.Add(SKIP_EMAIL_VALIDATION);
				bSkipEMailValidation = skipEMailValidation;
			}
		}

		/// <summary>
		/// Czy procedura ma ignorować walidację numeru PESEL?
		/// </summary>
		public static bool SkipPeselValidation
		{
			// Reflects the current session's list, whichever scope added the entry.
			get
			{
				return (Details.Contains(SKIP_PESEL_VALIDATION));
			}
		}
		/// <summary>
		/// Czy procedura ma ignorować walidację numeru NIP?
		/// </summary>
		public static bool SkipNipValidation
		{
			get
			{
				return (Details.Contains(SKIP_NIP_VALIDATION));
			}
		}
		/// <summary>
		/// Czy procedura ma ignorować walidację adresu e-mail?
		/// </summary>
		public static bool SkipEMailValidation
		{
			get
			{
				return (Details.Contains(SKIP_EMAIL_VALIDATION));
			}
		}
		/// <summary>
		/// Zestawienie opcji procedury. Wykorzystane wartości: SKIP_PESEL_VALIDATION,
		/// SKIP_NIP_VALIDATION, SKIP_EMAIL_VALIDATION.
		/// </summary>
		private static List<string> Details
		{
			get
			{
				// With no open session there is no list and an empty, unstored list is returned.
				if (!FCommonServer.CurrentSessionOpened)
					return new List<string>();
				return SessionData.Details; 
			}
			set
			{
				SessionData.Details = value; 
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Usuwanie ustawień dla bieżącej sesji użytkownika.
		/// </summary>
		public void Dispose()
		{
			// Removes only the entries this instance added, so disposing a nested scope keeps the
			// outer scope's settings.
			if (bSkipPeselValidation && Details.Contains(SKIP_PESEL_VALIDATION))
			{
				Details.Remove(SKIP_PESEL_VALIDATION);
			}

			if (bSkipNipValidation && Details.Contains(SKIP_NIP_VALIDATION))
			{
				Details.Remove(SKIP_NIP_VALIDATION);
			}

			if (bSkipEMailValidation && Details.Contains(SKIP_EMAIL_VALIDATION))
			{
				Details.Remove(SKIP_EMAIL_VALIDATION);
			}
		}
		#endregion

		#region private class: CSessionData

		private class CSessionData
		{
			public List<string> Details = new List<string>();
		}

		#endregion CSessionData
	}
}
