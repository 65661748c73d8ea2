/*
 * Supplies Polish texts for the Microsoft Report Viewer control's toolbar, menus, parameter
 * prompts, search and error messages by implementing IReportViewerMessages and
 * IReportViewerMessages2. Almost every member returns a fixed string. The members that take an
 * argument either insert it into a message with string.Format or map a rendering format name to a
 * display name. No state is kept.
 */
using System;
using Microsoft.Reporting.WinForms;

namespace Lorvomex.Common.UI.Controls
{
	internal class CustomMessages : IReportViewerMessages, IReportViewerMessages2
	{
		#region IReportViewerMessages Members

		public string BackButtonToolTip
		{
			get { return "Poprzednia strona"; }
		}

		public string BackMenuItemText
		{
			get { return "Poprzednia"; }
		}

		public string ChangeCredentialsText
		{
			get { return "Zmień uwierzytelnienie"; }
		}

		public string CurrentPageTextBoxToolTip
		{
			get { return "Bieżąca strona"; }
		}

		public string DocumentMapButtonToolTip
		{
			get { return "Mapa dokumentu"; }
		}

		public string DocumentMapMenuItemText
		{
			get { return "Mapa dokumentu"; }
		}

		/// <summary>
		/// Tooltip for saving the report to a file; ExportMenuItemText labels the same action in
		/// the menu, and ExportErrorTitle captions a failure of it.
		/// </summary>
		public string ExportButtonToolTip
		{
			get { return "Zapisz bieżący raportu do pliku"; }
		}

		public string ExportMenuItemText
		{
			get { return "Zapisz jako"; }
		}

		/// <summary>
		/// Text shown for a false Boolean value; TrueValueText gives the matching text for true.
		/// </summary>
		public string FalseValueText
		{
			get { return "nie"; }
		}

		public string FindButtonText
		{
			get { return "Szukaj"; }
		}

		public string FindButtonToolTip
		{
			get { return "Wyszukaj w raporcie"; }
		}

		public string FindNextButtonText
		{
			get { return "Kontynuuj szukanie"; }
		}

		public string FindNextButtonToolTip
		{
			get { return "Wyszukiwanie kolejnego elementu pasującego do wzorca"; }
		}

		public string FirstPageButtonToolTip
		{
			get { return "Przejdź do pierwszej strony"; }
		}

		public string LastPageButtonToolTip
		{
			get { return "Przejdź do ostatniej strony"; }
		}

		public string NextPageButtonToolTip
		{
			get { return "Przejdź do następnej strony"; }
		}

		public string NoMoreMatches
		{
			get { return "Nie odnaleziono elementów pasujących do szukanego wzorca"; }
		}

		/// <summary>
		/// Label of the check box that marks a parameter as having no value; NullValueText is the
		/// text shown for a null value itself.
		/// </summary>
		public string NullCheckBoxText
		{
			get { return "<brak wartości>"; }
		}

		public string NullCheckBoxToolTip
		{
			get { return "Wartość dla tego elementu nie istnieje"; }
		}

		public string NullValueText
		{
			get { return "<null>"; }
		}

		/// <summary>
		/// Word placed between the current and total page numbers in the page navigation.
		/// </summary>
		public string PageOf
		{
			get { return "z"; }
		}

		public string PageSetupButtonToolTip
		{
			get { return "Zmień ustawienia strony"; }
		}

		public string PageSetupMenuItemText
		{
			get { return "Ustawienia strony"; }
		}

		public string ParameterAreaButtonToolTip
		{
			get { return "ParameterAreaButtonToolTip"; }
		}

		public string PasswordPrompt
		{
			get { return "PasswordPrompt"; }
		}

		public string PreviousPageButtonToolTip
		{
			get { return "Przejdź do poprzedniej strony"; }
		}

		public string PrintButtonToolTip
		{
			get { return "Drukuj bieżący raport"; }
		}

		public string PrintLayoutButtonToolTip
		{
			get { return "Wyświetl podgląd wydruku"; }
		}

		public string PrintLayoutMenuItemText
		{
			get { return "Podgląd wydruku"; }
		}

		public string PrintMenuItemText
		{
			get { return "Drukuj"; }
		}

		/// <summary>
		/// Text shown while the report is being generated.
		/// </summary>
		public string ProgressText
		{
			get { return "Raport jest generowany. Proszę czekać..."; }
		}

		public string RefreshButtonToolTip
		{
			get { return "Odśwież raport"; }
		}

		public string RefreshMenuItemText
		{
			get { return "Odśwież"; }
		}

		public string SearchTextBoxToolTip
		{
			get { return "Wpisz tekst do wyszukania"; }
		}

		public string SelectAValue
		{
			get { return "Wybierz wartość"; }
		}

		public string SelectAll
		{
			get { return "Zaznacz wszystko"; }
		}

		public string StopButtonToolTip
		{
			get { return "Zatrzymaj generowanie raportu"; }
		}

		public string StopMenuItemText
		{
			get { return "Zatrzymaj"; }
		}

		public string TextNotFound
		{
			get { return "Tekst nie został odnaleziony"; }
		}

		public string TotalPagesToolTip
		{
			get { return "Stron"; }
		}

		public string TrueValueText
		{
			get { return "tak"; }
		}

		public string UserNamePrompt
		{
			get { return "UserNamePrompt"; }
		}

		public string ViewReportButtonText
		{
			get { return "Pokaż raport"; }
		}

		public string ViewReportButtonToolTip
		{
			get { return "Wyświetl aktualnie wygenerowany raport"; }
		}

		public string ZoomControlToolTip
		{
			get { return "Powiększenie"; }
		}

		public string ZoomMenuItemText
		{
			get { return "Powiększenie"; }
		}

		public string ZoomToPageWidth
		{
			get { return "Do szerokości"; }
		}

		public string ZoomToWholePage
		{
			get { return "Cała strona"; }
		}

		#endregion IReportViewerMessages Members

		#region IReportViewerMessages2 Members

		/// <summary>
		/// Label for the all-files entry of a file type filter.
		/// </summary>
		public string AllFilesFilter
		{
			get { return "Wszystkie pliki"; }
		}
		/// <summary>
		/// The data source prompt is quoted into the message, so a prompt Baza gives a text ending
		/// in dla źródła danych 'Baza' nie są dostępne.
		/// </summary>
		public string CredentialMissingUserNameError(string dataSourcePrompt)
		{
			return string.Format("Dane uwierzytelniające dla źródła danych '{0}' nie są dostępne", dataSourcePrompt);
		}

		public string DateToolTip
		{
			get { return "Wpisz datoczas"; }
		}

		public string ExportErrorTitle
		{
			get { return "Wystąpił błąd podczas zapisywania raportu"; }
		}

		public string FloatToolTip
		{
			get { return "Wpisz liczbę zmiennoprzecinkową"; }
		}

		/// <summary>
		/// Lowercases the format under the current culture before matching, so PDF and Pdf both map
		/// to Plik PDF, and EXCEL maps to the Excel sheet name. Any other format, such as WORD, is
		/// returned exactly as passed, keeping its original case.
		/// </summary>
		public string GetLocalizedNameForRenderingExtension(string format)
		{
			switch (format.ToLower())
			{
				case "pdf":
					return "Plik PDF";
				case "excel":
					return "Arkusz programu Microsoft Excel";
				default:
					return format;
			}
		}

		public string HyperlinkErrorTitle
		{
			get { return "Błąd uruchamiania odsyłacza (hyperlink)"; }
		}

		public string IntToolTip
		{
			get { return "Wpisz liczbę całkowitą"; }
		}

		public string MessageBoxTitle
		{
			get { return "Raport"; }
		}

		/// <summary>
		/// Used when a multi-value parameter has no item selected; the prompt is quoted into the
		/// text.
		/// </summary>
		public string ParameterMissingSelectionError(string parameterPrompt)
		{
			return string.Format("Nie został wybrany element dla parametru '{0}' który zawiera wiele wartości", parameterPrompt);
		}

		/// <summary>
		/// Same pattern for a required parameter left without a value: a prompt Rok gives Parametr
		/// 'Rok' wymagany przez raport nie został wyspecyfikowany.
		/// </summary>
		public string ParameterMissingValueError(string parameterPrompt)
		{
			return string.Format("Parametr '{0}' wymagany przez raport nie został wyspecyfikowany", parameterPrompt);
		}

		/// <summary>
		/// Shown when generation stops at the user's request; StopButtonToolTip and
		/// StopMenuItemText name the control that triggers it.
		/// </summary>
		public string ProcessingStopped
		{
			get { return "Generowanie raportu zostało przerwane przez użytkownika"; }
		}

		public string PromptAreaErrorTitle
		{
			get { return "Błąd"; }
		}

		public string StringToolTip
		{
			get { return "Wpisz ciąg znaków"; }
		}

		#endregion IReportViewerMessages2 Members
	}
}
