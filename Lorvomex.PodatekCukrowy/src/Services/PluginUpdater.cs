/*
 * Compares the plugin's version with the one stored in the database. When the plugin is newer and
 * the user agrees, it runs the database upgrade and reports the outcome. Any exception, including
 * one that GetDBVerison rethrows, is shown through messageHelper and does not escape.
 */
using PrilaDex.App.Interfaces;
using Lorvomex.PodatekCukrowy.Helpers;
using Lorvomex.PodatekCukrowy.Interfaces.Helpers;
using Lorvomex.PodatekCukrowy.Interfaces.Services;
using System;

namespace Lorvomex.PodatekCukrowy.Services
{
    public class PluginUpdater : IPluginUpdater
    {
        private readonly IMessageHelper messageHelper;
        private readonly IShellNavigator shellNavigator;
        private readonly IDBInstaller dbInstaller;
        private readonly ISqlHelper sqlHelper;

        public PluginUpdater(IDBInstaller DBInstaller, ISqlHelper SqlHelper, IMessageHelper messagesHelper, IShellNavigator shellNavigator)
        {
            this.messageHelper = messagesHelper;
            this.shellNavigator = shellNavigator;
            this.dbInstaller = DBInstaller;
            this.sqlHelper = SqlHelper;
        }

        public void UpdatePlugin(enumDBVersion pluginVersion)
        {
            try
            {
                enumDBVersion dbVersion = dbInstaller.GetDBVerison(sqlHelper.SqlConnection);
                // The comparison uses the enums' underlying values, and an equal or newer database
                // skips everything without a prompt. Example: a database at V003 and a plugin at
                // V005 produce a prompt from V003 to V005.
                if (pluginVersion > dbVersion)
                {
                    // Only OK and Yes start the upgrade; any other answer leaves the switch with
                    // nothing done.
                    switch (shellNavigator.AskUser(string.Format("Czy wykonać aktualizacje instalatora Smart BI z wersji {0} do wersji {1}?", dbVersion.ToString(), pluginVersion.ToString())))
                    {
                        case System.Windows.MessageBoxResult.OK:
                        case System.Windows.MessageBoxResult.Yes:
                            {
                                // UpgradeDB receives the database version, not pluginVersion, and
                                // climbs through every step it has from there; the messages below
                                // still name pluginVersion.
                                if (dbInstaller.UpgradeDB(sqlHelper.SqlConnection, dbVersion))
                                {
                                    shellNavigator.ShowInfo(string.Format("Pomyślnie zakończono aktualizacje instalatora Smart BI do wersji {0}", pluginVersion.ToString()));
                                }
                                else
                                {
                                    shellNavigator.ShowError(string.Format("Nie udało się dokonać aktualizacji instalatora Smart BI do wersji {0}", pluginVersion.ToString()));
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                messageHelper.ShowMessage(ex);
            }
        }
    }
}
