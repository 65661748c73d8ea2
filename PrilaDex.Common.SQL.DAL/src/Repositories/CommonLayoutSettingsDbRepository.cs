/*
 * Persists per-user CommonUserSetting rows through CommonSettingsDbContext, addressing each row by
 * user id, App, SettingKey and SettingName. Every method opens and disposes its own context, so
 * calls share no state and returned entities outlive the context that loaded them. Saving is an
 * upsert on that four-part key. A row marked LastUsed first clears the flag on every row of the
 * same user, App and SettingKey. A null user id makes the save throw, makes remove, the single
 * reads and the existence check return early, and is passed straight into the query by
 * ReadLayoutSettings.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
    public class CommonLayoutSettingsDbRepository : ICommonLayoutSettingsRepository
    {
        public CommonLayoutSettingsDbRepository()
        {
        }

        /// <summary>
        /// Upserts one setting for userId; the userId argument, not layoutSetting.UserId, decides
        /// which user's rows are read and written, and the flag reset and the upsert share one
        /// context.
        /// </summary>
        public void SaveLayoutSetting(int? userId, CommonUserSetting layoutSetting)
        {
            try
            {
                // Thrown inside the try, so it leaves through the catch below; nothing is written
                // for a null user.
                if (userId == null) 
                    throw new ArgumentNullException($"Nie można zapisać ustawień bez podania id użytkownika");

                using (var database = new CommonSettingsDbContext())
                {
                    //jeżeli jest ostatni ustawiony, zerujemy wszystkie wczesniejsze
                    if (layoutSetting.LastUsed)
                    {
                        // Loads every row of this user, App and SettingKey regardless of name,
                        // including the row about to be updated; e.g. with rows A (flagged) and B,
                        // saving B with LastUsed set ends with A cleared and B flagged.
                        var allLastUsed = database.Set<CommonUserSetting>()
                                     .Where(u => u.UserId == userId &&
                                                u.App == layoutSetting.App &&
                                                u.SettingKey == layoutSetting.SettingKey)
                                                .ToList();
                        allLastUsed.ForEach(l => l.LastUsed = false);
                        // Committed on its own before the upsert, so the cleared flags stay saved
                        // even when the update branch below changes nothing.
                        database.SaveChanges();   
                    }

                    var layoutInBase = database.Set<CommonUserSetting>()
                                        .Where(u => u.UserId == userId &&
                                                   u.App == layoutSetting.App &&
                                                   u.SettingKey == layoutSetting.SettingKey &&
                                                   u.SettingName == layoutSetting.SettingName).FirstOrDefault();
                    //aktualizacja istniejących rekordów
                    if (layoutInBase != null)
                    {
                        // A null incoming Value leaves the stored row untouched, including
                        // Irremovable and LastUsed; if LastUsed was requested, the reset above has
                        // already cleared this row's flag, so the group ends with no flagged row.
                        if (layoutSetting.Value != null)
                        {
                            layoutInBase.Value = layoutSetting.Value;
                            layoutInBase.Irremovable = layoutSetting.Irremovable;
                            layoutInBase.LastUsed = layoutSetting.LastUsed;
                        }
                    }
                    //nowy wpis
                    else
                    {
                        // Builds a fresh entity from the fields instead of attaching the caller's
                        // object, taking UserId from the checked userId argument.
                        database.Set<CommonUserSetting>().Add(new CommonUserSetting()
                        {
                            UserId = userId.Value,
                            App = layoutSetting.App,
                            SettingKey = layoutSetting.SettingKey,
                            SettingName = layoutSetting.SettingName,
                            LastUsed = layoutSetting.LastUsed,
                            Irremovable = layoutSetting.Irremovable,
                            Value = layoutSetting.Value
                        });
                    }
                    database.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the row matching the four-part key; a null user id or a missing row returns
        /// without error or change.
        /// </summary>
        public void RemoveLayoutSetting(int? userId, CommonUserSetting layoutSetting)
        {

            try
            {
                if (userId == null)
                    return;

                using (var database = new CommonSettingsDbContext())
                {
                    var layoutInBase = database.Set<CommonUserSetting>()
                                        .Where(u => u.UserId == userId &&
                                                   u.App == layoutSetting.App &&
                                                   u.SettingKey == layoutSetting.SettingKey &&
                                                   u.SettingName == layoutSetting.SettingName).FirstOrDefault();
                    
                    //kasujemy istniejący rekord
                    if (layoutInBase != null)
                    {
                        // Only the first matching row is deleted if several share the key; marking
                        // the tracked entity Deleted makes SaveChanges issue the delete.
                        database.Entry(layoutInBase).State = EntityState.Deleted;
                        database.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns the setting with this full key, or null when userId is null or no row matches.
        /// </summary>
        public CommonUserSetting ReadLayoutSetting(int? userId, string app, string settingKey, string layoutName)
        {

            try
            {
                if (userId == null) return null;

                using (var database = new CommonSettingsDbContext())
                {
                    var layout = database.Set<CommonUserSetting>().
                                    Where(u => u.UserId == userId &&
                                                 u.App == app &&
                                                 u.SettingKey == settingKey &&
                                                 u.SettingName == layoutName)
                                    .FirstOrDefault();
                    if (layout != null)
                        return layout;
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a row of this user, App and SettingKey whose LastUsed equals lastUsed; with no
        /// ordering, the row FirstOrDefault picks is unspecified when several match, as is likely
        /// for false.
        /// </summary>
        public CommonUserSetting ReadLayoutSetting(int? userId, string app, string settingKey, bool lastUsed)
        {
            try
            {
                if (userId == null) return null;

                using (var database = new CommonSettingsDbContext())
                {
                    var layout = database.Set<CommonUserSetting>().
                                    Where(u => u.UserId == userId &&
                                                 u.App == app &&
                                                 u.SettingKey == settingKey &&
                                                 u.LastUsed == lastUsed)
                                    .FirstOrDefault();
                    if (layout != null)
                        return layout;
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns every setting name stored under this user, App and SettingKey; unlike the other
        /// reads it has no early return for a null userId.
        /// </summary>
        public IEnumerable<CommonUserSetting> ReadLayoutSettings(int? userId, string app, string settingKey)
        {

            try
            {
                using (var database = new CommonSettingsDbContext())
                {
                    // ToList runs the query before the context is disposed, so the caller gets a
                    // filled list, empty when nothing matches.
                    var layouts = database.Set<CommonUserSetting>().
                                    Where(u => u.UserId == userId && u.App == app && u.SettingKey == settingKey)
                                    .Select(u => u).ToList();

                    if (layouts != null)
                        return layouts;
                    else
                        return null;
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Reports whether any row has this full key; with no try block here, database errors reach
        /// the caller unchanged.
        /// </summary>
        public bool CheckLayoutSettingExist(int? userId, string app, string settingKey, string layoutName)
        {

            if (userId == null) return false;

            using (var database = new CommonSettingsDbContext())
            {
                return database.Set<CommonUserSetting>().
                                    Where(u => u.UserId == userId && u.App == app && u.SettingKey == settingKey && u.SettingName == layoutName).Count() > 0;
            }

        }
    }
}
