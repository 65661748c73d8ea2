/*
 * Wraps the layout-settings repository so that callers read, save, remove and check per-user
 * layout settings without handling errors themselves. Overloads that take no user id get it from
 * the login service's current user; the others pass the given id straight through. Every
 * repository call runs inside a try block: a failure is logged at high priority, and the method
 * then returns null, false or nothing. A caller therefore cannot tell a failed read from a setting
 * that does not exist.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Users.Interfaces.Services;
using Microsoft.Practices.Prism.Logging;
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
    public class CommonLayoutSettingsService : ICommonLayoutSettingsService
    {
        private readonly ICommonLayoutSettingsRepository layoutSettingsRepository;
        private readonly ILoginService loginService;
        private readonly ILoggerFacade logger;
        private int? userId;

        public CommonLayoutSettingsService(ICommonLayoutSettingsRepository layoutSettingsRepository, ILoginService loginService,
             ILoggerFacade logger)
        {
            this.layoutSettingsRepository = layoutSettingsRepository;
            this.loginService = loginService;
            this.logger = logger;
        }

        /// <summary>
        /// Saves the setting for whoever is signed in; with nobody signed in it passes a null user
        /// id instead of throwing.
        /// </summary>
        public void SaveLayoutSetting(CommonUserSetting layoutSettting)
        {
            this.SaveLayoutSetting(layoutSettting, loginService.CurrentUser != null ? loginService.CurrentUser.Id : null);
        }

        /// <summary>
        /// Any exception from the repository is logged and dropped, so the caller is never told
        /// that the save failed.
        /// </summary>
        public void SaveLayoutSetting(CommonUserSetting layoutSetting, int? UserId)
        {
            try
            {
                this.layoutSettingsRepository.SaveLayoutSetting(UserId, layoutSetting);
            }
            catch (Exception ex)
            {
                this.logger.Log(string.Format("Nieudana próba zapisu ustawień: {0}", ex), Category.Exception, Priority.High);
            }
        }

        public void RemoveLayoutSetting(CommonUserSetting layoutSetting)
        {
            try
            {
                // A null CurrentUser throws inside the try, so removing a setting while signed out
                // is logged like a repository failure.
                this.layoutSettingsRepository.RemoveLayoutSetting(loginService.CurrentUser.Id, layoutSetting);
            }
            catch (Exception ex)
            {
                this.logger.Log(string.Format("Nieudana próba usunięcia ustawień: {0}", ex), Category.Exception,
                    Priority.High);
            }
        }

        /// <summary>
        /// Checks for a signed-in user before reading, so the signed-out case returns null without
        /// writing a log entry.
        /// </summary>
        public CommonUserSetting ReadLayoutSetting(string app, string settingKey, string layoutName)
        {
            if (loginService.CurrentUser == null)
            {
                return null;
            }
            return this.ReadLayoutSetting(app, settingKey, layoutName,loginService.CurrentUser.Id);
        }

        public CommonUserSetting ReadLayoutSetting(string app, string settingKey, string layoutName,int? UserId)
        {
            try
            {
                return this.layoutSettingsRepository.ReadLayoutSetting(UserId, app, settingKey, layoutName);
            }
            catch (Exception ex)
            {
                this.logger.Log(string.Format("Nieudana próba odczytu ustawień: {0}", ex), Category.Exception,
                    Priority.High);
                return null;
            }
        }

        /// <summary>
        /// Overload that selects by the last-used flag rather than by layout name; its log entry
        /// holds only the exception message, not the full exception text.
        /// </summary>
        public CommonUserSetting ReadLayoutSetting(string app, string settingKey, bool lastUsed, int? UserId)
        {
            try
            {
                return this.layoutSettingsRepository.ReadLayoutSetting(UserId, app, settingKey, lastUsed);
            }
            catch (Exception ex)
            {
                this.logger.Log(string.Format("Nieudana próba odczytu ustawień: {0}", ex.Message), Category.Exception,
                    Priority.High);
                return null;
            }
        }

        public CommonUserSetting ReadLayoutSetting(string app, string settingKey, bool lastUsed)
        {
            try
            {
                return this.layoutSettingsRepository.ReadLayoutSetting(loginService.CurrentUser.Id, app, settingKey, lastUsed);
            }
            catch (Exception ex)
            {
                this.logger.Log(string.Format("Nieudana próba odczytu ustawień: {0}", ex.Message), Category.Exception,
                    Priority.High);
                return null;
            }
        }

        public IEnumerable<CommonUserSetting> ReadLayoutSettings(string app, string settingKey)
        {
            try
            {
                // The user id comes from CurrentUser, so a signed-out call ends up in the catch
                // and returns null rather than an empty sequence.
                return this.layoutSettingsRepository.ReadLayoutSettings(loginService.CurrentUser.Id, app, settingKey);
            }
            catch (Exception ex)
            {
                this.logger.Log(string.Format("Nieudana próba odczytu ustawień: {0}", ex), Category.Exception,
                    Priority.High);
                return null;
            }
        }

        /// <summary>
        /// Predefined layouts are those the repository stores under a null user id, so the current
        /// user is never consulted here.
        /// </summary>
        public IEnumerable<CommonUserSetting> ReadPredefineLayoutSettings(string app, string settingKey)
        {
            try
            {
                return this.layoutSettingsRepository.ReadLayoutSettings(null, app, settingKey);
            }
            catch (Exception ex)
            {
                this.logger.Log(string.Format("Nieudana próba odczytu ustawień: {0}", ex.Message),
                    Category.Exception, Priority.High);
                return null;
            }
        }

        /// <summary>
        /// A failed check, including one with nobody signed in, reports false, which is the same
        /// answer as "not found".
        /// </summary>
        public bool CheckLayoutSettingExist(string app, string settingKey, string layoutName)
        {
            try
            {
                return this.layoutSettingsRepository.CheckLayoutSettingExist(loginService.CurrentUser.Id, app, settingKey,
                    layoutName);
            }
            catch (Exception ex)
            {
                this.logger.Log(string.Format("Nieudana próba odczytu ustawień: {0}", ex.Message), Category.Exception,
                    Priority.High);
                return false;
            }
        }
    }
}
