/*
 * Opens modal dialogs through the shell navigator, each hosting a DatabaseIndexesManagementControl
 * that wraps one index or statistics maintenance call on FDatabase. All four public methods pass
 * the same caution text, their own progress text and a callback. The callback runs the FDatabase
 * operation and turns its result into a string: empty on success, or the result's short
 * description when it reports errors. The showMessage service is handed to each control unchanged,
 * and the instance holds no state beyond the two injected services.
 */
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.ViewLayer.Controls.BackupConfirmRequest;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Interfaces;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using System;

namespace PrilaDex.Administration.SQL.Module.Providers
{
    public class DatabaseIndexesManagement : IDatabaseIndexesManagement
    {
        /// <summary>
        /// Not used directly by this class; it is only forwarded into each control created below.
        /// </summary>
        private IShowMessage showMessage;
		private IShellNavigator shellNavigator;

		public DatabaseIndexesManagement(IShellNavigator shellNavigator, IShowMessage showMessage)
        {       
            this.shellNavigator = shellNavigator;
            this.showMessage = showMessage;
        }

        public void GenerateDefaultDbIndexes()
        {
            // The callback returns a string instead of the result object. An empty string means
            // the operation produced no errors, and any other value is the short error text taken
            // from the result.
            shellNavigator.ShowDialog(new DatabaseIndexesManagementControl(showMessage,
                $"Uwaga! Operacja może być długotrwała.{System.Environment.NewLine}{System.Environment.NewLine}Zalecane jest utworzenie kopii zapasowej bazy danych.",
                $"Trwa generowanie domyślnych indeksów.{System.Environment.NewLine}Proszę czekać...",
                () => 
                { 
                    var result = FDatabase.PrepareDefaultDBIndexesSettingsData();
                    if (result.HasErrors())
                        return result.ToStringShort();

                    return string.Empty;
                }),
                "Generowanie domyślnych wartości indeksów bazy danych", 
                WindowLayoutType.Default);
        }

        public void RebuildIndexes()
        {
            shellNavigator.ShowDialog(new DatabaseIndexesManagementControl(showMessage,
                $"Uwaga! Operacja może być długotrwała.{System.Environment.NewLine}{System.Environment.NewLine}Zalecane jest utworzenie kopii zapasowej bazy danych.",
                $"Trwa przebudowywanie indeksów.{System.Environment.NewLine}Proszę czekać...",
                () =>
                {
                    // Passes false, while ForceRebuildIndexes passes true to the same call. The
                    // dialog titles tell the two apart, and the forced variant names the
                    // overwriting of all values.
                    var result = FDatabase.RebuildDBIndexesData(false);
                    if (result.HasErrors())
                        return result.ToStringShort();

                    return string.Empty;
                }),
                "Przebudowanie indeksów domyślnymi wartościami",
                WindowLayoutType.Default);
        }

        public void ForceRebuildIndexes()
        {
            shellNavigator.ShowDialog(new DatabaseIndexesManagementControl(showMessage,
                $"Uwaga! Operacja może być długotrwała.{System.Environment.NewLine}{System.Environment.NewLine}Zalecane jest utworzenie kopii zapasowej bazy danych.",
                $"Trwa przebudowywanie indeksów.{System.Environment.NewLine}Proszę czekać...",
                () =>
                {
                    // True selects the overwriting rebuild; otherwise this dialog matches
                    // RebuildIndexes apart from its title.
                    var result = FDatabase.RebuildDBIndexesData(true);
                    if (result.HasErrors())
                        return result.ToStringShort();

                    return string.Empty;
                }),
                "Przebudowanie indeksów domyślnymi wartościami z nadpisaniem wszystkich wartości",
                WindowLayoutType.Default);
        }

        public void UpdateStatistics()
        {
            shellNavigator.ShowDialog(new DatabaseIndexesManagementControl(showMessage,
                $"Uwaga! Operacja może być długotrwała.{System.Environment.NewLine}{System.Environment.NewLine}Zalecane jest utworzenie kopii zapasowej bazy danych.",
                $"Trwa aktualizacja statystyk.{System.Environment.NewLine}Proszę czekać...",
                () =>
                {
                    // Only the flag value false is passed here, and the title names tables with
                    // recently rebuilt indexes as the target.
                    var result = FDatabase.UpdateStatisticsForRebuiltIndexesTable(false);
                    if (result.HasErrors())
                        return result.ToStringShort();

                    return string.Empty;
                }),
                "Aktualizacja statystyk w tabelach bazy danych z ostatnio przebudowanymi indeksami",
                WindowLayoutType.Default);
        }
    }
}
